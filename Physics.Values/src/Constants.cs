/*
 * Wraps Physics.Constants.Planck as a ScalarValue whose unit is joule times second.
 */
using Physics.Units;

namespace Physics.Values
{
    public static class Constants
    {
        public static readonly ScalarValue h = new ScalarValue(Physics.Units.Units.Joule * Physics.Units.Units.Second, Physics.Constants.Planck);
    }
}
