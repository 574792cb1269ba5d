/*
 * Dot operator that combines one Vector3D with a surface result of Vector3D and gives a surface
 * result of doubles.
 */
namespace Analytics.FEM
{
    using Analytics.Operators;
    using global::FEM.Core;
    using Mathematics.LA;

    public sealed class VectorVectorSurfaceDot : GenericDotOperator<Vector3D, BaseSurfaceResult<Vector3D>, BaseSurfaceResult<double>>
    {
        protected override BaseSurfaceResult<double> TypedOperation(Vector3D operand1, BaseSurfaceResult<Vector3D> operand2)
        {
            // Vector3D.Dot takes the place of the * used by the multiply operators, so the result
            // items are doubles, as the third type argument double states.
            BaseSurfaceResult<double> result = Operations.ResultByItemBinaryOperation<Vector3D, Vector3D, double>(
                this.Sign,
                operand1,
                operand2,
                (x1, x2) => Vector3D.Dot(x1, x2));

            return result;
        }
    }
}
