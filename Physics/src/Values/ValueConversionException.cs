/*
 * Exception type in the values namespace with message and wrapped inner exception constructors.
 */
using System;

namespace Physics.Values
{
	public class ValueConversionException : Exception
	{
		public ValueConversionException(string message) : base(message)
		{
		}

		public ValueConversionException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
