/*
 * Multiply operator that pairs two surface results of Tensor3D and returns a surface result of
 * Tensor3D, with operand1 on the left of each product.
 */
namespace Analytics.FEM
{
    using Analytics.Operators;
    using global::FEM.Core;
    using Mathematics.LA;

    public sealed class TensorSurfaceMultiply : GenericMultiplyOperator<BaseSurfaceResult<Tensor3D>, BaseSurfaceResult<Tensor3D>, BaseSurfaceResult<Tensor3D>>
    {
        protected override BaseSurfaceResult<Tensor3D> TypedOperation(BaseSurfaceResult<Tensor3D> operand1, BaseSurfaceResult<Tensor3D> operand2)
        {
            // this.Sign and both surfaces reach the helper unchanged. x1 comes from operand1 and
            // x2 from operand2 in the Tensor3D * Tensor3D call.
            BaseSurfaceResult<Tensor3D> resultTensor = Operations.ResultByItemBinaryOperation<Tensor3D, Tensor3D, Tensor3D>(
                this.Sign, 
                operand1, 
                operand2, 
                (x1, x2) => x1 * x2);

            return resultTensor;
        }
    }
}
