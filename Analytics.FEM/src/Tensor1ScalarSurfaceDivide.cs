/*
 * Divide operator with one fixed Tensor3D as the dividend and a scalar surface result as the
 * divisor, giving a Tensor3D surface result via Operations.ResultByItemBinaryOperation.
 */
using System;
using FEM.Core;
using Analytics.Operators;
using Mathematics.LA;

namespace Analytics.FEM
{
    public sealed class Tensor1ScalarSurfaceDivide :
        GenericDivideOperator<Tensor3D, BaseSurfaceResult<Double>, BaseSurfaceResult<Tensor3D>>
    {
        protected override BaseSurfaceResult<Tensor3D> TypedOperation(
            Tensor3D operand1,
            BaseSurfaceResult<Double> operand2)
        {
            BaseSurfaceResult<Tensor3D> result = Operations.ResultByItemBinaryOperation(
                Sign, operand1, operand2, DoDivide);

            return result;
        }

        /// <summary>
        /// Uses Tensor3D's operator for a tensor divided by a double.
        /// </summary>
        private static Binary<Tensor3D, Double, Tensor3D> DoDivide =
            (x1, x2) => x1 / x2;
    }
}
