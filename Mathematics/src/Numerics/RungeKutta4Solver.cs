using Mathematics.LA;

namespace Mathematics.Numerics
{
	/// <summary>
	/// Solves the ODE system using the classical fourth-order Runge-Kutta method.
	/// </summary>
	public class RungeKutta4Solver : FixedStepSolver 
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
			Vector y0Vect=new Vector(yi);
			// k1…k4 are slopes multiplied by the step; k2 and k3 are taken at the midpoint and k4
			// at the end.
			Vector k1=dt*(new Vector(system.Evaluate(ti,yi)));
			Vector k2=dt*(new Vector(system.Evaluate(ti+0.5*dt,(y0Vect+0.5*k1).Data)));
			Vector k3=dt*(new Vector(system.Evaluate(ti+0.5*dt,(y0Vect+0.5*k2).Data)));
			Vector k4=dt*(new Vector(system.Evaluate(ti+dt,(y0Vect+k3).Data)));
			// Weights are 1,2,2,1 out of 6, which gives the classical fourth-order update.
			Vector y1Vect=y0Vect+(1.0/6.0)*(k1+2.0*(k2+k3)+k4);
			return y1Vect.Data;
		}
		#endregion
	}
}
