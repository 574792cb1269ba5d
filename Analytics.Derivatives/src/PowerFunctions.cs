/*
 * Rules for exp, sqrt, root and pow. exp and sqrt give their outer derivative through
 * BaseDerivative. root and pow are ParametricFunctionalDerivative subclasses that read their first
 * parameter as the exponent, taking 1/n for root. Both hand the argument and that exponent to
 * PowerExpression.PowerDerivative together with the context and the variable name.
 */
using Analytics.Syntactic ;

namespace Analytics.Derivatives
{
	public sealed class ExponentDerivative : SimpleFunctionalDerivative
	{
		protected override string GetFunctionName ()
		{
			return Symbols.Exponent;
		}

		protected override BaseExpression BaseDerivative (BaseExpression argument)
		{
			// exp is its own derivative, so the result is a new exp call on the same argument.
			return FunctionExpression.CreateSimple (Symbols.Exponent, argument);
		}
	}

	
	public sealed class SquareRootDerivative : SimpleFunctionalDerivative
	{
		protected override string GetFunctionName ()
		{
			return "sqrt";
		}

		protected override BaseExpression BaseDerivative (BaseExpression argument)
		{
			// Builds 1/(2·√u); at u = 4 this is 1/(2·2) = 0.25.
			return ProductExpression.MakeDivision (
				LiteralExpression.Unit,
				ProductExpression.MakeProduct (
					new LiteralExpression ("2"),
					PowerExpression.MakeSquareRoot (argument)
				)
			);
		}
	}
	
	
	public sealed class NthRootDerivative : ParametricFunctionalDerivative
	{
		protected override string GetFunctionName ()
		{
			return "root";
		}

		public override BaseExpression Derivative (DerivativeContext context, FunctionExpression function, string vName)
		{
			BaseExpression n = function.Parameters[0];
			BaseExpression argument = function.Arguments[0];

			// The n-th root of u is u^(1/n), so n = 3 turns the root into a power with exponent
			// 1/3 before delegating.
			BaseExpression exponent = ProductExpression.MakeDivision (
				LiteralExpression.Unit,
				n
			);

			return PowerExpression.PowerDerivative (argument, exponent, context, vName);
		}
	}
	
	
	public sealed class PowerDerivative : ParametricFunctionalDerivative
	{
		protected override string GetFunctionName ()
		{
			return "pow";
		}

		public override BaseExpression Derivative (DerivativeContext context, FunctionExpression function, string vName)
		{
			BaseExpression exponent = function.Parameters[0];
			BaseExpression argument = function.Arguments[0];

			// pow differs from root only in using the parameter directly as the exponent, with no
			// reciprocal.
			return PowerExpression.PowerDerivative (argument, exponent, context, vName);
		}
	}
}
