/*
 * Each sealed class fills one generic operator family with double operands; the family fixes the
 * operation and the operand and result types, and TypedOperation supplies the arithmetic. None of
 * them checks its operands, so IEEE double rules decide the edge cases.
 */
using System;

namespace Analytics.Operators
{
    // The operators on reals; other types reach these operations through their own classes or C# operators.

    public sealed class RealAdd : GenericAddOperator<double, double, double>
    {
        protected override double TypedOperation(double operand1, double operand2)
        {
            return operand1 + operand2;
        }
    }

    public sealed class RealSubtract : GenericSubtractOperator<double, double, double>
    {
        protected override double TypedOperation(double operand1, double operand2)
        {
            return operand1 - operand2;
        }
    }

    public sealed class RealMultiply : GenericMultiplyOperator<double, double, double>
    {
        protected override double TypedOperation(double operand1, double operand2)
        {
            return operand1 * operand2;
        }
    }

    public sealed class RealDivide : GenericDivideOperator<double, double, double>
    {
        protected override double TypedOperation(double operand1, double operand2)
        {
            // Dividing by zero gives ±infinity, or NaN for 0/0, not an exception.
            return operand1 / operand2;
        }
    }

    public sealed class RealPower : GenericPowerOperator<double, double, double>
    {
        protected override double TypedOperation(double operand1, double operand2)
        {
            // A negative base with a fractional exponent gives NaN: (−8)^(1/3) is NaN.
            return Math.Pow(operand1, operand2);
        }
    }

    public sealed class RealMinus : GenericMinusOperator<double, double>
    {
        protected override double TypedOperation(double operand)
        {
            return -operand;
        }
    }

    public sealed class RealSquareRoot : GenericSquareRootOperator<double, double>
    {
        protected override double TypedOperation(double operand)
        {
            return Math.Sqrt(operand);
        }
    }

    /// <summary>
    /// Equal within a relative tolerance of 1e-10.
    /// </summary>
    public sealed class RealApproximately : GenericApproximatelyOperator<double, double>
    {
        protected override bool TypedOperation(double operand1, double operand2)
        {
            // The tolerance never drops below 1e-10, which also lets values near zero match: 1e-12
            // ≈ 0 is true. Large values are compared relative to their size: 1e10 and 1e10 + 1
            // differ by 1, which is within 1e-10·1e10 = 1. A NaN operand makes the comparison
            // false.
            return Math.Abs(operand1 - operand2) <= 1e-10 * Math.Max(1.0, Math.Max(Math.Abs(operand1), Math.Abs(operand2)));
        }
    }
}
