/*
 * Divide operator with a scalar surface result as the dividend and one Tensor3D as the divisor,
 * yielding a Tensor3D surface result via Operations.ResultByItemBinaryOperation.
 */
using System;
using FEM.Core;
using Analytics.Operators;
using Mathematics.LA;

namespace Analytics.FEM
{
    public sealed class ScalarSurfaceTensorDivide :
        GenericDivideOperator<BaseSurfaceResult<Double>, Tensor3D, BaseSurfaceResult<Tensor3D>>
    {
        protected override BaseSurfaceResult<Tensor3D> TypedOperation(
            BaseSurfaceResult<Double> operand1,
            Tensor3D operand2)
        {
            BaseSurfaceResult<Tensor3D> result = Operations.ResultByItemBinaryOperation(
                Sign, operand1, operand2, DoDivide);

            return result;
        }

        /// <summary>
        /// Relies on Tensor3D's operator for a double divided by a tensor.
        /// </summary>
        private static Binary<Double, Tensor3D, Tensor3D> DoDivide =
            (x1, x2) => x1 / x2;
    }
}
