using System;

namespace Mathematics.LA
{
	/// <summary> 
	/// Base class for vector and tensor exceptions.
	/// </summary>
	public class EVector : Exception
	{
		/// <summary> 
		/// Exception constructor with the specified message.
		/// </summary>
		/// <param name="message">Exception message.</param>
		public EVector(string message) : base(message)
		{
		}
		/// <summary> 
		/// Exception constructor with the specified message.
		/// </summary>
		/// <param name="message">Exception message.</param>
		/// <param name="innerException">Inner exception.</param>
		public EVector(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
	/// <summary> 
	/// Exception type for vector and tensor operations.
	/// </summary>
	public class EVectorDimensions : EVector
	{
		/// <summary> 
		/// Exception constructor with the specified message.
		 /// </summary>
		/// <param name="l1">Length of the first vector.</param>
		/// <param name="l2">Length of the second vector.</param>
		public EVectorDimensions(int l1, int l2) : base("Vectors have different dimensions. " + l1.ToString() + "<>" + l2.ToString())
		{
		}
	}
}
