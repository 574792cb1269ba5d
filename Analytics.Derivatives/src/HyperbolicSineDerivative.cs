/*
 * Supplies the hyperbolic sine rule for Names.HyperbolicSine. BaseDerivative returns cosh(u), a
 * new simple function call built on the same argument expression object.
 */
using Analytics.Syntactic;

namespace Analytics.Derivatives
{
    public sealed class HyperbolicSineDerivative : SimpleFunctionalDerivative
    {
        protected override string GetFunctionName()
        {
            return Names.HyperbolicSine;
        }

        protected override BaseExpression BaseDerivative(BaseExpression argument)
        {
            return FunctionExpression.CreateSimple(Names.HyperbolicCosine, argument);
        }
    }
}
