using Mathematics.LA;

namespace Mathematics.Numerics
{
	/// <summary>
	/// ODE solver is a class of the ordinary differential equations systems solving algorithm.
	/// Concrete implementation should realize the particular IVP method.
	/// </summary>
	/// <remarks>
	/// Initial data y(t1)=y0, and the right-hand side function gives the analytical expression of the vector dy/dt: f(t,y)=dy/dt.
	/// </remarks>
	public abstract class ODESolver
	{
		/// <summary>
		/// Solves the IVP problem of the ODE system.
		/// </summary>
		/// <param name="system">The system of ODE to be solved.</param>
		/// <param name="y0">Initial vector of the ODE system y(t0).</param>
		/// <param name="t1">Right endpoint of the differentiation interval; left one is 0.</param>
		/// <param name="N">Number of differentiation intervals.</param>
		/// <param name="t">Solution scale.</param>
		/// <returns>Vector y=y(t).</returns>
		public abstract double[][] Solve(ODESystem system, double[] y0, double t1, int N, ref double[] t);
	}
}
