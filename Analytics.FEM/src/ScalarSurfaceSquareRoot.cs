/*
 * Square root of a scalar surface result, via Operations.ResultByItemUnaryOperation with Sign and
 * a Math.Sqrt delegate.
 */
using System;
using FEM.Core;
using Analytics.Operators;

namespace Analytics.FEM
{
    public sealed class ScalarSurfaceSquareRoot :
        GenericSquareRootOperator<BaseSurfaceResult<Double>, BaseSurfaceResult<Double>>
    {
        protected override BaseSurfaceResult<Double> TypedOperation(
            BaseSurfaceResult<Double> operand)
        {
            BaseSurfaceResult<Double> result = Operations.ResultByItemUnaryOperation(
                Sign, operand, DoSquareRoot);

            return result;
        }

        /// <summary>
        /// Math.Sqrt(9) is 3; a negative input gives NaN instead of throwing.
        /// </summary>
        private static Unary<Double, Double> DoSquareRoot = x => Math.Sqrt(x);
    }
}
