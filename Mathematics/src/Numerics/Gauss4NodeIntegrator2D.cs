namespace Mathematics.Numerics
{
	/// <summary>
	/// Gauss 4 node integrator 2d is a standard Gauss two-dimensional quadrature that is built on the rectangle
	/// with 4 nodes.
	/// </summary>
	public class Gauss4NodeIntegrator2D : NodeIntegrator2D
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
		protected const double Jacobian=0.25;

		public Gauss4NodeIntegrator2D() {}

		#region Node Integrator 2D Members

		public override void GetNodeData(double x1, double x2, double y1, double y2, int nx, int ny, ref double[][] nodes, ref double[] areas)
		{
			// Each direction takes two nodes per cell, so odd counts are raised, e.g. nx=3 becomes
			// 4, which is 2 columns.
			if(nx%2!=0) nx+=1;
			int col=nx/2;
			if(ny%2!=0) ny+=1;
			int row=ny/2;

			double hx=(x2-x1)/col;
			double hy=(y2-y1)/row;

			areas=new double[] {hx*hy};
			// nx·ny equals 4·col·row, one slot for each node.
			nodes=new double[nx*ny][];
			int c=0;
			for(int i=1;i<=col;i++)
			{
				for(int j=1;j<=row;j++)
				{
					// The four nodes of a cell are listed in the order (0,0), (1,0), (1,1), (0,1)
					// of NodeCoords, and Calculate relies on this grouping.
					nodes[c]=new double[] {x1+(i+NodeCoords[0]-1)*hx,y1+(j+NodeCoords[0]-1)*hy};
					nodes[c+1]=new double[] {x1+(i+NodeCoords[1]-1)*hx,y1+(j+NodeCoords[0]-1)*hy};
					nodes[c+2]=new double[] {x1+(i+NodeCoords[1]-1)*hx,y1+(j+NodeCoords[1]-1)*hy};
					nodes[c+3]=new double[] {x1+(i+NodeCoords[0]-1)*hx,y1+(j+NodeCoords[1]-1)*hy};
					c+=4;
				}
			}
		}

		public override double Calculate(double[][] nodes, double[] areas, double[] fvalues)
		{
			int count=nodes.Length/4;
			int c=0;
			double integral=0;
			for(int i=1;i<=count;i++)
			{
				integral+=(fvalues[c]+fvalues[c+1]+fvalues[c+2]+fvalues[c+3]);
				c+=4;
			}
			// All weights are 1, so area times 0.25 averages the four values of each cell.
			integral=areas[0]*Jacobian*integral;

			return integral;
		}
		#endregion
	}
}
