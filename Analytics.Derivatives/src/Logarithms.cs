/*
 * Rules for ln, lg and lb. Each BaseDerivative returns 1/u, divided further by the natural log of
 * the fixed base for lg and lb; ln itself has no extra factor.
 */
using Analytics.Syntactic ;

namespace Analytics.Derivatives
{
	public sealed class NaturalLogarithmDerivative : SimpleFunctionalDerivative
	{
		protected override string GetFunctionName ()
		{
			return Symbols.NaturalLogarithm ;
		}
		
		protected override BaseExpression BaseDerivative (BaseExpression argument)
		{
			// d/du ln u = 1/u; u = 0 leaves a division by zero in the tree.
			return ProductExpression.MakeDivision (
				LiteralExpression.Unit,
				argument
			);
		}
	}
	
	public sealed class DecimalLogarithmDerivative : SimpleFunctionalDerivative
	{
		protected override string GetFunctionName ()
		{
			return "lg" ;
		}
		
		protected override BaseExpression BaseDerivative (BaseExpression argument)
		{
			// Builds 1/(u·ln 10); the 10 is a literal that the ln call holds unevaluated.
			return ProductExpression.MakeDivision (
				LiteralExpression.Unit,
				ProductExpression.MakeProduct (
					argument,
					FunctionExpression.CreateSimple (
						Symbols.NaturalLogarithm,
						new LiteralExpression ("10")
					)
				)
			);
		}
	}
	
	public sealed class BinaryLogarithmDerivative : SimpleFunctionalDerivative
	{
		protected override string GetFunctionName ()
		{
			return "lb" ;
		}
		
		protected override BaseExpression BaseDerivative (BaseExpression argument)
		{
			// Has the same shape as lg but with base 2: 1/(u·ln 2), which is about 1.443 at u = 1.
			return ProductExpression.MakeDivision (
				LiteralExpression.Unit,
				ProductExpression.MakeProduct (
					argument,
					FunctionExpression.CreateSimple (
						Symbols.NaturalLogarithm,
						new LiteralExpression ("2")
					)
				)
			);
		}
	}
}
