/*
 * Derivative rules for Legendre functions. The single-parameter and two-parameter classes pass
 * their function name and arguments to LegendreDerivativeBuilder. The builder writes the
 * derivative in terms of the same function at degrees n+1 and n, divided by x² − 1.
 */
using Analytics.Special;
using Analytics.Syntactic;

namespace Analytics.Derivatives
{
    internal static class LegendreDerivativeBuilder
    {
        internal static BaseExpression BuildDLegendreN(string L, BaseExpression n, BaseExpression x)
        {
            BaseExpression n1 = n + 1;
            // The parentheses are required because C#'s ^ binds more weakly than -, so x ^ 2 - 1
            // would mean x ^ (2 - 1); the divisor is zero at x = ±1, with no guard.
            BaseExpression x2_1 = (x ^ 2) - 1;
            BaseExpression factor = n1 / x2_1;
            BaseExpression difference = FunctionExpression.CreateParametric(L, n1, x) - x * FunctionExpression.CreateParametric(L, n, x);
            // Result: (n+1)/(x²−1)·(L(n+1, x) − x·L(n, x)).
            return factor * difference;
        }

        internal static BaseExpression BuildDLegendreNM(string L, BaseExpression n, BaseExpression m, BaseExpression x)
        {
            BaseExpression n1 = n + 1;
            BaseExpression n1m = n1 - m;
            BaseExpression x2_1 = (x ^ 2) - 1;
            // m stays fixed while the degree steps from n to n+1; with m = 0 the expression
            // reduces to the BuildDLegendreN form, (n+1)(L(n+1, x) − x·L(n, x))/(x²−1).
            return (n1m * FunctionExpression.CreateBiparametric(L, n1, m, x) - n1 * x * FunctionExpression.CreateBiparametric(L, n, m, x)) / x2_1;
        }
    }
    public sealed class LegendreQnDerivative : ParametricFunctionalDerivative
    {
        protected override string GetFunctionName()
        {
            return Literals.Legendre2Name;
        }
        protected override BaseExpression BaseDerivative(BaseExpression parameter, BaseExpression argument)
        {
            return LegendreDerivativeBuilder.BuildDLegendreN(base.FunctionName, parameter, argument);
        }
    }

    public sealed class LegendreQnmDerivative : BiparametricFunctionalDerivative
    {
        protected override string GetFunctionName()
        {
            return Literals.Legendre2Name;
        }
        protected override BaseExpression BaseDerivative(BaseExpression parameter1, BaseExpression parameter2, BaseExpression argument)
        {
            return LegendreDerivativeBuilder.BuildDLegendreNM(base.FunctionName, parameter1, parameter2, argument);
        }
    }
}
