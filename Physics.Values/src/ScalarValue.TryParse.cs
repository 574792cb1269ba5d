using System;
using System.Globalization;

namespace Physics.Values
{
    public sealed partial class ScalarValue
    {
        /// <summary>
        /// Tries to convert a string of form Number+' '+Unit; on failure returns false and the message in error.
        /// </summary>
        public static bool TryParse(string str, CultureInfo culture, out ScalarValue value, out string error)
        {
            value = null;
            error = null;
            try
            {
                value = Parse(str, culture);
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            return value != null;
        }

        /// <summary>
        /// Tries to convert a string of form Number+' '+Unit using the current culture.
        /// </summary>
        public static bool TryParse(string str, out ScalarValue value, out string error)
        {
            return TryParse(str, CultureInfo.CurrentCulture, out value, out error);
        }
    }
}
