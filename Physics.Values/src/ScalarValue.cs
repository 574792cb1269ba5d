using System;
using System.Globalization;
using Physics.Units;

namespace Physics.Values
{
    /// <summary>
    /// Physical value consist value as a real number a unit
    /// </summary>
    public sealed partial class ScalarValue : PhysicalValue
    {
        private double value;

        protected override void DoConversion(Conversion f)
        {
            // A null conversion means the value is already in the target unit.
            if (f == null) return;
            this.value = f(this.value);
        }

        protected override string ValueToString(CultureInfo culture)
        {
            return value.ToString(culture);
        }

        /// <summary>
        /// Create physical value using Unit and value number
        /// </summary>
        public ScalarValue(Unit aUnit, double aValue) : base(aUnit)
        {
            value = aValue;
        }

        public override PhysicalValue Copy()
        {
            return new ScalarValue(unit, value);
        }

        /// <summary>
        /// Value
        /// </summary>
        public double Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }

        /// <summary>
        /// Try to convert string of form Number+' '+Unit
        /// </summary>
        /// <param name="str">string to parse</param>
        /// <param name="culture"> culture for numeric conversions</param>
        /// <returns>ScalarValue</returns>
        /// <exception cref="ValueConversionException" />
        public static ScalarValue Parse(string str, CultureInfo culture)
        {
            string error = null;
            ScalarValue svalue = null;

            // parse empty string
            if (string.IsNullOrEmpty(str))
            {
                error = Messages.ValueParsingError + ": empty string";
                // exception
                throw new ValueConversionException(error);
            }

            string numbers = string.Empty;
            string symbol = string.Empty;

            // divide string at the first space into number part and symbol part
            int i = str.IndexOf(' ');

            // Without a space the symbol stays empty, so the empty string is handed to the unit
            // converter.
            if (i < 0)
            {
                // the whole string is number
                numbers = str;
            }
            else
            {
                numbers = str.Substring(0, i);
                // Everything after the first space is the symbol, so "5 kg m" gives the symbol "kg
                // m".
                symbol = str.Substring(i + 1, str.Length - i - 1);
            }

            try
            {
                // convert first part be value double number
                double value = double.Parse(numbers, culture);
                                
                // convert second part with symbol to unit
                Unit unit = StrToUnit(symbol);
                
                // A null unit from the converter makes Parse return null rather than throw.
                if (unit != null)
                {
                    svalue = new ScalarValue(unit, value);
                    return svalue;
                }
            }
            catch (Exception ex)
            {
                // Number and unit errors alike become ValueConversionException holding only the
                // inner message.
                error = ex.Message;

                // exception
                throw new ValueConversionException(error);
            }

            return null;
        }

