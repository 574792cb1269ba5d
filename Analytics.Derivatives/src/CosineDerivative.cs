/*
 * Supplies the cosine rule for Names.Cosine. BaseDerivative returns -sin(u): it builds a new sine
 * call on the same argument and negates it with the unary minus overload.
 */
using Analytics.Syntactic;

namespace Analytics.Derivatives
{
    public sealed class CosineDerivative : SimpleFunctionalDerivative
    {
        protected override string GetFunctionName()
        {
            return Names.Cosine;
        }

        protected override BaseExpression BaseDerivative(BaseExpression argument)
        {
            BaseExpression result = - FunctionExpression.CreateSimple(Names.Sine, argument);
            return result;
        }
    }
}
