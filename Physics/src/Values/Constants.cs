using Physics.Units;

namespace Physics.Values
{
    /// <summary>
    /// Defines the values and units of fundamental mathematical and physical constants.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Planck <see cref="ScalarValue"/>.
        /// </summary>
        public static readonly ScalarValue h = new ScalarValue(Units.Units.Joule * Units.Units.Second, 6.6260689633e-34);
    }
}
