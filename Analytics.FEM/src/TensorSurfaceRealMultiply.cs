/*
 * Multiply operator that scales a surface result of Tensor3D by a plain double on the right and
 * returns a surface result of Tensor3D.
 */
namespace Analytics.FEM
{
    using Analytics.Operators;
    using global::FEM.Core;
    using Mathematics.LA;

    public sealed class TensorSurfaceRealMultiply : GenericMultiplyOperator<BaseSurfaceResult<Tensor3D>, double, BaseSurfaceResult<Tensor3D>>
    {
        protected override BaseSurfaceResult<Tensor3D> TypedOperation(BaseSurfaceResult<Tensor3D> operand1, double operand2)
        {
            // The double is operand2, so the lambda uses the Tensor3D-by-double overload, the
            // reverse order of RealTensorSurfaceMultiply.
            BaseSurfaceResult<Tensor3D> resultTensor = Operations.ResultByItemBinaryOperation<Tensor3D, double, Tensor3D>(
                this.Sign,
                operand1,
                operand2,
                (x1, x2) => x1 * x2);

            return resultTensor;
        }
    }
}
