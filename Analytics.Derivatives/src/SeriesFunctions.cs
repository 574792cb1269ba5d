/*
 * Differentiation rules for the six trigonometric functions. Each is a sealed
 * SimpleFunctionalDerivative whose BaseDerivative writes the outer derivative only in terms of sin
 * and cos calls on the same argument u. The co-functions cos, cotan and cosec mirror sin, tan and
 * sec, swapping in the other basic function and adding a negation. None of the results call tan,
 * sec or the other derived functions by name.
 */
using Analytics.Syntactic ;

namespace Analytics.Derivatives
{
	public sealed class SineDerivative : SimpleFunctionalDerivative
	{
		protected override string GetFunctionName ()
		{
			return "sin";
		}
		
		protected override BaseExpression BaseDerivative (BaseExpression argument)
		{
			// sin u differentiates to cos u, built as a new "cos" call on the same argument.
			return FunctionExpression.CreateSimple ("cos", argument);
		}
	}
	
	
	public sealed class CosineDerivative : SimpleFunctionalDerivative
	{
		protected override string GetFunctionName ()
		{
			return "cos";
		}
		
		protected override BaseExpression BaseDerivative (BaseExpression argument)
		{
			// Builds −sin u by negating a new "sin" call.
			return UnaryOperatorExpression.Negate (FunctionExpression.CreateSimple ("sin", argument));
		}
	}
	
	
	public sealed class TangentDerivative : SimpleFunctionalDerivative
	{
		protected override string GetFunctionName ()
		{
			return "tan";
		}
		
		protected override BaseExpression BaseDerivative (BaseExpression argument)
		{
			// Builds 1/cos²(u); at u = 0 this is 1.
			return ProductExpression.MakeDivision (
				LiteralExpression.Unit,
				PowerExpression.MakeSquare (FunctionExpression.CreateSimple ("cos", argument))
			);
		}
	}
	
	
	public sealed class CotangentDerivative : SimpleFunctionalDerivative
	{
		protected override string GetFunctionName ()
		{
			return "cotan";
		}
		
		protected override BaseExpression BaseDerivative (BaseExpression argument)
		{
			// Builds −1/sin²(u) for the function this rule names "cotan".
			return UnaryOperatorExpression.Negate (
				ProductExpression.MakeDivision (
					LiteralExpression.Unit,
					PowerExpression.MakeSquare (FunctionExpression.CreateSimple ("sin", argument))
				)
			);
		}
	}
	
	
	public sealed class SecantDerivative : SimpleFunctionalDerivative
	{
		protected override string GetFunctionName ()
		{
			return "sec";
		}
		
		protected override BaseExpression BaseDerivative (BaseExpression argument)
		{
			// Builds sin(u)/cos²(u), which equals sec u·tan u expressed with sin and cos only; at
			// u = 0 it is 0.
			return ProductExpression.MakeDivision (
				FunctionExpression.CreateSimple ("sin", argument),
				PowerExpression.MakeSquare (FunctionExpression.CreateSimple ("cos", argument))
			);
		}
	}
	
	
	public sealed class CosecantDerivative : SimpleFunctionalDerivative
	{
		protected override string GetFunctionName ()
		{
			return "cosec";
		}
		
		protected override BaseExpression BaseDerivative (BaseExpression argument)
		{
			// Builds −cos(u)/sin²(u), which equals −cosec u·cot u expressed with sin and cos only.
			return UnaryOperatorExpression.Negate (
				ProductExpression.MakeDivision (
					FunctionExpression.CreateSimple ("cos", argument),
					PowerExpression.MakeSquare (FunctionExpression.CreateSimple ("sin", argument))
				)
			);
		}
	}
}
