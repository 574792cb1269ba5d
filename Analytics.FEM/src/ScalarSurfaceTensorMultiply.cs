/*
 * Multiply operator that combines a surface result of doubles with one Tensor3D and yields a
 * surface result of Tensor3D built by the helper call.
 */
namespace Analytics.FEM
{
    using Analytics.Operators;
    using global::FEM.Core;
    using Mathematics.LA;

    public sealed class ScalarSurfaceTensorMultiply : GenericMultiplyOperator<BaseSurfaceResult<double>, Tensor3D, BaseSurfaceResult<Tensor3D>>
    {
        protected override BaseSurfaceResult<Tensor3D> TypedOperation(BaseSurfaceResult<double> operand1, Tensor3D operand2)
        {
            // The single Tensor3D is passed as operand2, so the lambda's x2 is that tensor and x1
            // is a double from the surface.
            BaseSurfaceResult<Tensor3D> resultTensor = Operations.ResultByItemBinaryOperation<double, Tensor3D, Tensor3D>(
                this.Sign,
                operand1,
                operand2,
                (x1, x2) => x1 * x2);

            return resultTensor;
        }
    }
}
