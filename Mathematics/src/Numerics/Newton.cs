using System;

namespace Mathematics.Numerics
{
	/// <summary>
	/// Newton method of root finding from the initial guess.
	/// </summary>
	public sealed class Newton : RootFinder
	{
		public Newton() {}

		#region Root Finder Members

		public override bool DerivativeRequired()
		{
			return true;
		}

		public override SolutionResult Solve(Function1D f, Function1D df, double x1, double x2, SolverOptions opt, ref double xr)
		{
			SolutionResult res=new SolutionResult();
			res.Step=Math.Abs(x2-x1);
			xr=Double.NaN;
			// Newton starts from the midpoint and does not need the bounds to bracket a root.
			double x0=0.5*(x1+x2);	// the initial guess of the solution

			for(int i=1;i<=opt.MaxIterationCount;i++) 
			{
				res.IterationCount=i;
				double fx=f(x0);
				double fpx=df(x0);
				// A zero derivative stops the method because the update would divide by zero; xr
				// is left at the last guess.
				if(fpx==0) 
				{
					xr=x0;
					res.Message="Newton method: df/dx = 0.";
					break;
				}
				xr=x0-fx/fpx;
				// Leaving [x1,x2] ends the run without convergence, and xr keeps the out-of-range
				// value.
				if(xr<x1 || xr>x2) 
				{
					res.Message="Root is out of the solution interval.";
					break;
				}
		
				// calculate the change of the variable
				double step=Math.Abs(xr-x0);
				res.Step=step;
				// The error is |f| at the previous guess x0, not at the new xr.
				res.Error=Math.Abs(fx);

				// check the solution convergence
				if(step<opt.VariablePrecision || res.Error<opt.Precision)
				{
					res.Converged=true;
					break;
				}
				x0=xr;
			}

			if(!res.Converged && res.IterationCount==opt.MaxIterationCount) res.Message="Max iteration count exceeded.";


			return res;
		}
		#endregion
	}
}
