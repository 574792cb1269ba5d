/*
 * Supplies the tangent rule for Names.Tangent. BaseDerivative returns 1 / cos(u)^2: it builds the
 * cosine call and squares it with the overloaded ^ operator before dividing.
 */
using Analytics.Syntactic;

namespace Analytics.Derivatives
{
    public sealed class TangentDerivative : SimpleFunctionalDerivative
    {
        protected override string GetFunctionName()
        {
            return Names.Tangent;
        }

        protected override BaseExpression BaseDerivative(BaseExpression argument)
        {
            BaseExpression result = 1 / (FunctionExpression.CreateSimple(Names.Cosine, argument) ^ 2);
            return result;
        }
    }
}
