/*
 * Divide operator with a real dividend and a Tensor3D surface result as the divisor; it produces a
 * Tensor3D surface result through Operations.ResultByItemBinaryOperation, using Sign and the
 * per-item delegate.
 */
using System;
using FEM.Core;
using Analytics.Operators;
using Mathematics.LA;

namespace Analytics.FEM
{
    public sealed class RealTensorSurfaceDivide :
        GenericDivideOperator<Double, BaseSurfaceResult<Tensor3D>, BaseSurfaceResult<Tensor3D>>
    {
        protected override BaseSurfaceResult<Tensor3D> TypedOperation(
            Double operand1,
            BaseSurfaceResult<Tensor3D> operand2)
        {
            BaseSurfaceResult<Tensor3D> result = Operations.ResultByItemBinaryOperation(
                Sign, operand1, operand2, DoDivide);

            return result;
        }

        /// <summary>
        /// Uses Tensor3D's operator for a double divided by a tensor.
        /// </summary>
        private static Binary<Double, Tensor3D, Tensor3D> DoDivide =
            (x1, x2) => x1 / x2;
    }
}
