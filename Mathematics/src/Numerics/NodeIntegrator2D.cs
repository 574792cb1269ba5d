namespace Mathematics.Numerics
{
	/// <summary>
	/// Node integrator 2d is an abstract class for node rules of the two-dimensional direct integration quadrature.
	/// </summary>
	public abstract class NodeIntegrator2D : Integrator2D
	{
		/// <summary>
		/// Gets the array of computational nodes and their areas.
		/// </summary>
		/// <param name="x1">Left bound of the integration interval by x.</param>
		/// <param name="x2">Right bound of the integration interval by x.</param>
		/// <param name="y1">Left bound of the integration interval by y.</param>
		/// <param name="y2">Right bound of the integration interval by y.</param>
		/// <param name="nx">Required number of nodes by x 
		/// (not guarantees the actual number of nodes that is determined by the derived class).</param>
		/// <param name="ny">Required number of nodes by y (not guarantees the actual number of nodes that is determined by the derived class).</param>
		/// <param name="nodes">Computational nodes.</param>
		/// <param name="areas">Areas of nodes (constant for most quadrature rules).</param>
		public abstract void GetNodeData(double x1, double x2, double y1, double y2, int nx, int ny, ref double[][] nodes, ref double[] areas);
		/// <summary>
		/// Calculates the value of the two-dimensional integral.
		/// </summary>
		/// <param name="nodes">Computational nodes.</param>
		/// <param name="areas">Areas of nodes.</param>
		/// <param name="fvalues">Values of function at the computational nodes.</param>
		/// <returns>Value of the integral.</returns>
		public abstract double Calculate(double[][] nodes, double[] areas, double[] fvalues);

		#region Integrator 2D Members

		/// <summary>
        /// Calculates the integral value.
		/// </summary>
		/// <remarks>
        /// Performs the following tasks consequently:
		/// 1) get nodes and lengths (via GetNodeData);
		/// 2) evaluates the function at the obtained nodes (via Evaluate);
		/// 3) calculates the value of the integral (via Calculate).
		/// </remarks>
		/// <param name="f">Function to integrate.</param>
		/// <param name="x1">Left bound of the integration interval by x.</param>
		/// <param name="x2">Right bound of the integration interval by x.</param>
		/// <param name="y1">Left bound of the integration interval by y.</param>
		/// <param name="y2">Right bound of the integration interval by y.</param>
		/// <param name="nx">Required number of nodes by x (not guarantees the actual step that is determined by the derived class).</param>
		/// <param name="ny">Required number of nodes by y (not guarantees the actual step that is determined by the derived class).</param>
		/// <returns>Value of the integral.</returns>
		public override double Integral(Function2D f, double x1, double x2, double y1, double y2, int nx, int ny)
		{
			// GetNodeData replaces both arrays through ref, so their starting values are ignored.
			double[][] nodes=null;
			double[] areas=null;
			// The derived rule may round nx and ny up, so the final node count is nodes.Length.
			this.GetNodeData(x1,x2,y1,y2,nx,ny,ref nodes,ref areas);
			// Values come back in node order; Calculate relies on each rule's fixed grouping of
			// nodes per cell.
			double[] fvalues=Evaluate(f,nodes);
			// Most rules share one cell area for all nodes and store it as areas[0].
			return this.Calculate(nodes,areas,fvalues);
		}
		#endregion

	}
}
