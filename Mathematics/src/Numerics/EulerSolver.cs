using Mathematics.LA;

namespace Mathematics.Numerics
{
	/// <summary>
	/// Euler solver uses the classical Euler method to solve the ODE system. It is very fast and simple in implementation,
	/// but not too accurate.
	/// </summary>
	public class EulerSolver : FixedStepSolver
	{			
		#region Direct ODE Solver Members

		/// <summary>
		/// Performs one algorithm step (point yi evaluates on point yi1=y(ti+dt)).
		/// </summary>
		/// <param name="system">The system of ODE.</param>
		/// <param name="yi">Current solution point.</param>
		/// <param name="ti">Current solution scale.</param>
		/// <param name="dt">Differentiation step.</param>
		/// <returns>New point y(ti+dt).</returns>
		public override double[] Step(ODESystem system, double[] yi, double ti, ref double dt)
		{		
			int n=system.Dimension;
			double[] yi1=new double[n];
			// The derivative is taken only at the start of the interval, which makes this explicit
			// Euler, first order.
			double[] val=system.Evaluate(ti,yi);	// value of the right part of the ODE system
			for(int i=0;i<n;i++)
			{
				// For example, y=1, dy/dt=2 and dt=0.1 give 1.2.
				yi1[i]=yi[i]+dt*val[i];
			}

			return yi1;
		}
		#endregion
	}
}
