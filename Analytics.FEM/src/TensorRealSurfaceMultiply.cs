/*
 * Multiply operator that combines one Tensor3D with a surface result of doubles and returns a
 * surface result of Tensor3D.
 */
namespace Analytics.FEM
{
    using Analytics.Operators;
    using global::FEM.Core;
    using Mathematics.LA;

    public sealed class TensorRealSurfaceMultiply : GenericMultiplyOperator<Tensor3D, BaseSurfaceResult<double>, BaseSurfaceResult<Tensor3D>>
    {
        protected override BaseSurfaceResult<Tensor3D> TypedOperation(Tensor3D operand1, BaseSurfaceResult<double> operand2)
        {
            // The tensor stays x1 and each double is x2, so the Tensor3D-by-double operator is
            // used rather than double-by-Tensor3D.
            BaseSurfaceResult<Tensor3D> resultTensor = Operations.ResultByItemBinaryOperation<Tensor3D, double, Tensor3D>(
                this.Sign,
                operand1,
                operand2,
                (x1, x2) => x1 * x2);

            return resultTensor;
        }
    }
}
