/*
 * Compile-time multiples and fractions of π, each folded from Math.PI into a constant when the
 * code is compiled.
 */
using System;

namespace Mathematics
{
    public static class Constants
    {
        /// <summary>
        /// A leading underscore marks the negated value, so _Pi20 equals -Pi20.
        /// </summary>
        public const double _Pi   = -Math.PI;
        public const double _Pi20 = -2 * Math.PI;
        public const double _Pi15 = -3 * Math.PI / 2;
        public const double _Pi05 = -Math.PI / 2;
        public const double _Pi066 = -2 * Math.PI / 3;
        public const double _Pi025 = -Math.PI / 4;

        public const double Pi20 = 2 * Math.PI;
        public const double Pi15 = 3 * Math.PI /2;
        public const double Pi05 = Math.PI /2;
        public const double Pi066 = 2 * Math.PI / 3;
        public const double Pi025 = Math.PI / 4;
    }
}
