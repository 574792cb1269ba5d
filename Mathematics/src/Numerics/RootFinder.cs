namespace Mathematics.Numerics
{
	/// <summary>
	/// Root finder is an abstract class for any iteration method of root finding.
	/// </summary>
	public abstract class RootFinder
	{
		/// <summary>
		/// Gets whether the method requires the function's derivative to perform the iteration step or not.
		/// </summary>
		/// <returns>True if the method requires the function derivative, otherwise false.</returns>
		public abstract bool DerivativeRequired();

		/// <summary>
		/// Solves the nonlinear alqebraic equation.
		/// </summary>
		/// <param name="f">Function f(x) to solve the equation f(x)=0 with.</param>
		/// <param name="df">Derivative df(x) of the function (if required by the method). 
		/// Allowed to be null if the method does not required the derivative.</param>
		/// <param name="x1">Left bound of solution interval.</param>
		/// <param name="x2">Right bound of solution interval.</param>
		/// <param name="opt">Solver options (such as precision, count of iterations, etc.)</param>
		/// <param name="xr">Root (solution) of the nonlinear algebraic equation.</param>
		/// <returns>The information about the solver's work.</returns>
		public abstract SolutionResult Solve(Function1D f, Function1D df, double x1, double x2, SolverOptions opt, ref double xr);
	}
}
