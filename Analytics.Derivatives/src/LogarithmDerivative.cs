/*
 * Differentiates a logarithm whose base is the parameter p and whose value is the argument a.
 * Derivative overrides the whole rule, working from log_p(a) = ln a / ln p with the quotient rule.
 * It builds a term only for each part that depends on vName.
 */
using Analytics.Syntactic;

namespace Analytics.Derivatives
{
    public sealed class LogarithmDerivative : ParametricFunctionalDerivative
    {
        protected override string GetFunctionName()
        {
            return Names.Logarithm;
        }

        public override BaseExpression Derivative(DerivativeContext context, FunctionExpression function, string vName)
        {
            BaseExpression p = function.Parameters[0];
            BaseExpression a = function.Arguments[0];

            BaseExpression d1 = null;
            BaseExpression d2 = null;

            bool dp = p.DependsOn(vName);
            bool da = a.DependsOn(vName);
            if (!(dp || da))
            {
                return LiteralExpression.Zero;
            }

            BaseExpression baseLog = FunctionExpression.CreateSimple(Names.NaturalLogarithm, p);
            if (da)
            {
                // Term for a varying value: a' / (ln p * a).
                BaseExpression dA = a.Derivative(context, vName);
                BaseExpression a1 = (baseLog * a);
                d1 = dA / a1;
            }
            if (dp)
            {
                // Term for a varying base: ln a * p' / ((ln p)^2 * p). This term enters the result
                // with a minus sign.
                BaseExpression dP = p.Derivative(context, vName);
                BaseExpression a2 = FunctionExpression.CreateSimple(Names.NaturalLogarithm, a) * dP;
                BaseExpression a1 = (baseLog ^ 2) * p;
                d2 = a2 / a1;
            }

            // d1 or d2 stays null when its part is constant, and after the early return at least
            // one of them is set. For p = 2 and a = x, d2 stays null and the result is 1 / (ln 2 *
            // x). For p = a = x, both terms equal 1 / (ln x * x), so their difference is zero.
            BaseExpression result;
            if (d2 == null)
            {
                result = d1;
            }
            else
            {
                if (d1 == null)
                {
                    result = -d2;
                }
                else
                {
                    result = d1 - d2;
                }
            }
            return result;
        }

        protected override BaseExpression BaseDerivative(BaseExpression parameter, BaseExpression argument)
        {
            return null;
        }
    }
}
