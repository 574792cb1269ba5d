/*
 * Divide operator with one fixed Vector3D as the dividend and a Tensor3D surface result as the
 * divisor, giving a Vector3D surface result via Operations.ResultByItemBinaryOperation.
 */
using FEM.Core;
using Analytics.Operators;
using Mathematics.LA;

namespace Analytics.FEM
{
    public sealed class Vector1TensorSurfaceDivide :
        GenericDivideOperator<Vector3D, BaseSurfaceResult<Tensor3D>, BaseSurfaceResult<Vector3D>>
    {
        protected override BaseSurfaceResult<Vector3D> TypedOperation(
            Vector3D operand1,
            BaseSurfaceResult<Tensor3D> operand2)
        {
            BaseSurfaceResult<Vector3D> result = Operations.ResultByItemBinaryOperation(
                Sign, operand1, operand2, DoDivide);

            return result;
        }

        /// <summary>
        /// A vector divided by a tensor yields a vector, through the Vector3D/Tensor3D division
        /// operator.
        /// </summary>
        private static Binary<Vector3D, Tensor3D, Vector3D> DoDivide =
            (x1, x2) =>  x1 / x2 ;
    }
}
