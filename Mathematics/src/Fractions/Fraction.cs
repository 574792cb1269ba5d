using System;
using System.Numerics;

namespace Mathematics.Fractions
{
    /// <summary>
    /// Basic fraction type. Can contain NegativeInfinity, Zero, PositiveInfinity and NaN values.
    /// </summary>
    public struct Fraction
    {
        /// <summary>
        /// For finite values the denominator is positive and the fraction is in lowest terms. The
        /// special values use denominator 0.
        /// </summary>
        private Int64 numerator;
        private Int64 denominator;
        /// <summary>
        /// Numerator property. Getter-only. In reduced presentation,
        /// it can have a sign of fraction, so Denominator is always positive. 
        /// </summary>
        public Int64 Numerator { get { return numerator; } }
        /// <summary>
        /// Denominator property. Getter-only. In reduced presentation,
        /// it's always positive. Sign is carried by the numerator. Also, it takes
        /// 0 value for infinite and NaN values. 
        /// </summary>
        public Int64 Denominator { get { return denominator; } }
        /// <summary>
        /// Predefined value of 0/1 fraction. 
        /// </summary>
        public static readonly Fraction Zero;
        /// <summary>
        /// Predefined value of 1/1 fraction.
        /// </summary>
        public static readonly Fraction Unit;
        /// <summary>
        /// Predefined value of 1/0 fraction, which stands for positive infinity value.
        /// </summary>
        public static readonly Fraction PositiveInfinity;
        /// <summary>
        /// NegativeInfinity is stored as -1/0 and NaN as 0/0.
        /// </summary>
        public static readonly Fraction NegativeInfinity;
        public static readonly Fraction NaN;

        /// <summary>
        /// Reduces the fraction to it's shorest presentation. Keeps the denominator positive, and carrying sign on the 
        /// numerator. Value isn't changed by the operation. 
        /// </summary>
        private void Reduce()
        {
            //using gcd(n,d)=gcd(|n|, d), where n and d are numerator and denominator respectively
            Int64 gcd = Functions.GCD(Math.Abs(numerator), denominator);
            // NaN (0/0) has no divisor to take out.
            if (gcd == 0)
                return;
            numerator /= gcd;
            denominator /= gcd;
        }

        static Fraction()
        {
            Zero = new Fraction(0);
            Unit = new Fraction(1);
            // Object initializers run after the constructor, so the zero-denominator check is
            // passed with denominator 1 and the field is set to 0 afterwards. This is the only way
            // these special values are built, since the main constructor rejects a zero
            // denominator.
            PositiveInfinity = new Fraction(1) { denominator = 0 };
            NegativeInfinity = new Fraction(-1) { denominator = 0 };
            NaN = new Fraction(0) { denominator = 0 };
        }

        /// <summary>
        /// The main Fraction constructor. Denominator should be positive.
        /// </summary>
        /// <param name="numerator">Fraction numerator.</param>
        /// <param name="denominator">Positive fraction denominator.</param>
        /// <exception cref="System.DivideByZeroException"></exception>
        public Fraction(Int64 numerator, Int64 denominator)
        {
            if (denominator == 0)
                throw new DivideByZeroException("Zero denominator not allowed");
            // The sign of the value goes onto the numerator. For -3/-6, the sign is +1, the fields
            // become 3/6, and Reduce leaves 1/2.
            int sign = Math.Sign(Math.Sign(numerator) * Math.Sign(denominator));
            this.numerator = sign * Math.Abs(numerator);
            this.denominator = Math.Abs(denominator);
            Reduce();
        }
        /// <summary>
        /// Creates a Fraction value from a simple integer.
        /// </summary>
        /// <param name="number">Integer number. May be of any sign or magnitude.</param>
        public Fraction(Int64 number) :
            this(number, 1)
        { }

        /// <summary>
        /// Converts a double value to Fraction. Handles NaN and Inf.
        /// </summary>
        /// <param name="x">A double value.</param>
        public Fraction(double x)
        {
            Functions.DoubleToFraction(x, out numerator, out denominator);
            Reduce();
        }

        /// <summary>
        /// Conversion to a double type. Don't use it in the code with implicit parameters
        /// until you're absolutely sure about what you do. 
        /// </summary>
        /// <returns></returns>
        public Double ToDouble()
        {
            // With a zero denominator, IEEE division gives ±Infinity for the infinities and NaN
            // for 0/0.
            return (Double)numerator / (Double)denominator;
        }

