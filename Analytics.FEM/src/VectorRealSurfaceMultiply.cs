/*
 * Multiply operator that combines one Vector3D with each double of a surface result and returns a
 * surface result of Vector3D.
 */
namespace Analytics.FEM
{
    using Analytics.Operators;
    using global::FEM.Core;
    using Mathematics.LA;

    public sealed class VectorRealSurfaceMultiply : GenericMultiplyOperator<Vector3D, BaseSurfaceResult<double>, BaseSurfaceResult<Vector3D>>
    {
        protected override BaseSurfaceResult<Vector3D> TypedOperation(Vector3D operand1, BaseSurfaceResult<double> operand2)
        {
            // The vector is x1 and the double is x2, so the Vector3D-by-double overload is used.
            // this.Sign is passed through beside the unchanged operands.
            BaseSurfaceResult<Vector3D> result = Operations.ResultByItemBinaryOperation<Vector3D, double, Vector3D>(
                this.Sign,
                operand1,
                operand2,
                (x1, x2) => x1 * x2);

            return result;
        }
    }
}
