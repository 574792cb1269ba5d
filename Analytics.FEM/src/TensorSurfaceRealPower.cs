/*
 * Raises a Tensor3D surface result to a whole-number power that arrives as a double, checking the
 * exponent before it is used.
 */
using System;
using FEM.Core;
using Analytics.Operators;
using Mathematics.LA;

namespace Analytics.FEM
{
    public sealed class TensorSurfaceRealPower :
        GenericPowerOperator<BaseSurfaceResult<Tensor3D>, Double, BaseSurfaceResult<Tensor3D>>
    {
        protected override BaseSurfaceResult<Tensor3D> TypedOperation(
            BaseSurfaceResult<Tensor3D> operand1,
            Double operand2)
        {
            // The check runs before the cast because the cast truncates, so 2.7 would become 2.
            Utilities.CheckIntegerArgument(operand2, Sign);
            int n = (int)operand2;

            // The lambda ignores x2 and applies the captured n, using Tensor3D.Power.
            BaseSurfaceResult<Tensor3D> result = Operations.ResultByItemBinaryOperation(
                Sign, operand1, operand2, (x1, x2) => x1.Power(n));

            return result;
        }
    }
}
