/*
 * Differentiation rules for the six inverse trigonometric functions. Each is a sealed
 * SimpleFunctionalDerivative whose BaseDerivative returns the outer derivative as an algebraic
 * expression in the argument u, with no trigonometric calls. The rules come in co-function pairs:
 * arccos, arccot and arccsc build exactly the arcsin, arctan and arcsec trees and wrap them in
 * UnaryOperatorExpression.Negate. A change to one formula of a pair therefore usually needs the
 * same change in its partner.
 */
using Analytics.Syntactic ;

namespace Analytics.Derivatives
{
	public sealed class ArcsineDerivative : SimpleFunctionalDerivative
	{
		protected override string GetFunctionName ()
		{
			return "arcsin";
		}
		
		protected override BaseExpression BaseDerivative (BaseExpression argument)
		{
			// Builds 1/√(1−u²), which is real only for |u| < 1; at u = 0 it is 1.
			return ProductExpression.MakeDivision (
				LiteralExpression.Unit,
				PowerExpression.MakeSquareRoot (
					SumExpression.MakeDifference (
						LiteralExpression.Unit,
						PowerExpression.MakeSquare (argument )
					)
				)
			);
		}
	}
	
	
	public sealed class ArccosineDerivative : SimpleFunctionalDerivative
	{
		protected override string GetFunctionName ()
		{
			return "arccos";
		}
		
		protected override BaseExpression BaseDerivative (BaseExpression argument)
		{
			// Wraps the arcsin tree in a negation: −1/√(1−u²).
			return UnaryOperatorExpression.Negate (
				ProductExpression.MakeDivision (
					LiteralExpression.Unit,
					PowerExpression.MakeSquareRoot (
						SumExpression.MakeDifference (
							LiteralExpression.Unit,
							PowerExpression.MakeSquare (argument )
						)
					)
				)
			);
		}
	}
	
	
	public sealed class ArctangentDerivative : SimpleFunctionalDerivative
	{
		protected override string GetFunctionName ()
		{
			return "arctan";
		}
		
		protected override BaseExpression BaseDerivative (BaseExpression argument)
		{
			// Builds 1/(1+u²), whose denominator is at least 1 for every u; u = 1 gives 0.5.
			return ProductExpression.MakeDivision (
				LiteralExpression.Unit,
				SumExpression.MakeSum (
					LiteralExpression.Unit,
					PowerExpression.MakeSquare (argument )
				)
			);
		}
	}
	
	
	public sealed class ArccotangentDerivative : SimpleFunctionalDerivative
	{
		protected override string GetFunctionName ()
		{
			return "arccot";
		}
		
		protected override BaseExpression BaseDerivative (BaseExpression argument)
		{
			// Wraps the arctan tree in a negation: −1/(1+u²).
			return UnaryOperatorExpression.Negate (
				ProductExpression.MakeDivision (
					LiteralExpression.Unit,
					SumExpression.MakeSum (
						LiteralExpression.Unit,
						PowerExpression.MakeSquare (argument )
					)
				)
			);
		}
	}
	
	
	public sealed class ArcsecantDerivative : SimpleFunctionalDerivative
	{
		protected override string GetFunctionName ()
		{
			return "arcsec";
		}
		
		protected override BaseExpression BaseDerivative (BaseExpression argument)
		{
			// Builds 1/(u·√(u²−1)), where the radicand requires |u| ≥ 1; u = 2 gives 1/(2·√3) ≈
			// 0.289.
			return ProductExpression.MakeDivision (
				LiteralExpression.Unit,
				ProductExpression.MakeProduct (
					argument,
					PowerExpression.MakeSquareRoot (
						SumExpression.MakeDifference (
							PowerExpression.MakeSquare (argument ),
							LiteralExpression.Unit
						)
					)
				)
			);
		}
	}
	
		
	public sealed class ArccosecantDerivative : SimpleFunctionalDerivative
	{
		protected override string GetFunctionName ()
		{
			return "arccsc";
		}
		
		protected override BaseExpression BaseDerivative (BaseExpression argument)
		{
			// Wraps the arcsec tree in a negation: −1/(u·√(u²−1)).
			return UnaryOperatorExpression.Negate (
				ProductExpression.MakeDivision (
					LiteralExpression.Unit,
					ProductExpression.MakeProduct (
						argument,
						PowerExpression.MakeSquareRoot (
							SumExpression.MakeDifference (
								PowerExpression.MakeSquare (argument ),
								LiteralExpression.Unit
							)
						)
					)
				)
			);
		}
	}
}
