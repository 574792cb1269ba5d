/*
 * Holds shared, ready-made unit instances in static readonly fields, so callers can name common
 * lengths, times, frequency and energy without constructing them; the derived unit classes build
 * their own instances instead of reading these.
 */
namespace Physics.Units
{
    public static class Units
    {
        public static readonly LengthUnit Metre = new Metre();
        /// <summary>
        /// Centimetre through Kilometre are all Submetre wrappers that differ only in the prefix
        /// passed, Kilo included, and they are typed as LinearUnit.
        /// </summary>
        public static readonly LinearUnit Centimetre = new Submetre(new Centi());
        public static readonly LinearUnit Millimetre = new Submetre(new Milli());
        public static readonly LinearUnit Micrometre = new Submetre(new Micro());
        public static readonly LinearUnit Nanometre = new Submetre(new Nano());
        public static readonly LinearUnit Kilometre = new Submetre(new Kilo());
        public static readonly LengthUnit Inch = new Inch();
        public static readonly LengthUnit Foot = new Foot();
        public static readonly TimeUnit Second = new Second();
        public static readonly TimeUnit Minute = new Minute();
        public static readonly TimeUnit Hour = new Hour();
        public static readonly LinearUnit Millisecond = new Subsecond(new Milli());
        public static readonly LinearUnit Microsecond = new Subsecond(new Micro());
        public static readonly LinearUnit Nanosecond = new Subsecond(new Nano());
        public static readonly Unit Hertz = new Hertz();
        public static readonly Unit Joule = new Joule();
    }
}
