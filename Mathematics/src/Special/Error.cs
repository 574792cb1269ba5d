using MathNet.Numerics;

namespace Mathematics.Special
{
    /// <summary>
    /// Error function and its inverse (computed by MathNet.Numerics).
    /// </summary>
    public static class Error
    {
        /// <summary>
        /// erf(x).
        /// </summary>
        public static double Erf(double x) { return SpecialFunctions.Erf(x); }

        /// <summary>
        /// Inverse error function erf⁻¹(x), x in (−1, 1).
        /// </summary>
        public static double Erfi(double x) { return SpecialFunctions.ErfInv(x); }
    }
}
