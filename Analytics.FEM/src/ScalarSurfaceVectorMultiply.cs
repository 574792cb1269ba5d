/*
 * Multiply operator that combines a surface result of doubles with one Vector3D and gives a
 * surface result of Vector3D.
 */
namespace Analytics.FEM
{
    using Analytics.Operators;
    using global::FEM.Core;
    using Mathematics.LA;

    public sealed class ScalarSurfaceVectorMultiply : GenericMultiplyOperator<BaseSurfaceResult<double>, Vector3D, BaseSurfaceResult<Vector3D>>
    {
        protected override BaseSurfaceResult<Vector3D> TypedOperation(BaseSurfaceResult<double> operand1, Vector3D operand2)
        {
            // Each double x1 multiplies the fixed Vector3D x2. The element type changes from
            // double to Vector3D, as the third type argument states.
            BaseSurfaceResult<Vector3D> result = Operations.ResultByItemBinaryOperation<double, Vector3D, Vector3D>(
                this.Sign,
                operand1,
                operand2,
                (x1, x2) => x1 * x2);

            return result;
        }
    }
}
