/*
 * Divides a Tensor3D surface result by one real number, using
 * Operations.ResultByItemBinaryOperation with Sign and a tensor-by-double delegate, and returns a
 * Tensor3D surface result.
 */
using System;
using FEM.Core;
using Analytics.Operators;
using Mathematics.LA;

namespace Analytics.FEM
{
    public sealed class TensorSurfaceRealDivide :
        GenericDivideOperator<BaseSurfaceResult<Tensor3D>, Double, BaseSurfaceResult<Tensor3D>>
    {
        protected override BaseSurfaceResult<Tensor3D> TypedOperation(
            BaseSurfaceResult<Tensor3D> operand1,
            Double operand2)
        {
            BaseSurfaceResult<Tensor3D> result = Operations.ResultByItemBinaryOperation(
                Sign, operand1, operand2, DoDivide);

            return result;
        }

        /// <summary>
        /// Uses Tensor3D's operator for a tensor divided by a double.
        /// </summary>
        private static Binary<Tensor3D, double, Tensor3D> DoDivide =
            (x1, x2) => x1 / x2;
    }
}
