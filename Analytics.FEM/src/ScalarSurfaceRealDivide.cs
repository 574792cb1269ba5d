/*
 * Divides each scalar of a surface result by one real constant through the shared per-item helper.
 */
namespace Analytics.FEM
{
    using Analytics.Operators;
    using global::FEM.Core;
    using Mathematics.LA;

    /// <summary>
    /// Divides each scalar of a surface result by one real constant.
    /// </summary>
    public sealed class ScalarSurfaceRealDivide : GenericDivideOperator<BaseSurfaceResult<double>, double, BaseSurfaceResult<double>>
    {
        protected override BaseSurfaceResult<double> TypedOperation(BaseSurfaceResult<double> operand1, double operand2)
        {
            // Each surface value is x1 and the constant is x2, so 6 over 2 gives 3; a zero
            // constant gives infinity or NaN, not an exception.
            BaseSurfaceResult<double> result = Operations.ResultByItemBinaryOperation<double, double, double>(
                this.Sign,
                operand1,
                operand2,
                (x1, x2) => x1 / x2);

            return result;
        }
    }
}
