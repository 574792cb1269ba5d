/*
 * A tilde operator that turns a real operand into a Fraction by passing the double to the Fraction
 * constructor.
 */
#region Using directives

using Analytics.Operators;
using Mathematics.Fractions;

using Math = System.Math;

#endregion

namespace Analytics.Fractions
{
    public sealed class RealTilde : GenericTildeOperator<double,Fraction>
    {
        protected override Fraction TypedOperation(double operand)
        {
            return new Fraction(operand);
        }
    }

}
