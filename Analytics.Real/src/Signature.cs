/*
 * Provides the sign function, named sgn, as a real special function.
 */
using System;

namespace Analytics.Functions
{
    public sealed class Signature : RealSpecialFunction
    {
        protected override string GetName()
        {
            return "sgn";
        }

        protected override double Func(double x)
        {
            // Math.Sign throws ArithmeticException for NaN input.
            return Math.Sign(x);
        }
    }
}
