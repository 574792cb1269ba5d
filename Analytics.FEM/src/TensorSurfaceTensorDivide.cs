/*
 * Divide operator with a Tensor3D surface result as the dividend and one fixed Tensor3D as the
 * divisor, producing a Tensor3D surface result via Operations.ResultByItemBinaryOperation.
 */
using FEM.Core;
using Analytics.Operators;
using Mathematics.LA;

namespace Analytics.FEM
{
    public sealed class TensorSurfaceTensorDivide :
        GenericDivideOperator<BaseSurfaceResult<Tensor3D>, Tensor3D, BaseSurfaceResult<Tensor3D>>
    {
        protected override BaseSurfaceResult<Tensor3D> TypedOperation(
            BaseSurfaceResult<Tensor3D> operand1,
            Tensor3D operand2)
        {
            BaseSurfaceResult<Tensor3D> result = Operations.ResultByItemBinaryOperation(
                Sign, operand1, operand2, DoDivide);

            return result;
        }

        /// <summary>
        /// Tensor-by-tensor division, as Tensor3D's operator defines it.
        /// </summary>
        private static Binary<Tensor3D, Tensor3D, Tensor3D> DoDivide =
            (x1, x2) => x1 / x2;
    }
}
