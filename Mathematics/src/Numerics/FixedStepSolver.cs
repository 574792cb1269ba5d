using Mathematics.LA;

namespace Mathematics.Numerics
{
	/// <summary>
	/// Fixed step solver is a type of direct solver that uses the constant step to perform the algorithm step.
	/// </summary>
	public abstract class FixedStepSolver : DirectODESolver
	{
		/// <summary>
		/// Solves the IVP problem of the ODE system.
		/// </summary>
		/// <param name="system">The system of ODE to be solved.</param>
		/// <param name="y0">Initial vector of the ODE system y(t0).</param>
		/// <param name="t1">Right endpoint of the differentiation interval; left one is 0.</param>
		/// <param name="N">Number of differentiation intervals.</param>
		/// <param name="t">Solution scale.</param>
		/// <returns>The set of points y=y(t).</returns>
		public override double[][] Solve(ODESystem system, double[] y0, double t1, int N, ref double[] t)
		{
			// initialize the values
			double[][] solution=new double[N+1][];	// solution of the problem
			// The step is uniform and time starts at 0, e.g. t1=1 and N=4 give dt=0.25 and t = 0,
			// 0.25, …, 1.
			double dt=t1/N;	// differentiation step

			t=new double[N+1];
			t[0]=0;
			// y0 is stored in the result as it is, without being copied.
			solution[0]=y0;
			for(int i=1;i<=N;i++)
			{
				t[i]=dt*i;
				// Each step starts from the previous result, so N steps are taken in order.
				solution[i]=this.Step(system,solution[i-1],t[i-1],ref dt);
			}
	
			return solution;
		}
	}
}
