/*
 * Composite Simpson rule: GetNodeData lays n+1 equally spaced nodes with odd n lowered by one, and
 * Calculate weights them 1,4,2,...,2,4,1 times dx/3.
 */
namespace Mathematics.Numerics
{
	/// <summary>
	/// Simpson integrator is an integrator using the Simpson's (parabolic, splie) rule.
	/// </summary>
	public class SimpsonIntegrator : NodeIntegrator1D
	{
		public SimpsonIntegrator() {}

		#region Node Integrator 1D Members

		public override void GetNodeData(double x1, double x2, int n, ref double[] nodes, ref double[] lengths)
		{
			if(n%2==1) n-=1;
			double dx=(x2-x1)/n;
			lengths=new double[] {dx};
			nodes=new double[n+1];
			for(int i=0;i<=n;i++)
			{
				nodes[i]=x1+i*dx;
			}
		}

		public override double Calculate(double[] nodes, double[] lengths, double[] fvalues)
		{
			int n=nodes.Length-1;
			int fn=n/2;
			double s1=0;
			double s2=0;
			int j=0;

			for(int i=1;i<fn;i++)
			{
				j+=2;
				s1+=fvalues[j-1];
				s2+=fvalues[j];
			}

			// Adds the last odd node, n-1, which the loop stops short of; e.g. n=4 runs the loop
			// once with j=2, then this adds f3.
			s1+=fvalues[j+1];

			return (2.0/3.0)*lengths[0]*(0.5*(fvalues[0]+fvalues[n])+2*s1+s2);
		}
		#endregion
	}
}
