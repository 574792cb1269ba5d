/*
 * Multiply operator that pairs a surface result of Tensor3D with a surface result of Vector3D and
 * returns a surface result of Vector3D.
 */
namespace Analytics.FEM
{
    using Analytics.Operators;
    using global::FEM.Core;
    using Mathematics.LA;

    public sealed class TensorVectorSurfaceMultiply : GenericMultiplyOperator<BaseSurfaceResult<Tensor3D>, BaseSurfaceResult<Vector3D>, BaseSurfaceResult<Vector3D>>
    {
        protected override BaseSurfaceResult<Vector3D> TypedOperation(BaseSurfaceResult<Tensor3D> operand1, BaseSurfaceResult<Vector3D> operand2)
        {
            // Tensors come from operand1 as x1 and vectors from operand2 as x2.
            // VectorTensorSurfaceMultiply uses the reversed pairing and calls Vector3D * Tensor3D.
            BaseSurfaceResult<Vector3D> result = Operations.ResultByItemBinaryOperation<Tensor3D, Vector3D, Vector3D>(
                this.Sign,
                operand1,
                operand2,
                (x1, x2) => x1 * x2);

            return result;
        }
    }
}
