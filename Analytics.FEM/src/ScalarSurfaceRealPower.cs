/*
 * Power operator that raises a scalar surface result to one real exponent, via
 * Operations.ResultByItemBinaryOperation with Sign and Math.Pow.
 */
using System;
using FEM.Core;
using Analytics.Operators;

namespace Analytics.FEM
{
    public sealed class ScalarSurfaceRealPower :
        GenericPowerOperator<BaseSurfaceResult<Double>, Double, BaseSurfaceResult<Double>>
    {
        protected override BaseSurfaceResult<Double> TypedOperation(
            BaseSurfaceResult<Double> operand1,
            Double operand2)
        {
            BaseSurfaceResult<Double> result = Operations.ResultByItemBinaryOperation(
                Sign, operand1, operand2, DoPower);

            return result;
        }

        /// <summary>
        /// With exponent 2, a value of 3 becomes 9; Math.Pow(0, -1) gives positive infinity.
        /// </summary>
        private static Binary<Double, Double, Double> DoPower =
            (x1, x2) => Math.Pow(x1, x2);
    }
}
