/*
 * Multiply operator that combines a surface result of Tensor3D with one Tensor3D on the right and
 * yields a surface result of Tensor3D.
 */
namespace Analytics.FEM
{
    using Analytics.Operators;
    using global::FEM.Core;
    using Mathematics.LA;

    public sealed class TensorSurfaceTensorMultiply : GenericMultiplyOperator<BaseSurfaceResult<Tensor3D>, Tensor3D, BaseSurfaceResult<Tensor3D>>
    {
        protected override BaseSurfaceResult<Tensor3D> TypedOperation(BaseSurfaceResult<Tensor3D> operand1, Tensor3D operand2)
        {
            // The surface tensors are x1 and the fixed Tensor3D is x2. TensorTensorSurfaceMultiply
            // puts the fixed tensor on the left instead.
            BaseSurfaceResult<Tensor3D> resultTensor = Operations.ResultByItemBinaryOperation<Tensor3D, Tensor3D, Tensor3D>(
                this.Sign, 
                operand1, 
                operand2, 
                (x1, x2) => x1 * x2);

            return resultTensor;
        }
    }
}
