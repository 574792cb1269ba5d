/*
 * Multiply operator that scales a surface result of Vector3D by a plain double on the right and
 * produces a surface result of Vector3D.
 */
namespace Analytics.FEM
{
    using Analytics.Operators;
    using global::FEM.Core;
    using Mathematics.LA;

    public sealed class VectorSurfaceRealMultiply : GenericMultiplyOperator<BaseSurfaceResult<Vector3D>, double, BaseSurfaceResult<Vector3D>>
    {
        protected override BaseSurfaceResult<Vector3D> TypedOperation(BaseSurfaceResult<Vector3D> operand1, double operand2)
        {
            // The double operand2 fills the lambda's double parameter x2, with Vector3D items as
            // x1, so the Vector3D-by-double overload applies.
            BaseSurfaceResult<Vector3D> result = Operations.ResultByItemBinaryOperation<Vector3D, double, Vector3D>(
                this.Sign,
                operand1,
                operand2,
                (x1, x2) => x1 * x2);

            return result;
        }
    }
}
