/*
 * Derivative rules for Bessel functions. Each sealed class names the function it differentiates
 * and returns the symbolic derivative with respect to the argument, built from neighbouring Bessel
 * functions of the same kind. The order-0 and order-1 classes use fixed names from Literals. The
 * parametric classes share BesselDerivativeBuilder, which forms the order n+1 term and the n·B(n,
 * x)/x term, and then combine those two terms with a sign that depends on the kind.
 */
using Analytics.Special;
using Analytics.Syntactic;

namespace Analytics.Derivatives
{
    public sealed class BesselY0Derivative : SimpleFunctionalDerivative
    {
        protected override string GetFunctionName()
        {
            return Literals.BesselY0Name;
        }
        protected override BaseExpression BaseDerivative(BaseExpression argument)
        {
            // Y0' = -Y1, and the negation applies to the whole new function node.
            return -(FunctionExpression.CreateSimple(Literals.BesselY1Name, argument));
        }
    }

    public sealed class BesselY1Derivative : SimpleFunctionalDerivative
    {
        protected override string GetFunctionName()
        {
            return Literals.BesselY1Name;
        }
        protected override BaseExpression BaseDerivative(BaseExpression argument)
        {
            // Division binds tighter than subtraction, so this is Y0(x) - Y1(x)/x; the quotient is
            // built symbolically even where x is zero, with no guard.
            return FunctionExpression.CreateSimple(Literals.BesselY0Name, argument) - FunctionExpression.CreateSimple(Literals.BesselY1Name, argument) / argument;
        }
    }

    public sealed class BesselI0Derivative : SimpleFunctionalDerivative
    {
        protected override string GetFunctionName()
        {
            return Literals.BesselI0Name;
        }
        protected override BaseExpression BaseDerivative(BaseExpression argument)
        {
            // Unlike Y0, the derivative of I0 is I1 with no minus sign.
            return FunctionExpression.CreateSimple(Literals.BesselI1Name, argument);
        }
    }

    public sealed class BesselI1Derivative : SimpleFunctionalDerivative
    {
        protected override string GetFunctionName()
        {
            return Literals.BesselI1Name;
        }
        protected override BaseExpression BaseDerivative(BaseExpression argument)
        {
            // Same shape as the Y1 rule: I0(x) - I1(x)/x.
            return FunctionExpression.CreateSimple(Literals.BesselI0Name, argument) - FunctionExpression.CreateSimple(Literals.BesselI1Name, argument) / argument;
        }
    }

    public static class BesselDerivativeBuilder
    {
        /// <summary>
        /// B is a function name, so the same two parts serve any kind, and the caller picks the
        /// signs that join them.
        /// </summary>
        public static void BuildParts(string B, BaseExpression n, BaseExpression x, out BaseExpression Bn1, out BaseExpression Bn)
        {
            Bn1 = FunctionExpression.CreateParametric(B, n + 1, x);
            // For n = 2 this yields 2·(B(2, x)/x); for n = 0 the term is still built, as a product
            // with zero.
            Bn = n * (FunctionExpression.CreateParametric(B, n, x) / x);
        }
    }

    public sealed class BesselIDerivative : ParametricFunctionalDerivative
    {
        protected override string GetFunctionName()
        {
            return Literals.BesselIName;
        }
        protected override BaseExpression BaseDerivative(BaseExpression parameter, BaseExpression argument)
        {
            BaseExpression Bn1, Bn;
            BesselDerivativeBuilder.BuildParts(base.FunctionName, parameter, argument, out Bn1, out Bn);
            // I'(n, x) = I(n+1, x) + n·I(n, x)/x.
            return Bn1 + Bn;
        }
    }

    public sealed class BesselYDerivative : ParametricFunctionalDerivative
    {
        protected override string GetFunctionName()
        {
            return Literals.BesselYName;
        }
        protected override BaseExpression BaseDerivative(BaseExpression parameter, BaseExpression argument)
        {
            BaseExpression Bn1, Bn;
            BesselDerivativeBuilder.BuildParts(base.FunctionName, parameter, argument, out Bn1, out Bn);
            // Only the leading term is negated: Y'(n, x) = -Y(n+1, x) + n·Y(n, x)/x.
            return -Bn1 + Bn;
        }
    }
}
