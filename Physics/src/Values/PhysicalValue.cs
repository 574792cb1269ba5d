using System.Globalization;
using Physics.Units;

namespace Physics.Values
{
    /// <summary>Defines a class for storing and manipulating physical values.</summary>
    /// <remarks>
    /// <para>
    /// Use the class <see cref="Physics.Values.PhysicalValue"/>to store and manipulate physical values, such as
    /// “20 meter”, “50% humidity”, 5 BTU/lbm, or others.
    /// </para></remarks>
    public abstract class PhysicalValue
    {
        #region Fields

        /// <summary>The backing field for <see cref="Unit"/>.</summary>
        protected Unit fUnit;
        /// <summary>Defines a <see cref="Physics.Units.UnitConverter"/> for serializing and deserializing units.</summary>
        public static UnitConverter UnitConverter;

        #endregion
        #region Static methods

        /// <summary>Initializes the static fields of the class <see cref="Physics.Values.PhysicalValue"/>.</summary>
        static PhysicalValue()
        {
            // A converter is created once when the type is first used. It is a public static
            // field, so code elsewhere can replace it or set it to null, and the methods below
            // handle the null case.
            PhysicalValue.UnitConverter = new UnitConverter();
        }
        #endregion
        #region Instance methods

        /// <summary>Converts the value from one unit to another.</summary>
        /// <param name="_from">The unit to convert from.</param>
        /// <param name="_to">The unit to convert to.</param>
        protected abstract void ConvertValue(Unit _from, Unit _to);

        /// <summary>
        /// Converts the value of the current instance to the equivalent string representation by using the specified culture-specific format information.
        /// </summary>
        /// <param name="culture">An object that supplies culture-specific formatting information.</param>
        /// <returns>A string that contains the value of the current instance converted to a string.</returns>
        protected abstract string ValueToString(CultureInfo culture);

        #endregion
        #region Instance properties

        /// <summary>Gets or sets the units of the current <see cref="Physics.Values.PhysicalValue"/>.</summary>
        /// <value>The units that define the current instance.</value>
        /// <seealso cref="Physics.Values.PhysicalValue.SetUnit"/>
        public virtual Unit Unit
        {
            get
            {
                return this.fUnit;
            }
            set
            {
                // Setting the property goes through the virtual SetUnit method, so subclasses can
                // change how assignment and conversion behave.
                this.SetUnit(value);
            }
        }

        #endregion
        #region Instance constructors

        /// <summary>Initializes a new instance of the <see cref="Physics.Values.PhysicalValue"/> class.</summary>
        /// <param name="aUnit">The unit that defines the current instance.</param>
        public PhysicalValue(Unit aUnit)
        {
            // The unit is stored directly here, with no conversion, because there is no earlier
            // unit to convert from.
            this.fUnit = aUnit;
        }
        #endregion
        #region Instance methods

        /// <summary>Converts the value of the current instance to the equivalent string representation by using the specified culture-specific format information.</summary>
        /// <param name="culture">An object that supplies culture-specific formatting information.</param>
        public string ToString(CultureInfo culture)
        {
            string _unit;
            // Dimensionless values print without a unit; a null unit goes to UnitToString, which
            // gives no unit text for it.
            if ((this.fUnit != null) && (this.fUnit.Dimension == Dimension.Dimensionless))
                _unit = string.Empty;
            else
                _unit = this.UnitToString(culture);

            string _separation = string.Empty;
            // The separation sign is added only when the unit text is non-empty. For example, a
            // value "20" with unit "m" prints as "20", then the separation sign, then "m", while
            // an empty unit prints as just "20".
            if (!string.IsNullOrEmpty(_unit))
                _separation = string.Concat(Symbols.UnitSeparationSign, _unit);

            // The number always comes first and the unit suffix after it.
            return this.ValueToString(culture) + _separation;
        }

        /// <summary>Converts the value of the current instance to its equivalent string representation.</summary>
        public override string ToString()
        {
            return this.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>Converts the units of the current instance to the equivalent string representation by using the specified culture-specific format information.</summary>
        /// <param name="culture">An object that supplies culture-specific formatting information.</param>
        /// <seealso name="PhysicalValue.UnitConverter"/>
        protected virtual string UnitToString(CultureInfo culture)
        {
            // A null unit yields null here, and ToString then treats it as no unit.
            if (this.fUnit != null)
            {
                string _message = null;
                string _result = null;

                // When no converter is set, the method falls back to the unit's own ToString, so
                // no error message can arise on that path.
                if (UnitConverter != null)
                {
                    _result = UnitConverter.ConvertToString(this.fUnit, out _message);
                }
                else
                {
                    _result = this.fUnit.ToString();
                }

                // A message from the converter turns into an exception even when a result string
                // was also returned.
                if (!string.IsNullOrEmpty(_message))
                    throw new ValueConversionException(Messages.UnitConversionError + ": " + _message);

                return _result;
            }
            return null;
        }

        /// <summary>Converts the specified string to a unit that is equivalent to it.</summary>
        /// <param name="str">A string that contains the unit to convert.</param>
        /// <param name="error">If an error occurs during conversion, this parameter will contain the error message, otherwise it will be <c>null</c>.</param>
        /// <returns>
        /// A <see cref="Physics.Units.Unit"/> instance that is equivalent to the unit string specified by the <paramref name="str"/> parameter,
        /// or <c>null</c> if no <see cref="Physics.Values.PhysicalValue.UnitConverter"/> is available.
        /// </returns>
        /// <seealso cref="Physics.Values.PhysicalValue.UnitConverter"/>
        protected static Unit StrToUnit(string str, out string error)
        {
            Unit _result = null;
            error = null;

            // Without a converter, the method returns null and reports the failure through the
            // error parameter instead of throwing.
            if (UnitConverter == null)
                error = Messages.UnitConversionError + ": no converter available";
            else
                return UnitConverter.ConvertString(str, out error);

            return _result;
        }

        /// <summary>Tries to set the units of the current <see cref="Physics.Values.PhysicalValue"/>.</summary>
        /// <param name="value">The units to set.</param>
        protected virtual void SetUnit(Unit value)
        {
            // When there is no current unit, the new unit is simply stored, because there is
            // nothing to convert from.
            if (this.fUnit != null)
            {
                // A unit that is not convertible with the current one is ignored without any
                // error, so the old unit and value stay in place.
                if (Unit.Convertible(this.fUnit, value))
                {
                    Unit _from = this.fUnit;
                    // The old unit is saved before fUnit is overwritten, so ConvertValue receives
                    // both the old and the new unit, and fUnit already holds the new unit while
                    // ConvertValue runs.
                    this.fUnit = value;
                    this.ConvertValue(_from, value);
                }
            }
            else
                this.fUnit = value;
        }

        #endregion
    }
}