        /// <summary>
        /// Returns fraction with numerator and denominator swapped.
        /// </summary>
        /// <returns>Fraction numerator and denominator are swapped.</returns>
        public Fraction Reverse()
        {
            // The sign moves from the old numerator to the new one so the new denominator stays
            // positive; -2/3 becomes -3/2. Reversing a zero numerator gives a zero denominator, so
            // the constructor throws DivideByZeroException.
            int sign = Math.Sign(numerator); //must use sign, 'cause tryign to make it positive
            return new Fraction(denominator * sign, Math.Abs(numerator));
        }

        /// <summary>
        /// Returns fraction with opposite sign to the original fraction. 
        /// </summary>
        /// <returns></returns>
        public Fraction Negate()
        {
            if (denominator == 0)
                return new Fraction(-numerator) { denominator = 0 };
            return new Fraction(-numerator, denominator);
        }

        /// <summary>
        /// The strong fraction equality. I.e. to reduced fractions with equal numerator and denominator.
        /// </summary>
        /// <param name="that"></param>
        /// <returns></returns>
        public bool Equals(Fraction that)
        {
            // Field-wise comparison is exact only because every value is kept reduced with a
            // positive denominator. NaN (0/0) equals NaN here, unlike double NaN.
            return numerator == that.numerator && denominator == that.denominator;
        }
        /// <summary>
        /// Override of an Equals function for the object type. 
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Null or any non-Fraction object compares unequal.
            bool result = false;
            if (obj is Fraction)
                result = Equals((Fraction)obj);
            return result;
        }

