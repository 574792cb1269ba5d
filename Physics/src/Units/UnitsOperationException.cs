/*
 * Exception type passing its message and optional inner cause straight to base Exception.
 */
using System;

namespace Physics.Units
{
	public class UnitsOperationException : Exception
	{
		public UnitsOperationException(string message) : base(message)
		{
		}

		public UnitsOperationException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
