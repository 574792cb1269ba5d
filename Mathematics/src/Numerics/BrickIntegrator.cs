/*
 * Midpoint rule over a rectangle: GetNodeData splits it into nx by ny equal cells with one node at
 * each cell center, and Calculate multiplies the sum of values by the single shared cell area.
 */
namespace Mathematics.Numerics
{
	/// <summary>
	/// Brick integrator is a direct quadrature that uses brick (rectangle) nodes.
	/// </summary>
	public class BrickIntegrator : NodeIntegrator2D
	{
		public BrickIntegrator() {}

		#region Node Integrator 2D Members

		public override void GetNodeData(double x1, double x2, double y1, double y2, int nx, int ny, ref double[][] nodes, ref double[] areas)
		{
			double hx=(x2-x1)/nx;
			double hy=(y2-y1)/ny;

			areas=new double[] {hx*hy};
			nodes=new double[nx*ny][];

			int c=0;
			for(int i=1;i<=nx;i++)
			{
				for(int j=1;j<=ny;j++)
				{
					// E.g. x1=0, x2=2, nx=2 gives hx=1 and x centers 0.5 and 1.5.
					nodes[c]=new double[2] {x1+(i-0.5)*hx,y1+(j-0.5)*hy};
					c++;
				}
			}
		}
		public override double Calculate(double[][] nodes, double[] areas, double[] fvalues)
		{
			int n=nodes.Length;
			double integral=0;
			for(int i=0;i<n;i++) integral+=fvalues[i];
			integral*=areas[0];

			return integral;
		}

		#endregion
	}
}
