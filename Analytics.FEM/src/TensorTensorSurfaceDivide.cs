/*
 * Divide operator with one fixed Tensor3D as the dividend and a Tensor3D surface result as the
 * divisor, producing a Tensor3D surface result via Operations.ResultByItemBinaryOperation.
 */
using FEM.Core;
using Analytics.Operators;
using Mathematics.LA;

namespace Analytics.FEM
{
    public sealed class TensorTensorSurfaceDivide :
        GenericDivideOperator<Tensor3D, BaseSurfaceResult<Tensor3D>, BaseSurfaceResult<Tensor3D>>
    {
        protected override BaseSurfaceResult<Tensor3D> TypedOperation(
            Tensor3D operand1,
            BaseSurfaceResult<Tensor3D> operand2)
        {
            BaseSurfaceResult<Tensor3D> result = Operations.ResultByItemBinaryOperation(
                Sign, operand1, operand2, DoDivide);

            return result;
        }

        /// <summary>
        /// What this division computes comes from Tensor3D's operator, not from this class.
        /// </summary>
        private static Binary<Tensor3D, Tensor3D, Tensor3D> DoDivide =
            (x1, x2) => x1 / x2;
    }
}
