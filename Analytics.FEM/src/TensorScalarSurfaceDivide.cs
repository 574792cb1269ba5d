/*
 * Divides a Tensor3D surface result by a scalar surface result, both surface-valued, by passing
 * Sign, the operands and a tensor-by-double delegate to Operations.ResultByItemBinaryOperation.
 */
using System;
using FEM.Core;
using Analytics.Operators;
using Mathematics.LA;

namespace Analytics.FEM
{
    public sealed class TensorScalarSurfaceDivide :
        GenericDivideOperator<BaseSurfaceResult<Tensor3D>, BaseSurfaceResult<Double>, BaseSurfaceResult<Tensor3D>>
    {
        protected override BaseSurfaceResult<Tensor3D> TypedOperation(
            BaseSurfaceResult<Tensor3D> operand1,
            BaseSurfaceResult<Double> operand2)
        {
            BaseSurfaceResult<Tensor3D> result = Operations.ResultByItemBinaryOperation(
                Sign, operand1, operand2, DoDivide);

            return result;
        }

        /// <summary>
        /// Takes the tensor first and the double second, matching the operand1 and operand2 types.
        /// </summary>
        private static Binary<Tensor3D, Double, Tensor3D> DoDivide =
            (x1, x2) => x1 / x2;
    }
}
