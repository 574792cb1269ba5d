/*
 * Unary minus for a scalar surface result: Sign, the operand and a negation delegate go to
 * Operations.ResultByItemUnaryOperation.
 */
using System;
using FEM.Core;
using Analytics.Operators;

namespace Analytics.FEM
{
    public sealed class ScalarSurfaceMinus :
        GenericMinusOperator<BaseSurfaceResult<Double>, BaseSurfaceResult<Double>>
    {
        protected override BaseSurfaceResult<Double> TypedOperation(
            BaseSurfaceResult<Double> operand)
        {
            BaseSurfaceResult<Double> result = Operations.ResultByItemUnaryOperation(
                Sign, operand, DoMinus);

            return result;
        }

        /// <summary>
        /// Negates one value, so 2.5 becomes -2.5.
        /// </summary>
        private static Unary<Double, Double> DoMinus = x => -x;
    }
}
