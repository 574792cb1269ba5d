namespace Mathematics.Numerics
{
	/// <summary>
	/// RectIntegrator class represents the very simplest quadrature rule: 
	/// the rectangle rule that substitute the integral evaluation with the rough step function.
	/// </summary>
	public class RectIntegrator : NodeIntegrator1D
	{
		public RectIntegrator() {}

		#region Node Integrator 1D Members

		public override void GetNodeData(double x1, double x2, int n, ref double[] nodes, ref double[] lengths)
		{
			// With n=0 this divides by zero and the loop below produces no nodes.
			double dx=(x2-x1)/n;
			lengths=new double[] {dx};
			nodes=new double[n];
			for(int i=0;i<n;i++)
			{
				// Nodes sit at interval midpoints, e.g. [0,1] with n=4 gives 0.125, 0.375, 0.625
				// and 0.875.
				nodes[i]=x1+(i+0.5)*dx;
			}
		}

		public override double Calculate(double[] nodes, double[] lengths, double[] fvalues)
		{
			int n=nodes.Length;
			double integral=0;
			for(int i=0;i<n;i++) integral+=fvalues[i];
			integral*=lengths[0];

			return integral;
		}

		#endregion
	}
}
