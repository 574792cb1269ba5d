using MathNet.Numerics;

namespace Mathematics.Special
{
    /// <summary>
    /// Bessel functions of order 0 and 1 (computed by MathNet.Numerics).
    /// </summary>
    public static class Bessel
    {
        /// <summary>
        /// Bessel function of the first kind, order 0.
        /// </summary>
        public static double J0(double x) { return SpecialFunctions.BesselJ(0.0, x); }

        /// <summary>
        /// Bessel function of the first kind, order 1.
        /// </summary>
        public static double J1(double x) { return SpecialFunctions.BesselJ(1.0, x); }

        /// <summary>
        /// Bessel function of the second kind, order 0.
        /// </summary>
        public static double Y0(double x) { return SpecialFunctions.BesselY(0.0, x); }

        /// <summary>
        /// Bessel function of the second kind, order 1.
        /// </summary>
        public static double Y1(double x) { return SpecialFunctions.BesselY(1.0, x); }

        /// <summary>
        /// Modified Bessel function of the first kind, order 0.
        /// </summary>
        public static double I0(double x) { return SpecialFunctions.BesselI0(x); }

        /// <summary>
        /// Modified Bessel function of the first kind, order 1.
        /// </summary>
        public static double I1(double x) { return SpecialFunctions.BesselI1(x); }

        /// <summary>
        /// Modified Bessel function of the second kind, order 0.
        /// </summary>
        public static double K0(double x) { return SpecialFunctions.BesselK0(x); }

        /// <summary>
        /// Modified Bessel function of the second kind, order 1.
        /// </summary>
        public static double K1(double x) { return SpecialFunctions.BesselK1(x); }
    }
}
