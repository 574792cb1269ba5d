/*
 * Supplies the arctangent rule for Names.Arctangent. BaseDerivative returns 1 / (1 + u^2).
 */
using Analytics.Syntactic;

namespace Analytics.Derivatives
{
    public sealed class ArctangentDerivative : SimpleFunctionalDerivative
    {
        protected override string GetFunctionName()
        {
            return Names.Arctangent;
        }

        protected override BaseExpression BaseDerivative(BaseExpression argument)
        {
            // The parentheses are needed because C# ^ binds looser than +, so 1 + argument ^ 2
            // would mean (1 + u)^2.
            BaseExpression result = 1 / (1 + (argument ^ 2));
            return result;
        }
    }
}
