/*
 * Supplies the arcsine rule for Names.Arcsine. BaseDerivative builds 1 / sqrt(1 - u^2) from the
 * argument u, mixing integer literals with expressions through the overloaded operators.
 */
using Analytics.Syntactic;

namespace Analytics.Derivatives
{
    public sealed class ArcsineDerivative : SimpleFunctionalDerivative
    {
        protected override string GetFunctionName()
        {
            return Names.Arcsine;
        }

        protected override BaseExpression BaseDerivative(BaseExpression argument)
        {
            BaseExpression result = 1 / PowerExpression.MakeSquareRoot(1 - (argument ^ 2));
            return result;
        }
    }
}
