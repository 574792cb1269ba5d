/*
 * Power operator with a real base and a scalar surface result as the exponent; it passes Sign,
 * both operands and Math.Pow to Operations.ResultByItemBinaryOperation.
 */
using System;
using FEM.Core;
using Analytics.Operators;

namespace Analytics.FEM
{
    public sealed class RealScalarSurfacePower :
        GenericPowerOperator<Double, BaseSurfaceResult<Double>, BaseSurfaceResult<Double>>
    {
        protected override BaseSurfaceResult<Double> TypedOperation(
            Double operand1,
            BaseSurfaceResult<Double> operand2)
        {
            BaseSurfaceResult<Double> result = Operations.ResultByItemBinaryOperation(
                Sign, operand1, operand2, DoPower);

            return result;
        }

        /// <summary>
        /// Math.Pow(x1, x2) raises x1 to x2, so Math.Pow(2, 3) is 8; a negative base with a
        /// fractional exponent gives NaN.
        /// </summary>
        private static Binary<Double, Double, Double> DoPower =
            (x1, x2) => Math.Pow(x1, x2);
    }
}
