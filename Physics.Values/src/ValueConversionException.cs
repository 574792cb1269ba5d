using System;

namespace Physics.Values
{
    /// <summary>
    /// Exception during operations with Units or wrong Unit conversion
    /// </summary>
    public class ValueConversionException : Exception
    {
        /// <summary>
        /// Thrown for failed unit conversion or value parsing; the message carries the cause.
        /// </summary>
        public ValueConversionException(string message) : base(message)
        { }

        public ValueConversionException(string message, Exception innerException) : base(message, innerException)
        { }
    }
}
