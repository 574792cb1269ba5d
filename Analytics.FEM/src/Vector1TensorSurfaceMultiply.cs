/*
 * Multiply operator that puts one Vector3D on the left of a surface result of Tensor3D items and
 * gives a surface result of Vector3D.
 */
namespace Analytics.FEM
{
    using Analytics.Operators;
    using global::FEM.Core;
    using Mathematics.LA;

    public sealed class Vector1TensorSurfaceMultiply : GenericMultiplyOperator<Vector3D, BaseSurfaceResult<Tensor3D>, BaseSurfaceResult<Vector3D>>
    {
        protected override BaseSurfaceResult<Vector3D> TypedOperation(Vector3D operand1, BaseSurfaceResult<Tensor3D> operand2)
        {
            // The type arguments <Vector3D, Tensor3D, Vector3D> select the Vector3D-by-Tensor3D
            // operator and make the result items Vector3D.
            BaseSurfaceResult<Vector3D> result = Operations.ResultByItemBinaryOperation<Vector3D, Tensor3D, Vector3D>(
                this.Sign,
                operand1,
                operand2,
                (x1, x2) => x1 * x2);

            return result;
        }
    }
}
