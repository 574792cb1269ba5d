/*
 * Multiply operator that pairs a surface result of Tensor3D with a surface result of doubles and
 * yields a surface result of Tensor3D.
 */
namespace Analytics.FEM
{
    using Analytics.Operators;
    using global::FEM.Core;
    using Mathematics.LA;

    public sealed class TensorScalarSurfaceMultiply : GenericMultiplyOperator<BaseSurfaceResult<Tensor3D>, BaseSurfaceResult<double>, BaseSurfaceResult<Tensor3D>>
    {
        protected override BaseSurfaceResult<Tensor3D> TypedOperation(BaseSurfaceResult<Tensor3D> operand1, BaseSurfaceResult<double> operand2)
        {
            // The type arguments <Tensor3D, double, Tensor3D> are those of
            // ScalarTensorSurfaceMultiply with the operands swapped, so the tensor is on the left
            // of each product.
            BaseSurfaceResult<Tensor3D> resultTensor = Operations.ResultByItemBinaryOperation<Tensor3D, double, Tensor3D>(
                this.Sign,
                operand1,
                operand2,
                (x1, x2) => x1 * x2);

            return resultTensor;
        }
    }
}
