/*
 * Supplies differentiation rules for the six hyperbolic functions. Each is a sealed, stateless
 * SimpleFunctionalDerivative that pairs a function name from GetFunctionName with a BaseDerivative
 * override. BaseDerivative takes the argument expression u and builds the outer function's
 * derivative as a new expression tree in u, using the factory methods from Analytics.Syntactic.
 * The results refer to the other hyperbolic functions by name rather than expanding them into
 * exponentials.
 */
using Analytics.Syntactic ;

namespace Analytics.Derivatives
{
	public sealed class HyperbolicSineDerivative : SimpleFunctionalDerivative
	{
		protected override string GetFunctionName ()
		{
			return "sinh";
		}
		
		protected override BaseExpression BaseDerivative (BaseExpression argument)
		{
			// d/du sinh u = cosh u; the argument expression is passed straight to CreateSimple
			// under the name "cosh".
			return FunctionExpression.CreateSimple ("cosh", argument);
		}
	}
	
	
	public sealed class HyperbolicCosineDerivative : SimpleFunctionalDerivative
	{
		protected override string GetFunctionName ()
		{
			return "cosh";
		}
		
		protected override BaseExpression BaseDerivative (BaseExpression argument)
		{
			return FunctionExpression.CreateSimple ("sinh", argument);
		}
	}
	
	
	public sealed class HyperbolicTangentDerivative : SimpleFunctionalDerivative
	{
		protected override string GetFunctionName ()
		{
			return "tanh";
		}
		
		protected override BaseExpression BaseDerivative (BaseExpression argument)
		{
			// Builds 1/cosh²(u), the derivative of tanh u; at u = 0 this is 1/1 = 1.
			return ProductExpression.MakeDivision (
				LiteralExpression.Unit,
				PowerExpression.MakeSquare (FunctionExpression.CreateSimple ("cosh", argument))
			);
		}
	}
	
	
	public sealed class HyperbolicCotangentDerivative : SimpleFunctionalDerivative
	{
		protected override string GetFunctionName ()
		{
			return "coth";
		}
		
		protected override BaseExpression BaseDerivative (BaseExpression argument)
		{
			// Builds −1/sinh²(u) from "sinh" squared under a unit numerator, then negates the
			// whole quotient.
			return UnaryOperatorExpression.Negate (
				ProductExpression.MakeDivision (
					LiteralExpression.Unit,
					PowerExpression.MakeSquare (FunctionExpression.CreateSimple ("sinh", argument))
				)
			);
		}
	}
	
	
	public sealed class HyperbolicSecantDerivative : SimpleFunctionalDerivative
	{
		protected override string GetFunctionName ()
		{
			return "sech";
		}
		
		protected override BaseExpression BaseDerivative (BaseExpression argument)
		{
			// Builds −tanh(u)·sech(u), so the result calls "sech" again by name instead of
			// rewriting it through cosh.
			return UnaryOperatorExpression.Negate (
				ProductExpression.MakeProduct (
					FunctionExpression.CreateSimple ("tanh", argument),
					FunctionExpression.CreateSimple ("sech", argument)
				)
			);
		}
	}
	
	
	public sealed class HyperbolicCosecantDerivative : SimpleFunctionalDerivative
	{
		protected override string GetFunctionName ()
		{
			return "cosech";
		}
		
		protected override BaseExpression BaseDerivative (BaseExpression argument)
		{
			// Has the same shape as the sech rule: −coth(u)·cosech(u), using the "cosech" spelling
			// this class answers to.
			return UnaryOperatorExpression.Negate (
				ProductExpression.MakeProduct (
					FunctionExpression.CreateSimple ("coth", argument),
					FunctionExpression.CreateSimple ("cosech", argument)
				)
			);
		}
	}
}
