/*
 * Divide operator where dividend and divisor are both Tensor3D surface results, combined through
 * Operations.ResultByItemBinaryOperation with Sign and a tensor-by-tensor delegate.
 */
using FEM.Core;
using Analytics.Operators;
using Mathematics.LA;

namespace Analytics.FEM
{
    public sealed class TensorSurfaceDivide :
        GenericDivideOperator<BaseSurfaceResult<Tensor3D>, BaseSurfaceResult<Tensor3D>, BaseSurfaceResult<Tensor3D>>
    {
        protected override BaseSurfaceResult<Tensor3D> TypedOperation(
            BaseSurfaceResult<Tensor3D> operand1,
            BaseSurfaceResult<Tensor3D> operand2)
        {
            BaseSurfaceResult<Tensor3D> result = Operations.ResultByItemBinaryOperation(
                Sign, operand1, operand2, DoDivide);

            return result;
        }

        /// <summary>
        /// Tensor3D's operator decides what tensor-by-tensor division computes.
        /// </summary>
        private static Binary<Tensor3D, Tensor3D, Tensor3D> DoDivide =
            (x1, x2) => x1 / x2;
    }
}
