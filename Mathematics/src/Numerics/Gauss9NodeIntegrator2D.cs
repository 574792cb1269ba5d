namespace Mathematics.Numerics
{
	/// <summary>
	/// Gauss 9 node integrator 2D is a standard Gauss two-dimensional quadrature that is built on the rectangle
	/// with 9 nodes.
	/// </summary>
	public class Gauss9NodeIntegrator2D : NodeIntegrator2D
	{
		/// <summary>
		/// Weights of nodes.
		/// </summary>
		protected static double[] NodeWeights;
		/// <summary>
		/// Node coordinates.
		/// </summary>
		protected static double[] NodeCoords;
		/// <summary>
		/// Weights of nodes.
		/// </summary>
		
		protected static double[] Weights;
		/// <summary>
		/// Jacobian of the transformation from the interval [0,1] to the interval [-1,1]. 
		/// </summary>
		protected const double Jacobian=0.25;

		static Gauss9NodeIntegrator2D()
		{
			// The 9 weights are products of the 1D weights, with i in the outer loop; they add up
			// to 4 in total, and Jacobian 0.25 scales that to 1.
			NodeWeights=new double[9];
			// These are the same 3-point coordinates on [0,1] and the same weights as in
			// Gauss3NodeIntegrator.
			NodeCoords=new double[] 
				{0.112701665379258311482073460010055707576122181077020422094135731263752729,
					0.5,
					0.887298334620741688517926539989944292423877818922979577905864268736247271};
			Weights=new double[] 
				{0.555555555555555555555555555555555555555555555555555555555555555555555556,
					0.888888888888888888888888888888888888888888888888888888888888888888888889,
					0.555555555555555555555555555555555555555555555555555555555555555555555556};	
	
			int cnt=0;
			for(int i=0;i<3;i++)
			{
				for(int j=0;j<3;j++)
				{
					NodeWeights[cnt]=Weights[i]*Weights[j];
					cnt+=1;
				}
			}
		}

		public Gauss9NodeIntegrator2D()
		{
		}

		#region Node Integrator 2D Members

		/// <summary>
		/// Gets the quadrature's nodes and nodals areas.
		/// </summary>
		/// <param name="nx">Required number of nodes by the direction X 
		/// (rounded up to the nearest multiple of 3 if nx is not divisible by 3,
		/// otherwise the actual number of nodes is nx).</param>
		/// <param name="ny">Required number of nodes by the direction Y 
		/// (rounded up to the nearest multiple of 3 if ny is not divisible by 3,
		/// otherwise the actual number of nodes is ny).</param>
		public override void GetNodeData(double x1, double x2, double y1, double y2, int nx, int ny, ref double[][] nodes, ref double[] areas)
		{
			// Each direction takes three nodes per cell, so counts are rounded up to a multiple of
			// 3, e.g. nx=7 becomes 9, which is 3 cells.
			int r=nx%3;	// check for the required number of nodes
			if(r!=0) nx+=3-r;
			int nsegx=nx/3;

			r=ny%3;
			if(r!=0) ny+=3-r;
			int nsegy=ny/3;
				
			double hx=(x2-x1)/nsegx;
			double hy=(y2-y1)/nsegy;

			areas=new double[] {hx*hy};
			// nx·ny equals 9·nsegx·nsegy, one slot for each node.
			nodes=new double[nx*ny][];
			int c=0;
			for(int i=1;i<=nsegx;i++)
			{
				for(int j=1;j<=nsegy;j++)
				{
					// Within a cell, x changes fastest and y slowest. NodeWeights[k] comes from
					// Weights[i]·Weights[j] built in the same 3×3 order, and the matrix is
					// symmetric, so each node still gets its right weight.
					nodes[c]=new double[] {x1+(i+NodeCoords[0]-1)*hx,y1+(j+NodeCoords[0]-1)*hy};
					nodes[c+1]=new double[] {x1+(i+NodeCoords[1]-1)*hx,y1+(j+NodeCoords[0]-1)*hy};
					nodes[c+2]=new double[] {x1+(i+NodeCoords[2]-1)*hx,y1+(j+NodeCoords[0]-1)*hy};
					nodes[c+3]=new double[] {x1+(i+NodeCoords[0]-1)*hx,y1+(j+NodeCoords[1]-1)*hy};
					nodes[c+4]=new double[] {x1+(i+NodeCoords[1]-1)*hx,y1+(j+NodeCoords[1]-1)*hy};
					nodes[c+5]=new double[] {x1+(i+NodeCoords[2]-1)*hx,y1+(j+NodeCoords[1]-1)*hy};
					nodes[c+6]=new double[] {x1+(i+NodeCoords[0]-1)*hx,y1+(j+NodeCoords[2]-1)*hy};
					nodes[c+7]=new double[] {x1+(i+NodeCoords[1]-1)*hx,y1+(j+NodeCoords[2]-1)*hy};
					nodes[c+8]=new double[] {x1+(i+NodeCoords[2]-1)*hx,y1+(j+NodeCoords[2]-1)*hy};
					c+=9;
				}
			}
		}

		/// <summary>
		/// Calculates the two-dimensional integral from its node data.
		/// </summary>
		/// <param name="nodes">Quadrature's nodes.</param>
		/// <param name="areas">Nodal areas.</param>
		/// <param name="fvalues">Function's values at the quadrature's nodes.</param>
		/// <returns>Value of the integral.</returns>
		public override double Calculate(double[][] nodes, double[] areas, double[] fvalues)
		{	
			int count=nodes.Length/9;
			int c=0;
			double integral=0;
			for(int i=1;i<=count;i++)
			{
				// The nine values of each cell are matched to NodeWeights by position, so the
				// order in GetNodeData must not change.
				integral+=fvalues[c]*NodeWeights[0]+fvalues[c+1]*NodeWeights[1]+fvalues[c+2]*NodeWeights[2]
					+fvalues[c+3]*NodeWeights[3]+fvalues[c+4]*NodeWeights[4]+fvalues[c+5]*NodeWeights[5]
					+fvalues[c+6]*NodeWeights[6]+fvalues[c+7]*NodeWeights[7]+fvalues[c+8]*NodeWeights[8];
				c+=9;
			}
			// With f=1 each cell adds 4, and 4·0.25·area gives the area of the cell.
			integral=areas[0]*Jacobian*integral;

			return integral;
		}

		#endregion
	}
}
