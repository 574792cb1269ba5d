/*
 * Divide operator with a Vector3D surface result as the dividend and one fixed Tensor3D as the
 * divisor, giving a Vector3D surface result via Operations.ResultByItemBinaryOperation.
 */
using FEM.Core;
using Analytics.Operators;
using Mathematics.LA;

namespace Analytics.FEM
{
    public sealed class VectorSurfaceTensorDivide :
        GenericDivideOperator<BaseSurfaceResult<Vector3D>, Tensor3D, BaseSurfaceResult<Vector3D>>
    {
        protected override BaseSurfaceResult<Vector3D> TypedOperation(
            BaseSurfaceResult<Vector3D> operand1,
            Tensor3D operand2)
        {
            BaseSurfaceResult<Vector3D> result = Operations.ResultByItemBinaryOperation(
                Sign, operand1, operand2, DoDivide);

            return result;
        }

        /// <summary>
        /// A vector divided by a tensor, as the Vector3D/Tensor3D division operator defines it.
        /// </summary>
        private static Binary<Vector3D, Tensor3D, Vector3D> DoDivide =
            (x1, x2) =>  x1 / x2 ;
    }
}
