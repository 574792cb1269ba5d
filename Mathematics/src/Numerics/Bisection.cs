/*
 * Finds a root of f between x1 and x2 by repeatedly halving the bracket that keeps a sign change,
 * and reports progress in a SolutionResult; the derivative argument is ignored.
 */
using System;

namespace Mathematics.Numerics
{
	/// <summary>
	/// Bisection root finder.
	/// </summary>
	public sealed class Bisection : RootFinder
	{
		public Bisection() {}

		#region Root Finder Members

		public override bool DerivativeRequired()
		{
			return false;
		}

		public override SolutionResult Solve(Function1D f, Function1D df, double x1, double x2, SolverOptions opt, ref double xr)
		{
			SolutionResult res=new SolutionResult();
			res.Step=Math.Abs(x2-x1);

			xr=Double.NaN;

			double a=x1;
			double b=x2;
			double fa=f(x1);
			double fb=f(x2);
			

			for(int i=1;i<=opt.MaxIterationCount;i++) 
			{
				res.IterationCount=i;
				double xm=0.5*(a+b);	// bisection step
				double fm=f(xm);
				// correct bound
				if(fa*fm<=0)
				{
					b=xm;
					fb=fm;
				}
				else
				{
					// Neither half shows a sign change, so the search stops with xr left at its
					// previous midpoint, which is NaN on the first pass.
					if(fb*fm<=0)
					{
						a=xm;
						fa=fm;
					}
					else
					{
						res.Message="Root is out of the solution interval.";
						break;
					}
				}
		
				xr=0.5*(a+b);
				// Step is half the current bracket, e.g. a=0, b=1 gives xr=0.5 and step 0.5.
				double step=Math.Abs(xr-a);

				res.Step=step;

				// check the solution convergence
				if(step<opt.VariablePrecision)
				{
					res.Converged=true;
					res.Error=Math.Abs(f(xr));
					break;
				}
			}
			if(!res.Converged && res.IterationCount==opt.MaxIterationCount) res.Message="Max iteration count exceeded.";

			return res;
		}	
		#endregion	
	
	}
}
