/*
 * Computes the signum of a fraction as a double through the generic single-argument function base,
 * under the shared signum name.
 */
#region Using directives

using Analytics.Functions;
using Mathematics.Fractions;

using Math = System.Math;

#endregion

namespace Analytics.Fractions
{
    /// <summary>
    /// Signum function.
    /// </summary>
    public sealed class FractionSignum : GenericSimpleFunction<Fraction, double>
    {

        /// <summary>
        /// Function implementation.
        /// </summary>
        protected override double Func(Fraction x)
        {
            // The sign is read from the numerator alone, so -3/4 yields -1 and 0/5 yields 0.
            return Math.Sign(x.Numerator);
        }

        protected override string GetName()
        {
            return Names.Signum;
        }
    }

}