        /// <summary>
        /// Override of a virtual GetHashCode function of an object type. 
        /// Uses double equality instead of fraction equality. 
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Equal fractions have equal fields and so the same double, which keeps hash codes
            // consistent with Equals.
            return this.ToDouble().GetHashCode();
        }

        /// <summary>
        /// Compares two Fraction objects, using shorted presentations.
        /// </summary>
        /// <param name="that"></param>
        /// <returns></returns>
        public int CompareTo(Fraction that)
        {
            if (Equals(that))
                return 0;
            // Cross-multiplying keeps the direction of the inequality only because both
            // denominators are positive. For 1/2 against 2/3, 1*3 = 3 is less than 2*2 = 4, giving
            // -1.
            if (numerator * that.denominator > that.numerator * denominator)
                return +1;
            return -1;
        }

        /// <summary>
        /// Converts a structure value to a conventional fractional string.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Zero prints as 0/1, NaN as 0/0.
            if (numerator == 0)
                return denominator == 0 ? "0/0" : "0/1";
            string sign;
            if (Math.Sign(numerator) < 0)
                sign = "-";
            else
                sign = "";
            // In reduced form this holds only for values of ±1.
            if (Math.Abs(this.numerator) == this.denominator)
                return sign + "1/1";
            return sign + Math.Abs(this.numerator).ToString() + "/" + this.denominator.ToString();
        }

        public static Fraction operator +(Fraction a, Fraction b)
        {
            // Cross-multiplied sum; the constructor then reduces the result. 1/2 + 1/3 gives 3 + 2
            // = 5 over 6, which is 5/6.
            Int64 numerator = a.numerator * b.denominator;
            numerator += b.numerator * a.denominator;
            Int64 denominator = a.denominator * b.denominator;
            return Make(numerator, denominator);
        }        
        /// <summary>
        /// Mixing with a double gives a double, so the result is no longer exact.
        /// </summary>
        public static double operator +(Fraction a, double b)
        {
            return a.ToDouble() + b;
        }
        public static double operator +(double a, Fraction b)
        {
            return a + b.ToDouble();
        }

        public static Fraction operator -(Fraction a, Fraction b)
        {
            Int64 numerator = a.numerator * b.denominator;
            numerator -= b.numerator * a.denominator;
            Int64 denominator = a.denominator * b.denominator;
            return Make(numerator, denominator);
        }
        public static double operator -(Fraction a, double b)
        {
            return a.ToDouble() - b;
        }
        public static double operator -(double a, Fraction b)
        {
            return a - b.ToDouble();
        }

        public static Fraction operator *(Fraction a, Fraction b)
        {
            // The constructor reduces the product, so 2/3 * 3/4 = 6/12 is stored as 1/2.
            return Make(a.numerator * b.numerator, a.denominator * b.denominator);
        }

        /// <summary>
        /// Result of an operation: a zero denominator (an infinite operand) gives ±Infinity or NaN.
        /// </summary>
        private static Fraction Make(Int64 numerator, Int64 denominator)
        {
            if (denominator == 0)
                return new Fraction((double)numerator / 0.0);
            return new Fraction(numerator, denominator);
        }
        public static double operator *(Fraction a, double b)
        {
            return a.ToDouble() * b;
        }
        public static double operator *(double a, Fraction b)
        {
            return a * b.ToDouble();
        }

        public static Fraction operator /(Fraction a, Fraction b)
        {
            // Division goes through the reciprocal, so dividing by a zero-valued fraction throws
            // DivideByZeroException from Reverse.
            return a * b.Reverse();
        }
        public static double operator /(Fraction a, double b)
        {
            return a.ToDouble() / b;
        }
        public static double operator /(double a, Fraction b)
        {
            return a / b.ToDouble();
        }

        public static Fraction operator -(Fraction a)
        {
            return a.Negate();
        }

        public static bool operator ==(Fraction a, Fraction b)
        {
            return a.Equals(b);
        }
        public static bool operator ==(Fraction a, double b)
        {
            // Comparison happens after conversion, so rounding applies. 1/3 == 1.0/3 holds because
            // both sides do the same double division.
            return a.ToDouble() == b;
        }
        public static bool operator ==(double a, Fraction b)
        {
            return a == b.ToDouble();
        }

        public static bool operator !=(Fraction a, Fraction b)
        {
            return !(a == b);
        }
        public static bool operator !=(Fraction a, double b)
        {
            return !(a.ToDouble() == b);
        }
        public static bool operator !=(double a, Fraction b)
        {
            return !(a == b.ToDouble());
        }

        public static bool operator >(Fraction a, Fraction b)
        {
            // Fraction-to-fraction ordering is exact through CompareTo, while the double overloads
            // compare converted values.
            return a.CompareTo(b) > 0;
        }
        public static bool operator >(Fraction a, double b)
        {
            return a.ToDouble() > b;
        }
        public static bool operator >(double a, Fraction b)
        {
            return a > b.ToDouble();
        }

        public static bool operator <(Fraction a, Fraction b)
        {
            return a.CompareTo(b) < 0;
        }
        public static bool operator <(Fraction a, double b)
        {
            return a.ToDouble() < b;
        }
        public static bool operator <(double a, Fraction b)
        {
            return a < b.ToDouble();
        }

        public static bool operator >=(Fraction a, Fraction b)
        {
            return a.CompareTo(b) >= 0;
        }
        public static bool operator >=(Fraction a, double b)
        {
            return a.ToDouble() >= b;
        }
        public static bool operator >=(double a, Fraction b)
        {
            return a >= b.ToDouble();
        }

        public static bool operator <=(Fraction a, Fraction b)
        {
            return a.CompareTo(b) <= 0;
        }
        public static bool operator <=(Fraction a, double b)
        {
            return a.ToDouble() <= b;
        }
        public static bool operator <=(double a, Fraction b)
        {
            return a <= b.ToDouble();
        }

        public static Complex operator +(Fraction a, Complex b)
        {
            // The fraction becomes a Complex with a zero imaginary part before the operation.
            return (Complex)a.ToDouble() + b;
        }
        public static Complex operator +(Complex a, Fraction b)
        {
            return a + (Complex)b.ToDouble();
        }

        public static Complex operator -(Fraction a, Complex b)
        {
            return (Complex)a.ToDouble() - b;
        }
        public static Complex operator -(Complex a, Fraction b)
        {
            return a - (Complex)b.ToDouble();
        }

        public static Complex operator *(Fraction a, Complex b)
        {
            return (Complex)a.ToDouble() * b;
        }
        public static Complex operator *(Complex a, Fraction b)
        {
            return a * (Complex)b.ToDouble();
        }

        public static Complex operator /(Fraction a, Complex b)
        {
            return (Complex)a.ToDouble() / b;
        }
        public static Complex operator /(Complex a, Fraction b)
        {
            return a / (Complex)b.ToDouble();
        }
    }
}
