/*
 * Binds Fraction operands to the expression operators. These cover power for all three Fraction
 * and double pairings, tilde conversion to double, apostrophe through Fraction.Reverse, square
 * root, and approximate equality with a double in either order. Apart from the apostrophe, which
 * returns a Fraction, each operator converts its Fraction operands to double first, so the results
 * are floating-point.
 */
using Mathematics;
using Mathematics.Fractions;

using Analytics.Operators;

namespace Analytics.Fractions
{
    // Fraction ^ Fraction
    public sealed class FractionPower : GenericPowerOperator<Fraction, Fraction, double>
    {
        protected override double TypedOperation(Fraction operand1, Fraction operand2)
        {
            // A negative base with a non-integral exponent, such as -1/8 raised to 1/3, gives NaN
            // from Math.Pow, not -0.5.
            return (System.Math.Pow(operand1.ToDouble(), operand2.ToDouble()));
        }
    }

    // Fraction ^ double
    public sealed class FractionDoublePower : GenericPowerOperator<Fraction, double, double>
    {
        protected override double TypedOperation(Fraction operand1, double operand2)
        {
            return (System.Math.Pow(operand1.ToDouble(), operand2));
        }
    }

    // double ^ Fraction
    public sealed class DoubleFractionPower : GenericPowerOperator<double, Fraction, double>
    {
        protected override double TypedOperation(double operand1, Fraction operand2)
        {
            return (System.Math.Pow(operand1, operand2.ToDouble()));
        }
    }

    // ~Fraction   Fraction to double| Left
    public sealed class FractionTilde : GenericTildeOperator<Fraction, double>
    {
        protected override double TypedOperation(Fraction operand)
        {
            // The tilde is a pure conversion, so 3/4 yields 0.75.
            return operand.ToDouble();
        }
    }

    // Fraction'   Reverse Fraction | Right
    public sealed class FractionApostrophe : GenericApostropheOperator<Fraction, Fraction>
    {
        protected override Fraction TypedOperation(Fraction operand)
        {
            // This is the only operator here that returns a Fraction, so its result can feed other
            // Fraction operators directly.
            return operand.Reverse();
        }
    }

    // !Fraction  SquareRoot of Fraction
    public sealed class FractionSquareRoot : GenericSquareRootOperator<Fraction, double>
    {
        protected override double TypedOperation(Fraction operand)
        {
            // A negative fraction gives NaN from Math.Sqrt rather than throwing.
            return System.Math.Sqrt(operand.ToDouble());
        }
    }

    // Fraction = double Approximately Equals of Fraction and double
    public sealed class FractionDoubleApproximately : GenericApproximatelyOperator<Fraction, double>
    {
        protected override bool TypedOperation(Fraction operand1, double operand2)
        {
            // The arguments are swapped so RealEqual always gets the double first, matching
            // DoubleFractionApproximately. Any tolerance comes from RealEqual itself.
            return Mathematics.Functions.RealEqual(operand2, operand1.ToDouble());
        }
    }

    // double = Fraction Approximately Equals of double and Fraction
    public sealed class DoubleFractionApproximately : GenericApproximatelyOperator<double, Fraction>
    {
        protected override bool TypedOperation(double operand1, Fraction operand2)
        {
            return Mathematics.Functions.RealEqual(operand1, operand2.ToDouble());
        }
    }
}
