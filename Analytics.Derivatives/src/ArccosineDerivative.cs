/*
 * Supplies the arccosine rule for Names.Arccosine. BaseDerivative builds -1 / sqrt(1 - u^2) as an
 * expression tree from the argument u, using the overloaded expression operators.
 */
using Analytics.Syntactic;

namespace Analytics.Derivatives
{
    public sealed class ArccosineDerivative : SimpleFunctionalDerivative
    {
        protected override string GetFunctionName()
        {
            return Names.Arccosine;
        }

        protected override BaseExpression BaseDerivative(BaseExpression argument)
        {
            BaseExpression result = - LiteralExpression.Unit / PowerExpression.MakeSquareRoot(1 - (argument ^ 2));
            return result;
        }
    }
}
