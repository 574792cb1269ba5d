/*
 * Multiply operator that scales a surface result of Vector3D items by a plain double and produces
 * a surface result of Vector3D.
 */
namespace Analytics.FEM
{
    using Analytics.Operators;
    using global::FEM.Core;
    using Mathematics.LA;

    public sealed class RealVectorSurfaceMultiply : GenericMultiplyOperator<double, BaseSurfaceResult<Vector3D>, BaseSurfaceResult<Vector3D>>
    {
        protected override BaseSurfaceResult<Vector3D> TypedOperation(double operand1, BaseSurfaceResult<Vector3D> operand2)
        {
            // this.Sign comes from the base operator and is passed on unchanged. The double stays
            // on the left of each product.
            BaseSurfaceResult<Vector3D> result = Operations.ResultByItemBinaryOperation<double, Vector3D, Vector3D>(
                this.Sign,
                operand1,
                operand2,
                (x1, x2) => x1 * x2);

            return result;
        }
    }
}
