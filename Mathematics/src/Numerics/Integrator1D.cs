using System;

namespace Mathematics.Numerics
{
	/// <summary>
	/// Integrator 1D is an abstract class for quadratures simulating the one-dimensional integral.
	/// </summary>
	public abstract class Integrator1D
	{
		/// <summary>
		/// Calculates the integral value.
		/// </summary>
		/// <param name="f">Function to integrate.</param>
		/// <param name="x1">Left bound of the integration interval.</param>
		/// <param name="x2">Right bound of the integration interval.</param>
		/// <param name="n">Approximation parameter 
		/// (for rectangular quadrature it is the number of intervals to divide the integration interval to;
		/// for Simpson quadrature it is the number of intervals to divide the integration interval to;
		/// for Gauss quadratures it is the number of nodes to integrate in).</param>
		/// <returns>The value of the integral.</returns>
		public abstract double Integral(Function1D f, double x1, double x2, int n);

		#region Utilities
		/// <summary>
		/// Evaluates the function at given points.
		/// </summary>
		/// <param name="f">Function to evaluate.</param>
		/// <param name="nodes">Array of points to evaluate function at.</param>
		/// <returns>Array of function values at the computational nodes.</returns>
		public static double[] Evaluate(Function1D f, double[] nodes)
		{
			// Calls the function once for each node, in node order, so fvalues[i] matches
			// nodes[i].
			int n=nodes.Length;
			double[] fvalues=new double[n];
			for(int i=0;i<n;i++)
			{
				// Whatever the delegate throws passes straight to the caller.
				fvalues[i]=f(nodes[i]);
			}
			return fvalues;
		}
		#endregion
	}
}
