/*
 * Supplies the string form of a ScalarValue for type-descriptor consumers such as a property grid.
 * Conversion to string is handled here by passing the scalar's ToString text through
 * Formatter.ToScripted. Any other target type falls back to the base TypeConverter, and conversion
 * from a string is left to the base class.
 */
namespace Components.WPF.Analytics
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using global::Physics.Formatting;
    using global::Physics.Values;

    /// <summary>
    /// Scalar converter for property grid.
    /// </summary>
    public class ScalarTypeConverter : TypeConverter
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
                // Retrieves the scalar.
                ScalarValue scalar = (ScalarValue)value;

                // Converts the scalar to its scripted string form.
                string str = string.Empty;
                // A null scalar yields an empty string instead of an exception.
                if (scalar != null)
                {
                    str = scalar.ToString();
                    str = Formatter.ToScripted(str);
                }

                return str;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
