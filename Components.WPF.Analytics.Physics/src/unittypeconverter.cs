/*
 * Supplies the string form of a Unit for type-descriptor consumers. Conversions to string are
 * handled here, and all other target types go to the base TypeConverter. The text comes from the
 * shared PhysicalValue.UnitConverter when one is set and from Unit.ToString otherwise. Either way
 * it is then passed through Formatter.ToScripted.
 */
namespace Components.WPF.Analytics
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using global::Physics.Formatting;
    using global::Physics.Units;
    using global::Physics.Values;

    /// <summary>
    /// Unit converter for property grid.
    /// </summary>
    public class UnitTypeConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                // Retrieves the unit.
                Unit unit = (Unit)value;

                // Converts using the unit converter.
                string str = string.Empty;
                // A null unit yields an empty string.
                if (unit != null)
                {
                    if (PhysicalValue.UnitConverter != null)
                    {
                        string error;
                        // The error output is not inspected, so whatever string the converter
                        // returns is shown even when it also reports an error.
                        str = PhysicalValue.UnitConverter.ConvertToString(unit, out error);
                    }
                    else
                    {
                        str = unit.ToString();
                    }

                    str = Formatter.ToScripted(str);
                }

                return str;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
