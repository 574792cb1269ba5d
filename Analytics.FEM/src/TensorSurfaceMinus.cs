/*
 * Unary minus for a Tensor3D surface result, passing Sign, the operand and a negation delegate to
 * Operations.ResultByItemUnaryOperation.
 */
using FEM.Core;
using Analytics.Operators;
using Mathematics.LA;

namespace Analytics.FEM
{
    public sealed class TensorSurfaceMinus :
        GenericMinusOperator<BaseSurfaceResult<Tensor3D>, BaseSurfaceResult<Tensor3D>>
    {
        protected override BaseSurfaceResult<Tensor3D> TypedOperation(
            BaseSurfaceResult<Tensor3D> operand)
        {
            BaseSurfaceResult<Tensor3D> result = Operations.ResultByItemUnaryOperation(
                Sign, operand, DoMinus);

            return result;
        }

        /// <summary>
        /// Negation uses Tensor3D's unary minus operator.
        /// </summary>
        private static Unary<Tensor3D, Tensor3D> DoMinus = x => -x;
    }
}
