/*
 * Differentiates log with base b = Parameters[0] and argument u = Arguments[0], where either one
 * or both may depend on the variable vName. It treats log_b(u) as ln u / ln b and applies the
 * quotient rule. The base and the argument are differentiated recursively through their own
 * Derivative calls, using the same context.
 */
using Analytics.Syntactic ;

namespace Analytics.Derivatives
{
	public sealed class LogarithmDerivative : ParametricFunctionalDerivative
	{
		protected override string GetFunctionName ()
		{
			return "log";
		}
		
		public override BaseExpression Derivative (DerivativeContext context, FunctionExpression function, string vName)
		{
			BaseExpression result;
			
			BaseExpression baseExpression = function.Parameters [0];
			BaseExpression argument = function.Arguments [0];
			
			BaseExpression firstTerm = null;
			BaseExpression secondTerm = null;
			
			// The dependence flags decide which of the two terms exist; when neither side depends
			// on vName the result is the literal zero and no ln(b) node is built.
			bool isBaseIndependent = !baseExpression.DependsOn (vName);
			bool isArgumentIndependent = !argument.DependsOn (vName);
			
			if (isBaseIndependent && isArgumentIndependent)
				return LiteralExpression.Zero;
			
			BaseExpression naturalLogarithmOfBase = FunctionExpression.CreateSimple (
					Symbols.NaturalLogarithm,
					baseExpression
				);
			
			// Builds the argument term u'/(ln(b)·u); e.g. log base 2 of x gives x'/(ln(2)·x), and
			// with a constant base this is the whole result.
			if (!isArgumentIndependent) {
				
				BaseExpression argumentDerivative = argument.Derivative (context, vName);
				BaseExpression denominator = ProductExpression.MakeProduct (
						naturalLogarithmOfBase,
						argument
					);
				
				firstTerm = ProductExpression.MakeDivision  (
						argumentDerivative,
						denominator
					);
			}
			
			// Builds the base term ln(u)·b'/(ln²(b)·b), which is later subtracted from the
			// argument term.
			if (!isBaseIndependent) {
				
				BaseExpression baseDerivative = baseExpression.Derivative (context, vName);
				BaseExpression naturalLogarithmOfArgument = FunctionExpression.CreateSimple (
						Symbols.NaturalLogarithm,
						argument
					);
				
				BaseExpression numerator = ProductExpression.MakeProduct (
						naturalLogarithmOfArgument,
						baseDerivative
					);
				BaseExpression denominator = ProductExpression.MakeProduct (
						PowerExpression.MakeSquare (naturalLogarithmOfBase),
						baseExpression
					);
					
				secondTerm = ProductExpression.MakeDivision (
						numerator,
						denominator
					);
			}
			    
			// At least one term is non-null here because the all-independent case has already
			// returned; base-only dependence yields −secondTerm, e.g. log base x of 5 gives
			// −ln(5)·x'/(ln²(x)·x).
			if (secondTerm == null)
				result = firstTerm;
			else if (firstTerm == null)
				result = UnaryOperatorExpression.Negate (secondTerm);
			else
				result = SumExpression.MakeDifference (firstTerm, secondTerm);
			
			return result;
		}
	}
}
