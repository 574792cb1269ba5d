/*
 * Divides a Vector3D surface result by one real number through
 * Operations.ResultByItemBinaryOperation, with Sign and a vector-by-double delegate, and returns a
 * Vector3D surface result.
 */
using System;
using FEM.Core;
using Analytics.Operators;
using Mathematics.LA;

namespace Analytics.FEM
{
    public sealed class VectorSurfaceRealDivide :
        GenericDivideOperator<BaseSurfaceResult<Vector3D>, Double, BaseSurfaceResult<Vector3D>>
    {
        protected override BaseSurfaceResult<Vector3D> TypedOperation(
            BaseSurfaceResult<Vector3D> operand1,
            Double operand2)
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
