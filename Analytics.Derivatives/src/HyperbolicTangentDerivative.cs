/*
 * Supplies the hyperbolic tangent rule for Names.HyperbolicTangent. BaseDerivative returns 1 /
 * cosh(u)^2.
 */
using Analytics.Syntactic;

namespace Analytics.Derivatives
{
    public sealed class HyperbolicTangentDerivative : SimpleFunctionalDerivative
    {
        protected override string GetFunctionName()
        {
            return Names.HyperbolicTangent;
        }

        protected override BaseExpression BaseDerivative(BaseExpression argument)
        {
            // The inner parentheses keep the square on cosh alone, because C# ^ binds looser than
            // /.
            BaseExpression result = 1 / (FunctionExpression.CreateSimple(Names.HyperbolicCosine, argument) ^ 2);
            return result;
        }
    }
}
