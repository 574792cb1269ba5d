/*
 * Differentiation rules for the six inverse hyperbolic functions. Each pairs a name from
 * GetFunctionName with a BaseDerivative that builds the outer derivative as an algebraic
 * expression in the argument u. These trees are made only of the unit literal, squares, square
 * roots, sums, differences, products and divisions, so no inverse-hyperbolic call appears in any
 * result. Every class is sealed and keeps no state.
 */
using Analytics.Syntactic ;

namespace Analytics.Derivatives
{
	public sealed class HyperbolicArcsineDerivative : SimpleFunctionalDerivative
	{
		protected override string GetFunctionName ()
		{
			return "arcsinh";
		}
		
		protected override BaseExpression BaseDerivative (BaseExpression argument)
		{
			// Builds 1/√(1+u²), whose radicand is at least 1 for every real u; at u = 0 it is 1/√1
			// = 1.
			return ProductExpression.MakeDivision (
				LiteralExpression.Unit,
				PowerExpression.MakeSquareRoot (
					SumExpression.MakeSum (
						LiteralExpression.Unit,
						PowerExpression.MakeSquare (argument )
					)
				)
			);
		}
	}
	
	
	public sealed class HyperbolicArccosineDerivative : SimpleFunctionalDerivative
	{
		protected override string GetFunctionName ()
		{
			return "arccosh";
		}
		
		protected override BaseExpression BaseDerivative (BaseExpression argument)
		{
			// Builds 1/√(u²−1); the radicand is positive only for |u| > 1, and at u = 2 the value
			// is 1/√3 ≈ 0.577.
			return ProductExpression.MakeDivision (
				LiteralExpression.Unit,
				PowerExpression.MakeSquareRoot (
					SumExpression.MakeDifference (
						PowerExpression.MakeSquare (argument ),
						LiteralExpression.Unit
					)
				)
			);
		}
	}
	
	
	public sealed class HyperbolicArctangentDerivative : SimpleFunctionalDerivative
	{
		protected override string GetFunctionName ()
		{
			return "arctanh";
		}
		
		protected override BaseExpression BaseDerivative (BaseExpression argument)
		{
			// Builds 1/(1−u²); at u = 0.5 this is 1/0.75 ≈ 1.333.
			return ProductExpression.MakeDivision (
				LiteralExpression.Unit,
				SumExpression.MakeDifference (
					LiteralExpression.Unit,
					PowerExpression.MakeSquare (argument )
				)
			);
		}
	}
	
	
	public sealed class HyperbolicArccotangentDerivative : SimpleFunctionalDerivative
	{
		protected override string GetFunctionName ()
		{
			return "arcoth";
		}
		protected override BaseExpression BaseDerivative (BaseExpression argument)
		{
			// Produces the same tree as the arctanh rule, 1/(1−u²); the two functions share this
			// derivative formula and differ only in the argument's domain (|u| > 1 for this one).
			return ProductExpression.MakeDivision (
				LiteralExpression.Unit,
				SumExpression.MakeDifference (
					LiteralExpression.Unit,
					PowerExpression.MakeSquare (argument )
				)
			);
		}
	}
	
	
	public sealed class HyperbolicArcsecantDerivative : SimpleFunctionalDerivative
	{
		protected override string GetFunctionName ()
		{
			return "arsech";
		}
		
		protected override BaseExpression BaseDerivative (BaseExpression argument)
		{
			// Builds −1/(u·(u+1)·√((1−u)/(1+u))), which for u > −1 equals −1/(u·√(1−u²)); e.g. u =
			// 0.5 gives −1/(0.5·1.5·√(1/3)) ≈ −2.309, matching −1/(0.5·√0.75).
			return UnaryOperatorExpression.Negate (
				ProductExpression.MakeDivision (
					LiteralExpression.Unit,
					ProductExpression.MakeProduct (
						ProductExpression.MakeProduct (
							argument,
							SumExpression.MakeSum (
								argument,
								LiteralExpression.Unit
							)
						),
						PowerExpression.MakeSquareRoot ( 
							ProductExpression.MakeDivision (
								SumExpression.MakeDifference (
									LiteralExpression.Unit,
									argument
								),
								SumExpression.MakeSum (
									LiteralExpression.Unit,
									argument
								)
							)
						)
					)
				)
			);
		}
	}
	
	
	public sealed class HyperbolicArccosecantDerivative : SimpleFunctionalDerivative
	{
		protected override string GetFunctionName ()
		{
			return "arcsch";
		}
		
		protected override BaseExpression BaseDerivative (BaseExpression argument)
		{
			// Builds −1/(u²·√(1+1/u²)), which equals −1/(|u|·√(1+u²)); at u = 1 it is −1/√2 ≈
			// −0.707.
			return UnaryOperatorExpression.Negate (
				ProductExpression.MakeDivision (
					LiteralExpression.Unit,
					ProductExpression.MakeProduct (
						PowerExpression.MakeSquare ( argument ),
						PowerExpression.MakeSquareRoot (
							SumExpression.MakeSum (
								LiteralExpression.Unit,
								ProductExpression.MakeDivision (
									LiteralExpression.Unit,
									PowerExpression.MakeSquare (argument )
								)
							)
						)
					)
				)
			);
		}
	}
}
