/*
 * Power operator where base and exponent are both scalar surface results, combined by
 * Operations.ResultByItemBinaryOperation with Sign and Math.Pow as the per-item delegate.
 */
using System;
using FEM.Core;
using Analytics.Operators;

namespace Analytics.FEM
{
    public sealed class ScalarSurfacePower :
        GenericPowerOperator<BaseSurfaceResult<Double>, BaseSurfaceResult<Double>, BaseSurfaceResult<Double>>
    {
        protected override BaseSurfaceResult<Double> TypedOperation(
            BaseSurfaceResult<Double> operand1,
            BaseSurfaceResult<Double> operand2)
        {
            BaseSurfaceResult<Double> result = Operations.ResultByItemBinaryOperation(
                Sign, operand1, operand2, DoPower);

            return result;
        }

        /// <summary>
        /// Math.Pow(2, 0.5) gives about 1.414, while Math.Pow(-8, 1.0/3) gives NaN.
        /// </summary>
        private static Binary<Double, Double, Double> DoPower =
            (x1, x2) => Math.Pow(x1, x2);
    }
}
