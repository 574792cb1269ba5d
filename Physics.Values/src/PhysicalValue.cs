using System;
using System.Globalization;
using Physics.Units;

namespace Physics.Values
{
    /// <summary>
    /// Physical value consists of a value an unit
    /// </summary>
    public abstract class PhysicalValue
    {
        /// <summary>
        /// Unit of physical value
        /// </summary>
        protected Unit unit;

        /// <summary>
        /// Unit conversion function
        /// </summary>
        /// <param name="f">conversion function</param>
        protected abstract void DoConversion(Conversion f);

        /// <summary>
        /// Convert physical value to string without unit
        /// </summary>
        protected abstract string ValueToString(CultureInfo culture);

        /// <summary>
        /// Get copy of physical value
        /// </summary>
        public abstract PhysicalValue Copy();

        /// <summary>
        /// Set unit physical value
        /// if value has been assigned earlyer - convert value to new unit
        /// </summary>
        /// <param name="value">unit value</param>
        protected virtual void SetUnit(Unit value, bool check)
        {
            // A null unit means the value was never given one, so it is taken as is with no
            // conversion.
            if (this.unit != null)
            {
                // Same instance means nothing to convert; skipping also avoids building a
                // conversion for it.
                if (object.ReferenceEquals(unit, value))
                {
                    return;
                }

                Unit _from = unit;
                // The value is converted before the unit field changes, so a failing conversion
                // leaves both value and unit as they were.
                ConvertValue(_from, value, check);
                unit = value;
            }
            else
            {
                unit = value;
            }
        }

        /// <summary>
        /// Convert physical value to other unit and compute new conversion functions
        /// </summary>
        /// <param name="_from">source unit</param>
        /// <param name="_to">target unit</param>
        /// <param name="check">use macros operators during unit conversion</param>
        protected virtual void ConvertValue(Unit _from, Unit _to, bool check)
        {
            // The check flag is passed on unchanged; the Unit setter always passes true.
            Conversion converter = Unit.MakeConversion(_from, _to, check);
            DoConversion(converter);
        }

        /// <summary>
        /// Convert physical value unit to string using culture setting
        /// </summary>
        protected virtual string UnitToString(CultureInfo culture)
        {
            if (this.unit != null)
            {
                string str = null;
                try
                {
                    // unit converter
                    if (UnitConverter != null)
                    {
                        str = UnitConverter.ConvertToString(this.unit);
                    }
                    else
                    {
                        // else use default unit converter
                        str = this.unit.ToString();
                    }
                }
                catch (Exception ex)
                {
                    // Any converter failure is rewrapped with only its message, so the original
                    // exception type and stack are not kept.
                    throw new ValueConversionException(Messages.UnitConversionError + ": " + ex.Message);
                }

                return str;
            }

            // A value without a unit formats as its number alone, since ToString skips the
            // separator for a null or empty unit string.
            return null;
        }

        /// <summary>
        /// Convert string to Unit using unit converetr
        /// </summary>
        /// <param name="str">string to be converted</param>
        /// <returns>unit</returns>
        protected static Unit StrToUnit(string str)
        {
            if (UnitConverter == null)
            {
                // Parsing a unit needs the shared converter; setting the static field to null
                // makes every parse fail here.
                throw new UnitConversionException(Messages.UnitConversionError + ": no converter available");
            }

            Unit unit = UnitConverter.ConvertString(str);
            return unit;
        }

        /// <summary>
        /// Conversion unit converter to use during unit to string and string to unit conversion
        /// </summary>
        public static UnitConverter UnitConverter = new UnitConverter();

        /// <summary>
        /// Unit of physical value
        /// </summary>
        public virtual Unit Unit
        {
            get
            {
                return this.unit;
            }
            set
            {
                SetUnit(value, true);
            }
        }

        /// <summary>
        /// Create physical value using unit
        /// </summary>
        public PhysicalValue(Unit aUnit)
        {
            this.unit = aUnit;
        }

        /// <summary>
        /// Convert object to string (Value + Unit)
        /// </summary>
        public string ToString(CultureInfo culture)
        {
            string unitstring;

            // A dimensionless unit with an empty symbol prints no unit and no separator, so 3 in
            // such a unit formats as "3".
            if ((unit != null) && (unit.Dimension == Dimension.Dimensionless) && (unit.Symbol == string.Empty))
            {
                // if dimensionless and has empty symbol
                unitstring = string.Empty;
            }
            else
            {
                unitstring = UnitToString(culture);
            }

            string str = string.Empty;
            if (!string.IsNullOrEmpty(unitstring))
            {
                // The separator is added only when there is unit text, so a value never ends with
                // a bare separator.
                str = Symbols.UnitSeparationSign + unitstring;
            }

            return this.ValueToString(culture) + str;
        }

        /// <summary>
        /// Convert object to string (Value + Unit) using current culture
        /// </summary>
        public override string ToString()
        {
            return this.ToString(CultureInfo.CurrentCulture);
        }


        /// <summary>
        /// Create BinaryOperationValues for binary operations
        /// </summary>
        protected static BinaryOperationValues<T1, T2> MakeBinaryOperationValues<T1, T2>(T1 x, T2 y, BinaryOperationData a) where T1 : PhysicalValue where T2 : PhysicalValue
        {
            var operandvalues = new BinaryOperationValues<T1, T2>();

            // set result unit
            operandvalues.unit = a.Result;

            // Operands are copied so the conversions below never change the caller's values.
            operandvalues.v1 = (T1)x.Copy();
            operandvalues.v2 = (T2)y.Copy();

            // Each copy is converted by its own function into the result unit; a null function
            // leaves that copy unchanged in ScalarValue.
            operandvalues.v1.DoConversion(a.F1);
            operandvalues.v2.DoConversion(a.F2);

            return operandvalues;
        }


        /// <summary>
        /// Create BinaryOperationValues for additive operations
        /// </summary>
        public static BinaryOperationValues<T1, T2> MakeAdditiveValues<T1, T2>(T1 x, T2 y) where T1 : PhysicalValue where T2 : PhysicalValue
        {
            BinaryOperationData a = Unit.MakeAdditiveConversion(x.Unit, y.Unit);
            return MakeBinaryOperationValues(x, y, a);
        }

        /// <summary>
        /// Create BinaryOperationValues for mumtiplicative operations
        /// </summary>
        public static BinaryOperationValues<T1, T2> MakeMultipliedValues<T1, T2>(T1 x, T2 y) where T1 : PhysicalValue where T2 : PhysicalValue
        {
            BinaryOperationData a = Unit.MakeMultiplyConversion(x.Unit, y.Unit);
            return MakeBinaryOperationValues(x, y, a);
        }

        /// <summary>
        /// Create BinaryOperationValues for division operations
        /// </summary>
        public static BinaryOperationValues<T1, T2> MakeDividedValues<T1, T2>(T1 x, T2 y) where T1 : PhysicalValue where T2 : PhysicalValue
        {
            BinaryOperationData a = Unit.MakeDivideConversion(x.Unit, y.Unit);
            return MakeBinaryOperationValues(x, y, a);
        }
    }
}
