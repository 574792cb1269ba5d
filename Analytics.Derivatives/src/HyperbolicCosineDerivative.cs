/*
 * Supplies the hyperbolic cosine rule for Names.HyperbolicCosine. BaseDerivative returns sinh(u)
 * with no sign change, unlike the circular cosine rule, which negates the sine.
 */
using Analytics.Syntactic;

namespace Analytics.Derivatives
{
    public sealed class HyperbolicCosineDerivative : SimpleFunctionalDerivative
    {
        protected override string GetFunctionName()
        {
            return Names.HyperbolicCosine;
        }

        protected override BaseExpression BaseDerivative(BaseExpression argument)
        {
            return FunctionExpression.CreateSimple(Names.HyperbolicSine, argument);
        }
    }
}
