/*
 * Plain Exception subclass holding only a message and, via the second constructor, a cause.
 */
using System;

namespace Physics.Units
{
	public class UnitsUnconvertibleException : Exception
	{
		public UnitsUnconvertibleException(string message) : base(message)
		{
		}

		public UnitsUnconvertibleException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
