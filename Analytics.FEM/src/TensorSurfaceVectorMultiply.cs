/*
 * Multiply operator that combines each Tensor3D of a surface result with one Vector3D on the right
 * and produces a surface result of Vector3D.
 */
namespace Analytics.FEM
{
    using Analytics.Operators;
    using global::FEM.Core;
    using Mathematics.LA;

    public sealed class TensorSurfaceVectorMultiply : GenericMultiplyOperator<BaseSurfaceResult<Tensor3D>, Vector3D, BaseSurfaceResult<Vector3D>>
    {
        protected override BaseSurfaceResult<Vector3D> TypedOperation(BaseSurfaceResult<Tensor3D> operand1, Vector3D operand2)
        {
            // The third type argument, Vector3D, is the return type of the Tensor3D * Vector3D
            // operator that the lambda calls.
            BaseSurfaceResult<Vector3D> result = Operations.ResultByItemBinaryOperation<Tensor3D, Vector3D, Vector3D>(
                this.Sign,
                operand1,
                operand2,
                (x1, x2) => x1 * x2);

            return result;
        }
    }
}