        /// <summary>
        /// Try to convert string of form Number+' '+Symbol
        /// Generate exception in case of wrong conversion using string of form Number+' '+Symbol
        /// </summary>
        /// <param name="str">string to parse</param>
        /// <returns>ScalarValue</returns>
        public static ScalarValue Parse(string str)
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            return Parse(str, culture);
        }

        /// <summary>
        /// Sum of 2 values
        /// </summary>
        public static ScalarValue operator +(ScalarValue x, ScalarValue y)
        {
            BinaryOperationValues<ScalarValue, ScalarValue> v = MakeAdditiveValues(x, y);

            ScalarValue r = new ScalarValue(v.unit, v.v1.Value + v.v2.Value);
            return r;
        }

        /// <summary>
        /// Difference of 2 values
        /// </summary>
        public static ScalarValue operator -(ScalarValue x, ScalarValue y)
        {
            BinaryOperationValues<ScalarValue, ScalarValue> v = MakeAdditiveValues(x, y);

            ScalarValue r = new ScalarValue(v.unit, v.v1.Value - v.v2.Value);
            return r;
        }

        /// <summary>
        /// Negative value
        /// </summary>
        public static ScalarValue operator -(ScalarValue x)
        {
            ScalarValue r = new ScalarValue(x.Unit, -x.Value);
            return r;
        }

        /// <summary>
        /// Mulitplication of 2 values
        /// </summary>
        public static ScalarValue operator *(ScalarValue x, ScalarValue y)
        {
            BinaryOperationValues<ScalarValue, ScalarValue> v = MakeMultipliedValues(x, y);

            ScalarValue r = new ScalarValue(v.unit, v.v1.Value * v.v2.Value);
            return r;
        }

        /// <summary>
        /// Multiplication of value to double without unit conversion
        /// </summary>
        public static ScalarValue operator *(ScalarValue x, double y)
        {
            // The unit is kept as is; only the number is scaled, so 2 m times 3 gives 6 m.
            ScalarValue res = new ScalarValue(x.Unit, x.Value * y);
            return res;
        }

        /// <summary>
        /// Multiplication of value to double without unit conversion
        /// </summary>
        public static ScalarValue operator *(double x, ScalarValue y)
        {
            ScalarValue res = new ScalarValue(y.Unit, x * y.Value);
            return res;
        }

        /// <summary>
        /// Multiplication of value to unit
        /// </summary>
        public static ScalarValue operator *(ScalarValue x, Unit y)
        {
            // make ScalarValue from Unit
            ScalarValue v = new ScalarValue(y, 1.0);
            // The unit is wrapped as a value of 1 so the normal value product handles the unit
            // arithmetic.
            ScalarValue res = x * v;
            return res;
        }

        /// <summary>
        /// Multiplication of unit to value
        /// </summary>
        public static ScalarValue operator *(Unit x, ScalarValue y)
        {
            ScalarValue v = new ScalarValue(x, 1.0);
            ScalarValue res = v * y;
            return res;
        }

        /// <summary>
        /// Divison of 2 values
        /// </summary>

        public static ScalarValue operator /(ScalarValue x, ScalarValue y)
        {
            BinaryOperationValues<ScalarValue, ScalarValue> v = MakeDividedValues(x, y);

            ScalarValue r = new ScalarValue(v.unit, v.v1.Value / v.v2.Value);
            return r;
        }

        /// <summary>
        /// Division of value to double without unit conversion
        /// </summary>
        public static ScalarValue operator /(ScalarValue x, double y)
        {
            // Dividing by zero gives an infinite value, not an exception, since double arithmetic
            // is used.
            ScalarValue v = x * (1.0 / y);
            return v;
        }

        /// <summary>
        /// Division of double to value without unit conversion
        /// </summary>
        public static ScalarValue operator /(double x, ScalarValue y)
        {
            // y is raised to the power -1 so its unit is inverted too: 2 divided by 4 s gives 0.5
            // in the inverse of s.
            ScalarValue r = x * (y ^ (-1));
            return r;
        }

        /// <summary>
        /// Division of value to unit
        /// </summary>
        public static ScalarValue operator /(ScalarValue x, Unit y)
        {
            ScalarValue v = new ScalarValue(y, 1.0);
            ScalarValue r = x / v;
            return r;
        }

        /// <summary>
        /// Division of unit to value
        /// </summary>
        public static ScalarValue operator /(Unit x, ScalarValue y)
        {
            ScalarValue v = new ScalarValue(x, 1.0);
            ScalarValue r = v / y;
            return r;
        }
        
        /// <summary>
        /// Power of value to exponent
        /// </summary>
        public static ScalarValue operator ^(ScalarValue x, int exponent)
        {
            Unit u = x.Unit ^ exponent;
            // Math.Pow on double: 2 m raised to 3 gives 8 with the unit raised to 3.
            ScalarValue res = new ScalarValue(u, Math.Pow(x.Value, exponent));
            return res;
        }

        /// <summary>
        /// Compare two ScalarValues
        /// </summary>
        public static bool operator ==(ScalarValue x, ScalarValue y)
        {
            if (Object.ReferenceEquals(x, null) && Object.ReferenceEquals(y, null))
            {
                return true;
            }

            if (Object.ReferenceEquals(x, null) || Object.ReferenceEquals(y, null))
            {
                return false;
            }

            bool res = false;
            try
            {
                // Values in units that cannot be converted into each other compare as not equal
                // instead of throwing.
                if (Unit.Convertible(x.Unit, y.Unit))
                {
                    // Both values are mapped by Direct before comparing, so equal quantities in
                    // different units compare equal.
                    double xvalue = x.Unit.Direct(x.Value);
                    double yvalue = y.Unit.Direct(y.Value);
                    // The operator needs exact equality, while Equals allows a difference up to
                    // 1e-10.
                    res = (xvalue == yvalue);
                }
            }
            catch (Exception)
            { }

            // Any exception during the comparison is swallowed and gives false.
            return res;
        }

        /// <summary>
        /// Compare two ScalarValues
        /// </summary>
        public static bool operator !=(ScalarValue x, ScalarValue y)
        {
            return !(x == y);
        }

        /// <summary>
        /// Compare physical value
        /// </summary>
        public override bool Equals(object obj)
        {
            ScalarValue scalar = obj as ScalarValue;

            if (Object.ReferenceEquals(scalar, null))
            {
                return false;
            }

            // should be in the same units 
            bool res = false;
            try
            {
                if (Unit.Convertible(scalar.Unit, this.Unit))
                {
                    double xvalue = scalar.Unit.Direct(scalar.Value);
                    double yvalue = this.Unit.Direct(this.Value);
                    // Equals allows an absolute difference up to 1e-10 after Direct, unlike the
                    // exact == operator.
                    res = Math.Abs((xvalue - yvalue)) <= 1e-10;
                }
            }
            catch (Exception)
            { }

            return res;
        }

        public override int GetHashCode()
        {
            // Equal values have convertible units, hence compatible dimensions.
            return Unit.Dimension.GetHashCode();
        }

        /// <summary>
        /// Compare two ScalarValues
        /// </summary>
        public static bool operator >(ScalarValue x, ScalarValue y)
        {
            bool res = false;

            // Units that cannot be converted give false for both greater and less, with no
            // exception.
            if (Unit.Convertible(x.Unit, y.Unit))
            {
                double xvalue = x.Unit.Direct(x.Value);
                double yvalue = y.Unit.Direct(y.Value);
                res = (xvalue > yvalue);
            }

            return res;
        }

        /// <summary>
        /// Compare two ScalarValues
        /// </summary>
        public static bool operator <(ScalarValue x, ScalarValue y)
        {
            bool res = false;

            if (Unit.Convertible(x.Unit, y.Unit))
            {
                double xvalue = x.Unit.Direct(x.Value);
                double yvalue = y.Unit.Direct(y.Value);
                res = (xvalue < yvalue);
            }

            return res;
        }

        /// <summary>
        /// Compare two ScalarValues
        /// </summary>
        public static bool operator >=(ScalarValue x, ScalarValue y)
        {
            // Uses the exact == operator, so a difference of 1e-12 counts as not equal here.
            return (x == y || x > y);
        }

        /// <summary>
        /// Compare two ScalarValues
        /// </summary>
        public static bool operator <=(ScalarValue x, ScalarValue y)
        {
            return (x == y || x < y);
        }
    }
}
