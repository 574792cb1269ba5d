using System;

namespace Mathematics.Numerics
{
	/// <summary>
	/// Integrator 2D is an abstact class simulating the two-dimensional integral with different quadrature algorithms
	/// (direct or adaptive, with fixed or variable step).
	/// </summary>
	public abstract class Integrator2D
	{
		/// <summary>
		/// Evaluates the integral value.
		/// </summary>
		/// <param name="f">Function to integrate.</param>
		/// <param name="x1">Left bound of the integration interval by x.</param>
		/// <param name="x2">Right bound of the integration interval by x.</param>
		/// <param name="y1">Left bound of the integration interval by y.</param>
		/// <param name="y2">Right bound of the integration interval by y.</param>
		/// <param name="nx">Discretization step by x
		/// (for rectangular quadrature it is the number of intervals to divide the integration interval to by x;
		/// for Simpson quadrature it is the number of intervals to divide the integration interval to by x;
		/// for Gauss quadratures it is the number of nodes to integrate in).</param>
		/// <param name="ny">Discretization step by y
		/// (for rectangular quadrature it is the number of intervals to divide the integration interval to by y;
		/// for Simpson quadrature it is the number of intervals to divide the integration interval to by y;
		/// for Gauss quadratures it is the number of nodes to integrate in).</param>
		/// <returns>Approximate value of the integral int_x1^x2(int_y1^y2(f(x,y)*dy)*dx).</returns>
		public abstract double Integral(Function2D f, double x1, double x2, double y1, double y2, int nx, int ny);


		#region Utilities
		/// <summary>
		/// Evaluates the function at given points.
		/// </summary>
		/// <param name="f">Function to evaluate.</param>
		/// <param name="nodes">Array of points to evaluate function at.</param>
		/// <returns>Array of function values at the computational nodes.</returns>
		public static double[] Evaluate(Function2D f, double[][] nodes)
		{
			// Each node must hold at least two coordinates: index 0 is x and index 1 is y.
			int n=nodes.Length;
			double[] fvalues=new double[n];
			for(int i=0;i<n;i++)
			{
				// The result array is flat and in the same order as the nodes, which lets
				// Calculate match values to nodes by index.
				fvalues[i]=f(nodes[i][0],nodes[i][1]);
			}
			return fvalues;
		}
		#endregion
	}
}
