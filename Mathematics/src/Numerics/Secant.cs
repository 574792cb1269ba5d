using System;

namespace Mathematics.Numerics
{
	/// <summary>
	/// Secant root finding method.
	/// </summary>
	public sealed class Secant : RootFinder
	{
		public Secant() {}

		#region Root Finder Members

		public override bool DerivativeRequired()
		{
			return false;
		}

		public override SolutionResult Solve(Function1D f, Function1D df, double x1, double x2, SolverOptions opt, ref double xr)
		{
			SolutionResult res=new SolutionResult();
			res.Step=Math.Abs(x2-x1);

			double a=x1;
			double b=x2;
			double fa=f(x1);
			double fb=f(x2);

			xr=a;	// root candidate is the left bound
			for(int i=1;i<=opt.MaxIterationCount;i++) 
			{
				res.IterationCount=i;
				// Where the secant through (a,fa) and (b,fb) meets zero; equal fa and fb give a
				// division by zero, i.e. infinity or NaN.
				double xm=a-fa*(b-a)/(fb-fa);
				double fm=f(xm);
				// The new point is checked against the original bounds, not the current bracket.
				if(xm<x1 || xm>x2) 
				{
					res.Message="Root is out of the solution interval.";
					break;
				}

				if(fa*fm<=0)
				{
					b=xm;
					fb=fm;
				}
				else
				{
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
		
				// The step is the change from the previous estimate, and on the first pass that is
				// the distance from x1.
				double step=Math.Abs(xr-xm);
				res.Step=step;
				xr=xm;

				// check the solution convergence
				if(step<opt.VariablePrecision)
				{
					res.Converged=true;
					res.Error=Math.Abs(f(xr));	// x2-x1 step can't take into account the possible error of the ending bound changes in each step.
					break;
				}

			}

			if(!res.Converged && res.IterationCount==opt.MaxIterationCount) res.Message="Max iteration count exceeded.";

			return res;
		}
		#endregion
	}
}
