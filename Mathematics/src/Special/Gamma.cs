using MathNet.Numerics;

namespace Mathematics.Special
{
    /// <summary>
    /// Gamma function (computed by MathNet.Numerics).
    /// </summary>
    public static class Gamma
    {
        /// <summary>
        /// Γ(x).
        /// </summary>
        public static double F(double x) { return SpecialFunctions.Gamma(x); }
    }
}
