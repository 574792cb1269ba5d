/*
 * Multiply operator that pairs a surface result of doubles with a surface result of Vector3D and
 * returns a surface result of Vector3D.
 */
namespace Analytics.FEM
{
    using Analytics.Operators;
    using global::FEM.Core;
    using Mathematics.LA;

    public sealed class ScalarVectorSurfaceMultiply : GenericMultiplyOperator<BaseSurfaceResult<double>, BaseSurfaceResult<Vector3D>, BaseSurfaceResult<Vector3D>>
    {
        protected override BaseSurfaceResult<Vector3D> TypedOperation(BaseSurfaceResult<double> operand1, BaseSurfaceResult<Vector3D> operand2)
        {
            // The doubles are x1 and the vectors x2, matching <double, Vector3D, Vector3D>.
            // Changing a type argument requires a matching * overload for the lambda to compile.
            BaseSurfaceResult<Vector3D> result = Operations.ResultByItemBinaryOperation<double, Vector3D, Vector3D>(
                this.Sign,
                operand1,
                operand2,
                (x1, x2) => x1 * x2);

            return result;
        }
    }
}
