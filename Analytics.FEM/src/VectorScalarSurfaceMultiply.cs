/*
 * Multiply operator that pairs a surface result of Vector3D with a surface result of doubles and
 * returns a surface result of Vector3D.
 */
namespace Analytics.FEM
{
    using Analytics.Operators;
    using global::FEM.Core;
    using Mathematics.LA;

    public sealed class VectorScalarSurfaceMultiply : GenericMultiplyOperator<BaseSurfaceResult<Vector3D>, BaseSurfaceResult<double>, BaseSurfaceResult<Vector3D>>
    {
        protected override BaseSurfaceResult<Vector3D> TypedOperation(BaseSurfaceResult<Vector3D> operand1, BaseSurfaceResult<double> operand2)
        {
            // Unlike ScalarVectorSurfaceMultiply, the vectors come first here, so x1 is a Vector3D
            // and the Vector3D-by-double operator is used.
            BaseSurfaceResult<Vector3D> result = Operations.ResultByItemBinaryOperation<Vector3D, double, Vector3D>(
                this.Sign,
                operand1,
                operand2,
                (x1, x2) => x1 * x2);

            return result;
        }
    }
}
