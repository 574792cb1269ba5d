namespace Mathematics.Numerics
{
	/// <summary>
	/// Node integrator 1d is an abstract class for node rules of the one-dimensional direct integration quadrature.
	/// </summary>
	public abstract class NodeIntegrator1D : Integrator1D
	{
		/// <summary>
		/// Gets the array of computational nodes and their' lengths.
		/// </summary>
		/// <param name="x1">Left bound of the integration interval.</param>
		/// <param name="x2">Right bound of the integration interval.</param>
		/// <param name="n">Required number of nodes 
		/// (not guarantees the actual number of nodes that is determined by the derived class).</param>
		/// <param name="nodes">Computational nodes.</param>
		/// <param name="lengths">Lengths of nodes (constant for most quadrature rules).</param>
		public abstract void GetNodeData(double x1, double x2, int n, ref double[] nodes, ref double[] lengths);

		/// <summary>
		/// Calculates the value of the one-dimensional integral.
		/// </summary>
		/// <param name="nodes">Computational nodes.</param>
		/// <param name="lengths">Lengths of nodes (constant for most quadrature rules).</param>
		/// <param name="fvalues">Values of function at the computational nodes.</param>
		/// <returns>Value of the integral.</returns>
		public abstract double Calculate(double[] nodes, double[] lengths, double[] fvalues);

		#region Integrator 1D Members
		/// <summary>
		/// Calculates the intergal value.
		/// </summary>
		/// <remarks>
		/// Performs the following tasks consequently:
		/// 1) get nodes and lengths (via GetNodeData);
		/// 2) evaluates the function at the obtained nodes (via Evaluate);
		/// 3) calculates the value of the integral (via Calculate).
		/// </remarks>
		/// <param name="f">Function to integrate.</param>
		/// <param name="x1">Left bound of the integration interval.</param>
		/// <param name="x2">Right bound of the integration interval.</param>
		/// <param name="n">Required number of nodes 
		/// (not guarantees the actual number of nodes that is determined by the derived class).</param>
		/// <returns>Value of the integral.</returns>
		public override double Integral(Function1D f, double x1, double x2, int n)
		{
			// GetNodeData fills both arrays through ref, so these nulls are only placeholders.
			double[] nodes=null;
			double[] lengths=null;
			// The derived class may change n, so the node count that reaches Calculate is
			// nodes.Length, not n.
			this.GetNodeData(x1,x2,n,ref nodes,ref lengths);
			// The function is evaluated once per node between node generation and summation, and
			// Calculate never calls f itself.
			double[] fvalues=Evaluate(f,nodes);
			// lengths usually has one shared entry, which the concrete rules read as lengths[0].
			return this.Calculate(nodes,lengths,fvalues);
		}
		#endregion

	}
}
