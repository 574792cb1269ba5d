/*
 * Divides a Vector3D surface result by a scalar surface result, passing Sign, both operands and a
 * vector-by-double delegate to Operations.ResultByItemBinaryOperation.
 */
using FEM.Core;
using Analytics.Operators;
using Mathematics.LA;

namespace Analytics.FEM
{
    public sealed class VectorScalarSurfaceDivide :
        GenericDivideOperator<BaseSurfaceResult<Vector3D>, BaseSurfaceResult<double>, BaseSurfaceResult<Vector3D>>
    {
        protected override BaseSurfaceResult<Vector3D> TypedOperation(
            BaseSurfaceResult<Vector3D> operand1,
            BaseSurfaceResult<double> operand2)
        {
            BaseSurfaceResult<Vector3D> result = Operations.ResultByItemBinaryOperation(
                Sign, operand1, operand2, DoDivide);

            return result;
        }

        /// <summary>
        /// Takes the vector first and the double second, matching the operand types.
        /// </summary>
        private static Binary<Vector3D, double, Vector3D> DoDivide =
            (x1, x2) =>  x1 / x2 ;
    }
}
