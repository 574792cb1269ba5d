using Mathematics.LA;

namespace Mathematics.Numerics
{
	/// <summary>
	/// Direct ODE solver is the most direct and simple algorithm of ODE IVP solving using the algebraic methods.
	/// </summary>
	public abstract class DirectODESolver : ODESolver
	{
		/// <summary>
		/// Performs one algorithm step (point yi evaluates on point yi1=y(ti+dt)).
		/// </summary>
		/// <param name="system">The system of ODE.</param>
		/// <param name="yi">Current solution point.</param>
		/// <param name="ti">Current solution scale.</param>
		/// <param name="dt">Differentiation step.</param>
		/// <returns>New point y(ti+dt).</returns>
		public abstract double[] Step(ODESystem system, double[] yi, double ti, ref double dt);
		
	}
}
