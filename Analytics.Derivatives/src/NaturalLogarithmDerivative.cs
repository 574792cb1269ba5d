/*
 * Supplies the natural logarithm rule for Names.NaturalLogarithm. BaseDerivative returns 1 / u by
 * dividing the literal one by the argument expression.
 */
using Analytics.Syntactic;

namespace Analytics.Derivatives
{
    public sealed class NaturalLogarithmDerivative : SimpleFunctionalDerivative
    {
        protected override string GetFunctionName()
        {
            return Names.NaturalLogarithm;
        }

        protected override BaseExpression BaseDerivative(BaseExpression argument)
        {
            return 1 / argument;
        }
    }
}
