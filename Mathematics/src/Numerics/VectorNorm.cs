using System;


namespace Mathematics.Numerics
{
	/// <summary>
	/// Vector norm is a function used to determine vector size, distance, and error value.
	/// </summary>
	public abstract class VectorNorm
	{
		/// <summary>
		/// Calculates the norm of the given vector.
		/// </summary>
		/// <param name="v">Vector whose norm is calculated.</param>
		/// <returns>Vector norm.</returns>
		public abstract double Calculate(double[] v);
	}

	/// <summary>
	/// Max norm of the vector is the element of the vector having maximum absolute value.
	/// </summary>
	public sealed class MaxNorm : VectorNorm
	{
		/// <summary>
		/// Calculates the max norm of the given vector.
		/// </summary>
		/// <param name="v">Vector whose max norm is calculated.</param>
		/// <returns>Vector max norm.</returns>
		public override double Calculate(double[] v)
		{
			// Stays 0 for a null or empty vector, so both give a norm of zero.
			double norm=0;			// max norm

			if(v!=null)
			{
				int n=v.Length;
				for(int i=0;i<n;i++)
				{
					// Taking the absolute value lets a large negative element set the norm, e.g.
					// {1,-5,3} gives 5.
					double val=Math.Abs(v[i]);
					if(val>norm) norm=val;
				}
			}

			return norm;
		}
	}

	/// <summary>
	/// Euclidian norm of the vector is the square root of the sum of the squared coordinates of this vector.
	/// </summary>
	public sealed class EuclidianNorm : VectorNorm
	{
		/// <summary>
		/// Calculates the Euclidian norm of the given vector.
		/// </summary>
		/// <param name="v">Vector whose Euclidian norm is calculated.</param>
		/// <returns>Vector Euclidian norm.</returns>
		public override double Calculate(double[] v)
		{
			double norm=0;			// euclidian norm

			// A null vector is treated like an empty one and returns 0 with no exception.
			if(v!=null)
			{
				int n=v.Length;
				for(int i=0;i<n;i++) 
				{
					double val=v[i];
					norm+=val*val;
				}
				// The root is taken once after the full sum, e.g. {3,4} sums to 25 and gives 5.
				norm=Math.Sqrt(norm);
			}

			return norm;
		}
	}
}
