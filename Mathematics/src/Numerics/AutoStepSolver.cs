using System;
using Mathematics.LA;

namespace Mathematics.Numerics
{
	/// <summary>
	/// Automatic variable step solver is a type of direct solver that uses the variable step to perform the algorithm step.
	/// </summary>
	public abstract class AutoStepSolver : DirectODESolver
	{
		/// <summary>
		/// Relative tolerance to check out the step convergence.
		/// </summary>
		protected double steptolerance=1E-5;

		/// <summary>
		/// Gets or sets the tolerance to check out the step.
		/// </summary>
		public double StepTolerance
		{
			get {return this.steptolerance;}
			set
				{
					if(value<=0) throw new ArgumentException("Step tolerance must be positive");
					this.steptolerance=value;
				}
		}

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
			t=new double[N+1];
			t[0]=0;
			solution[0]=y0;

			// dt is only a starting value; Step may change it through ref, and each later step
			// reuses the value that was returned.
			double dt=t1/N;	// differentiation step

			int i=1;
			double ti=0;
			// The last step can go past t1, since it is not shortened to land on t1.
			while(ti<t1)
			{
				// resize the scales if not enought space for the next step
				if(i>=t.Length)
				{
					// Capacity grows by N/2 at a time, and by at least one when N<2.
					int newN=t.Length+Math.Max(N/2,1);	// prevent the construction/reconstruction sequence
					Array.Resize<double[]>(ref solution,newN);
					Array.Resize<double>(ref t,newN);
				}

				// Each step starts from the previous time t[i-1], while ti keeps a running total
				// of the dt values actually used.
				solution[i]=this.Step(system,solution[i-1],t[i-1],ref dt);
				ti+=dt;
				t[i]=ti;
				i+=1;
			}

			// eliminate the unneccessary scale space and return
			if(i<t.Length)
			{
				// The arrays are trimmed so their length equals the number of points computed,
				// including y0.
				Array.Resize<double[]>(ref solution,i);
				Array.Resize<double>(ref t,i);
			}

			return solution;
		}
	}
}
