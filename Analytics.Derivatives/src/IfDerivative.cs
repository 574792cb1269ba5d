/*
 * Differentiates the conditional function Names.If, which takes one parameter as its condition and
 * two arguments as its branches. Derivative keeps the condition and replaces each branch with its
 * own derivative, producing a new If expression.
 */
using Analytics.Syntactic;
using System.Collections.Generic;

namespace Analytics.Derivatives
{
    public sealed class IfDerivative : FunctionalDerivative
    {
        protected override string GetFunctionName()
        {
            return Names.If;
        }

        protected override int GetParameterCount()
        {
            return 1;
        }

        protected override int GetArgumentCount()
        {
            return 2;
        }

        public override BaseExpression Derivative(DerivativeContext context, FunctionExpression function, string vName)
        {
            BaseExpression p = function.Parameters[0];
            BaseExpression a1 = function.Arguments[0];
            BaseExpression a2 = function.Arguments[1];

            // Only the branches are tested for dependence on vName. The condition p is copied into
            // the result unchanged.
            bool d1 = a1.DependsOn(vName);
            bool d2 = a2.DependsOn(vName);

            // When both branches are constant, the result is the literal zero rather than an If of
            // two zero derivatives.
            if (!d1 && !d2)
            {
                return LiteralExpression.Zero;
            }
            else
            {
                BaseExpression d1e = a1.Derivative(context, vName);
                BaseExpression d2e = a2.Derivative(context, vName);
                FunctionExpression result = new FunctionExpression(Symbols.NotDefinedSign, Names.If, 
                    new List<BaseExpression>() { p }, 
                    new List<BaseExpression>() { d1e, d2e });
                return result;
            }
        }
    }
}
