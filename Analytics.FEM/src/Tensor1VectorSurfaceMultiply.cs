/*
 * Multiply operator that puts one Tensor3D on the left of a surface result of Vector3D items and
 * produces a surface result of Vector3D.
 */
namespace Analytics.FEM
{
    using Analytics.Operators;
    using global::FEM.Core;
    using Mathematics.LA;

    public sealed class Tensor1VectorSurfaceMultiply : GenericMultiplyOperator<Tensor3D, BaseSurfaceResult<Vector3D>, BaseSurfaceResult<Vector3D>>
    {
        protected override BaseSurfaceResult<Vector3D> TypedOperation(Tensor3D operand1, BaseSurfaceResult<Vector3D> operand2)
        {
            // x1 * x2 resolves to the Tensor3D-by-Vector3D operator. Putting the vector first
            // would select a different overload, so operand order matters.
            BaseSurfaceResult<Vector3D> result = Operations.ResultByItemBinaryOperation<Tensor3D, Vector3D, Vector3D>(
                this.Sign,
                operand1,
                operand2,
                (x1, x2) => x1 * x2);

            return result;
        }
    }
}
