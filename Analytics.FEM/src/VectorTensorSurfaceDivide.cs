/*
 * Divide operator where both operands are surface results, a Vector3D dividend and a Tensor3D
 * divisor, producing a Vector3D surface result via Operations.ResultByItemBinaryOperation with
 * Sign.
 */
using FEM.Core;
using Analytics.Operators;
using Mathematics.LA;

namespace Analytics.FEM
{
    public sealed class VectorTensorSurfaceDivide :
        GenericDivideOperator<BaseSurfaceResult<Vector3D>, BaseSurfaceResult<Tensor3D>, BaseSurfaceResult<Vector3D>>
    {
        protected override BaseSurfaceResult<Vector3D> TypedOperation(
            BaseSurfaceResult<Vector3D> operand1,
            BaseSurfaceResult<Tensor3D> operand2)
        {
            BaseSurfaceResult<Vector3D> result = Operations.ResultByItemBinaryOperation(
                Sign, operand1, operand2, DoDivide);

            return result;
        }

        /// <summary>
        /// Per-item rule: a Vector3D divided by a Tensor3D.
        /// </summary>
        private static Binary<Vector3D, Tensor3D, Vector3D> DoDivide =
            (x1, x2) =>  x1 / x2 ;
    }
}
