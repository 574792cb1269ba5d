/*
 * Divide operator where both sides are surface results, a scalar dividend and a Tensor3D divisor,
 * producing a Tensor3D surface result; Operations.ResultByItemBinaryOperation receives Sign, both
 * operands and the delegate.
 */
using System;
using FEM.Core;
using Analytics.Operators;
using Mathematics.LA;

namespace Analytics.FEM
{
    public sealed class ScalarTensorSurfaceDivide :
        GenericDivideOperator<BaseSurfaceResult<Double>, BaseSurfaceResult<Tensor3D>, BaseSurfaceResult<Tensor3D>>
    {
        protected override BaseSurfaceResult<Tensor3D> TypedOperation(
            BaseSurfaceResult<Double> operand1,
            BaseSurfaceResult<Tensor3D> operand2)
        {
            BaseSurfaceResult<Tensor3D> result = Operations.ResultByItemBinaryOperation(
                Sign, operand1, operand2, DoDivide);

            return result;
        }

        /// <summary>
        /// Per-item rule: a double divided by a Tensor3D.
        /// </summary>
        private static Binary<Double, Tensor3D, Tensor3D> DoDivide =
            (x1, x2) => x1 / x2;
    }
}
