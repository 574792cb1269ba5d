/*
 * Exception type carrying a message, optionally wrapping the underlying exception that caused it.
 */
using System;

namespace Physics.Units
{
	public class UnitNotZeroBasedException : Exception
	{
		public UnitNotZeroBasedException(string message) : base(message)
		{
		}

		public UnitNotZeroBasedException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
