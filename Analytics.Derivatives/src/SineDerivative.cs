/*
 * Supplies the sine rule for Names.Sine. BaseDerivative returns cos(u), a new simple cosine call
 * that reuses the given argument expression.
 */
using Analytics.Syntactic;

namespace Analytics.Derivatives
{
    public sealed class SineDerivative : SimpleFunctionalDerivative
    {
        protected override string GetFunctionName()
        {
            return Names.Sine;
        }

        protected override BaseExpression BaseDerivative(BaseExpression argument)
        {
            return FunctionExpression.CreateSimple(Names.Cosine, argument);
        }
    }
}
