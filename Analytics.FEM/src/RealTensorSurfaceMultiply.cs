/*
 * Multiply operator that scales a surface result of Tensor3D items by a plain double and returns a
 * new surface result of Tensor3D.
 */
namespace Analytics.FEM
{
    using Analytics.Operators;
    using global::FEM.Core;
    using Mathematics.LA;

    public sealed class RealTensorSurfaceMultiply : GenericMultiplyOperator<double, BaseSurfaceResult<Tensor3D>, BaseSurfaceResult<Tensor3D>>
    {
        protected override BaseSurfaceResult<Tensor3D> TypedOperation(double operand1, BaseSurfaceResult<Tensor3D> operand2)
        {
            // The type arguments <double, Tensor3D, Tensor3D> set the lambda's x1, x2 and return
            // types, so x1 * x2 resolves to the double-by-Tensor3D operator.
            BaseSurfaceResult<Tensor3D> resultTensor = Operations.ResultByItemBinaryOperation<double, Tensor3D, Tensor3D>(
                this.Sign,
                operand1,
                operand2,
                (x1, x2) => x1 * x2);

            return resultTensor;
        }
    }
}
