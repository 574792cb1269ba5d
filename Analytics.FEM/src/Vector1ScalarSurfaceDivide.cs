/*
 * Divide operator with one fixed Vector3D as the dividend and a scalar surface result as the
 * divisor, giving a Vector3D surface result via Operations.ResultByItemBinaryOperation.
 */
using FEM.Core;
using Analytics.Operators;
using Mathematics.LA;

namespace Analytics.FEM
{
    public sealed class Vector1ScalarSurfaceDivide :
        GenericDivideOperator<Vector3D, BaseSurfaceResult<double>, BaseSurfaceResult<Vector3D>>
    {
        protected override BaseSurfaceResult<Vector3D> TypedOperation(
            Vector3D operand1,
            BaseSurfaceResult<double> operand2)
        {
            BaseSurfaceResult<Vector3D> result = Operations.ResultByItemBinaryOperation(
                Sign, operand1, operand2, DoDivide);

            return result;
        }

        /// <summary>
        /// Uses Vector3D's operator for a vector divided by a double.
        /// </summary>
        private static Binary<Vector3D, double, Vector3D> DoDivide =
            (x1, x2) =>  x1 / x2 ;
    }
}
