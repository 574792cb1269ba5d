namespace Mathematics.Numerics
{
	/// <summary>
	/// Gauss 3 node integrator is a Gauss quadrature integrator with three nodes on the interval [0,1]
	/// (3 nodes of Gauss quadrature rule).
	/// </summary>
	public class Gauss3NodeIntegrator : NodeIntegrator1D
	{
		/// <summary>
		/// Node coordinates.
		/// </summary>
		protected static double[] NodeCoords=new double[] 
		{0.112701665379258311482073460010055707576122181077020422094135731263752729,
		 0.5,
		 0.887298334620741688517926539989944292423877818922979577905864268736247271};
		/// <summary>
		/// Weights of nodes.
		/// </summary>
		protected static double[] Weights=new double[] 
		{0.555555555555555555555555555555555555555555555555555555555555555555555556,
		 0.888888888888888888888888888888888888888888888888888888888888888888888889,
		 0.555555555555555555555555555555555555555555555555555555555555555555555556};
		/// <summary>
		/// Jacobian of the transformation from the interval [0,1] to the interval [-1,1].
		/// </summary>
		protected const double Jacobian=0.5;

		public Gauss3NodeIntegrator() : base() { }

		#region Node Integrator 1D Members

		public override void GetNodeData(double x1, double x2, int n, ref double[] nodes, ref double[] lengths)
		{
			// Each subinterval takes three nodes, so n is rounded up to a multiple of 3, e.g. 4
			// becomes 6.
			int r=n%3;	// check for the required number of nodes
			if(r!=0) n+=3-r;

			int intcount=n/3;	// number of quadratures
			double h=(x2-x1)/intcount;
			lengths=new double[] {h};
			// n is now exactly 3·intcount, so the triple loop fills every slot.
			nodes=new double[n];
			
			int counter=0;
			for(int i=1;i<=intcount;i++)
			{
				double leftbound=x1+h*(i-1);
				// Nodes are stored in groups of three, left, middle and right, and match Weights
				// by position.
				nodes[counter]=leftbound+h*NodeCoords[0];
				nodes[counter+1]=leftbound+h*NodeCoords[1];
				nodes[counter+2]=leftbound+h*NodeCoords[2];
				counter+=3;
			}
		}

		public override double Calculate(double[] nodes, double[] lengths, double[] fvalues)
		{
			int intcount=nodes.Length/3;
			int counter=0;
			double integral=0;
			for(int i=1;i<=intcount;i++)
			{
				// The weights add up to 2 on [-1,1], and Jacobian 0.5 scales that to 1 per unit of
				// h.
				integral+=fvalues[counter]*Weights[0]+fvalues[counter+1]*Weights[1]+fvalues[counter+2]*Weights[2];
				counter+=3;
			}
			integral=lengths[0]*Jacobian*integral;
			return integral;
		}
		#endregion
	}
}
