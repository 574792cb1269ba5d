namespace Mathematics.Numerics
{
	/// <summary>
	/// Gauss 2 node integrator is a Gauss quadrature integrator with two nodes on the interval [0,1]
	/// (2 nodes of Gauss quadrature rule).
	/// </summary>
	public class Gauss2NodeIntegrator : NodeIntegrator1D
	{
		/// <summary>
		/// Node coordinates.
		/// </summary>
		protected static double[] NodeCoords=new double[] 
		{0.211324865405187118097918325321489225282138391298487676618923404089507350323582745207110048527711854,
		 0.788675134594812881902081674678510774717861608701512323381076595910492649676417254792889951472288146};

		/// <summary>
		/// Jacobian of the transformation from the interval [0,1] to the interval [-1,1].
		/// </summary>
		protected const double Jacobian=0.5;

		public Gauss2NodeIntegrator() {}

		#region Node Integrator 1D Members

		public override void GetNodeData(double x1, double x2, int n, ref double[] nodes, ref double[] lengths)
		{
			// Each subinterval takes two nodes, so an odd count is raised, e.g. 5 becomes 6, which
			// is 3 subintervals.
			if(n%2==1) n+=1;	// two nodes quadratures must have even number of computational nodes.

			int intcount=n/2;	// number of quadratures
			// Each subinterval has length h, and its nodes are at leftbound + h·NodeCoords[k] in
			// [0,1] coordinates.
			double h=(x2-x1)/intcount;
			lengths=new double[] {h};
			nodes=new double[n];
			int counter=0;
			for(int i=1;i<=intcount;i++)
			{
				double leftbound=x1+h*(i-1);
				// Nodes are stored in pairs, one pair per subinterval, and Calculate reads them
				// back in that same pairing.
				nodes[counter]=leftbound+h*NodeCoords[0];
				nodes[counter+1]=leftbound+h*NodeCoords[1];
				counter+=2;
			}
		}

		public override double Calculate(double[] nodes, double[] lengths, double[] fvalues)
		{
			int intcount=nodes.Length/2;
			int counter=0;
			double integral=0;
			for(int i=1;i<=intcount;i++)
			{
				integral+=(fvalues[counter]+fvalues[counter+1]);
				counter+=2;
			}
			// Both weights equal 1 on [-1,1], so the result is the sum times h·0.5, e.g. f=1 on
			// [0,2] gives 2.
			integral=lengths[0]*Jacobian*integral;
			return integral;
		}
		#endregion
	}
}
