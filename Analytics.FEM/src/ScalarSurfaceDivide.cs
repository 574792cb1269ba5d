/*
 * Divide operator that takes two surface results of doubles and returns a third, with each result
 * item coming from x1 / x2 in the helper.
 */
namespace Analytics.FEM
{
    using Analytics.Operators;
    using global::FEM.Core;
    using Mathematics.LA;

    public sealed class ScalarSurfaceDivide : GenericDivideOperator<BaseSurfaceResult<double>, BaseSurfaceResult<double>, BaseSurfaceResult<double>>
    {
        protected override BaseSurfaceResult<double> TypedOperation(BaseSurfaceResult<double> operand1, BaseSurfaceResult<double> operand2)
        {
            // operand1 supplies the numerators and operand2 the denominators. Swapping them
            // inverts every quotient: items 6 and 3 give 2, but swapped they give 0.5.
            BaseSurfaceResult<double> result = Operations.ResultByItemBinaryOperation<double, double, double>(
                this.Sign,
                operand1,
                operand2,
                (x1, x2) => x1 / x2);

            return result;
        }
    }
}
