/*
 * Unary minus for a Vector3D surface result, passing Sign, the operand and a negation delegate to
 * Operations.ResultByItemUnaryOperation.
 */
using FEM.Core;
using Analytics.Operators;
using Mathematics.LA;

namespace Analytics.FEM
{
    public sealed class VectorSurfaceMinus :
        GenericMinusOperator<BaseSurfaceResult<Vector3D>, BaseSurfaceResult<Vector3D>>
    {
        protected override BaseSurfaceResult<Vector3D> TypedOperation(
            BaseSurfaceResult<Vector3D> operand)
        {
            BaseSurfaceResult<Vector3D> result = Operations.ResultByItemUnaryOperation(
                Sign, operand, DoMinus);

            return result;
        }

        /// <summary>
        /// Negation uses Vector3D's unary minus operator.
        /// </summary>
        private static Unary<Vector3D, Vector3D> DoMinus = x => -x;
    }
}
