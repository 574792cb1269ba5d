/*
 * Divide operator that takes a plain double over a surface result of doubles and returns a new
 * surface result of doubles built by Operations.ResultByItemBinaryOperation.
 */
namespace Analytics.FEM
{
    using Analytics.Operators;
    using global::FEM.Core;
    using Mathematics.LA;

    public sealed class RealScalarSurfaceDivide : GenericDivideOperator<double, BaseSurfaceResult<double>, BaseSurfaceResult<double>>
    {
        protected override BaseSurfaceResult<double> TypedOperation(double operand1, BaseSurfaceResult<double> operand2)
        {
            // The double is x1, the numerator. Under double rules a zero denominator gives
            // +Infinity, -Infinity or NaN (0 / 0) rather than an exception.
            BaseSurfaceResult<double> result = Operations.ResultByItemBinaryOperation<double, double, double>(
                this.Sign,
                operand1,
                operand2,
                (x1, x2) => x1 / x2);

            return result;
        }
    }
}
