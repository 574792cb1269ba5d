/*
 * Converts a ScalarValue to display text for WPF bindings and parses text back into one. The
 * outgoing text is passed through Formatter.ToScripted, and incoming text is accepted both as
 * typed and after Formatter.FromScripted.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Physics.Formatting;
using Physics.Units;
using Physics.Values;

namespace Components.WPF.Physics
{
    [ValueConversion(typeof(ScalarValue), typeof(string))]
    public class ScalarValueConverter : IValueConverter
    {
        public object Convert(
            object value,
            Type targetType,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            // A null or non-ScalarValue input fails this test and throws instead of returning a
            // fallback value.
            if (value is ScalarValue)
            {
                ScalarValue scalar = (ScalarValue)value;
                string result = scalar.ToString();
                result = Formatter.ToScripted(result);
                return result;
            }
            else
                throw new ArgumentException("Argument not Scalar Value.");
        }
        public object ConvertBack(
            object value,
            Type targetType,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            // A non-string value makes this cast throw.
            string str = (string)value;
            ScalarValue result;
            string errorMessage;
            // Plain text is tried first, so the scripted conversion runs only when the raw parse
            // fails.
            if (ScalarValue.TryParse(str, out result, out errorMessage))
                return result;
            str = Formatter.FromScripted(str);
            // The exception message shows the converted text, and neither errorMessage is
            // included.
            if (ScalarValue.TryParse(str, out result, out errorMessage))
                return result;
            else
                throw new FormatException(String.Format("String '{0}' has incorrect format.", str));
        }
    }
}
