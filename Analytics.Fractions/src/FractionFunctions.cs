/*
 * Exposes Fraction values to the expression function set. The one-argument functions read the
 * numerator or denominator, convert to double, or take the fractional part, truncated integer part
 * or sign. Two functions named Fraction build a Fraction, one from two whole numbers and one from
 * a single real. Apart from those two builders, every function here returns a double, so their
 * results leave exact rational arithmetic.
 */
using System;

using Mathematics.Fractions;

using Analytics.Functions;

namespace Analytics.Fractions
{
    public sealed class FractionNumerator : GenericSimpleFunction<Fraction, double>
    {
        protected override double Func(Fraction x)
        {
            return x.Numerator;
        }

        protected override string GetName()
        {
            return "Numerator";
        }
    }

    public sealed class FractionDenominator : GenericSimpleFunction<Fraction, double>
    {
        protected override double Func(Fraction x)
        {
            return x.Denominator;
        }

        protected override string GetName()
        {
            return "Denominator";
        }
    }

    public sealed class FractionToDouble : GenericSimpleFunction<Fraction, double>
    {
        protected override double Func(Fraction x)
        {
            return x.ToDouble();
        }

        protected override string GetName()
        {
            return "Real";
        }
    }

    public sealed class FractionFraction : GenericSimpleFunction<Fraction, double>
    {
        protected override double Func(Fraction x)
        {
            // The fraction is first turned into a double, so 7/2 reaches
            // Mathematics.Functions.Fraction as 3.5.
            double result = Mathematics.Functions.Fraction(x.ToDouble());

            return result;
        }

        protected override string GetName()
        {
            return "frac";
        }
    }

    public sealed class FractionInteger : GenericSimpleFunction<Fraction, double>
    {
        protected override double Func(Fraction x)
        {
            // Truncate moves toward zero, so -7/2 is -3.5 and gives -3, not -4.
            return Math.Truncate(x.ToDouble());
        }

        protected override string GetName()
        {
            return "int";
        }
    }

    public sealed class FractionSignature : GenericSimpleFunction<Fraction, double>
    {
        protected override double Func(Fraction x)
        {
            // The sign comes from the numerator alone: 3/4 gives 1 and -3/4 gives -1. Math.Sign
            // returns an int, which is widened to double.
            return Math.Sign(x.Numerator);
        }

        protected override string GetName()
        {
            return "sgn";
        }
    }
    /// <summary>
    /// Both arguments must be whole numbers; they are rounded before the casts to long, as the
    /// check tolerates floating noise.
    /// </summary>
    public sealed class FractionConstructor : GenericBinaryFunction<double, double, Fraction>
    {
        protected override Fraction Func(double x, double y)
        {
            Utilities.CheckIntegerArgument(x, Name);
            Utilities.CheckIntegerArgument(y, Name);

            // Rounding instead of a plain cast keeps a noisy 2.9999999 from becoming 2.
            long num = (long) Math.Round(x);
            long den = (long) Math.Round(y);

            Fraction result = new Fraction(num, den);

            return result;
        }

        protected override string GetName()
        {
            return "Fraction";
        }
    }

    /// <summary>
    /// This reports the same name, Fraction, as FractionConstructor, but takes one real argument
    /// instead of two.
    /// </summary>
    public sealed class DoubleToFraction : GenericSimpleFunction<double, Fraction>
    {
        protected override Fraction Func(double x)
        {
            long num; 
            long den;

            // The helper returns the numerator and denominator through out parameters, and these
            // then build the Fraction.
            Mathematics.Functions.DoubleToFraction(x, out num, out den);

            Fraction result = new Fraction(num, den);

            return result;
        }

        protected override string GetName()
        {
            return "Fraction";
        }
    }
}
