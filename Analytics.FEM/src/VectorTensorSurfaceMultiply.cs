/*
 * Multiply operator that pairs a surface result of Vector3D with a surface result of Tensor3D and
 * returns a surface result of Vector3D.
 */
namespace Analytics.FEM
{
    using Analytics.Operators;
    using global::FEM.Core;
    using Mathematics.LA;

    public sealed class VectorTensorSurfaceMultiply : GenericMultiplyOperator<BaseSurfaceResult<Vector3D>, BaseSurfaceResult<Tensor3D>, BaseSurfaceResult<Vector3D>>
    {
        protected override BaseSurfaceResult<Vector3D> TypedOperation(BaseSurfaceResult<Vector3D> operand1, BaseSurfaceResult<Tensor3D> operand2)
        {
            // Vectors are x1 and tensors x2, so the Vector3D * Tensor3D overload applies, the
            // reverse of TensorVectorSurfaceMultiply.
            BaseSurfaceResult<Vector3D> result = Operations.ResultByItemBinaryOperation<Vector3D, Tensor3D, Vector3D>(
                this.Sign,
                operand1,
                operand2,
                (x1, x2) => x1 * x2);

            return result;
        }
    }
}
