using System;

namespace Mathematics.Numerics
{
	/// <summary>
	/// Solver options stores the information about the problem solver behaviour.
	/// </summary>
	public class SolverOptions
	{
		/// <summary>
		/// Maximum number of iterations the solver is allowed to perform.
		/// </summary>
		private int maxcount;
		/// <summary>
		/// The solution precision.
		/// </summary>
		private double precision;
		/// <summary>
		/// The vector norm that is used for vector's error evaluation.
		/// </summary>
		private VectorNorm norm;

		/// <summary>
		/// Variable precision used for checking the variable convergency.
		/// </summary>
		private double vprecision;
		/// <summary>
		/// Variable norm that is used for variable error evaluation.
		/// </summary>
		private VectorNorm vnorm;

        public SolverOptions()
		{
			// Defaults: 1000 iterations, residual precision 1E-8 measured with the Euclidian norm,
			// and variable precision 1E-5 measured with the max norm.
			this.maxcount=1000;
			this.precision=1E-8;
			this.norm=new EuclidianNorm();

			// Variable precision is checked against the change of the unknown between iterations,
			// separately from the residual precision above.
			this.vprecision=1E-5;
			this.vnorm=new MaxNorm();
		}

		/// <summary>
		/// Gets or sets the maximum number of solver's iterations.
		/// </summary>
		public int MaxIterationCount
		{
			get {return this.maxcount;}
			set
				{
					if(value<=0) throw new ArgumentException("Max iteration count must be positive.");
					this.maxcount=value;
				}
		}
		/// <summary>
		/// Gets or sets the precision with which to solve the problem.
		/// </summary>
		public double Precision
		{
			get {return this.precision;}
			set
				{
					// Zero or negative precision is rejected because a strict less-than test
					// against it could never pass.
					if(value<=0) throw new ArgumentException("Precision must be positive.");
					this.precision=value;
				}
		}
		/// <summary>
		/// Gets or sets the variable precision used in many solvers to check the solution convergence.
		/// </summary>
		public double VariablePrecision
		{
			get {return this.vprecision;}
			set
				{
					if(value<=0) throw new ArgumentException("Variable Precision must be positive.");
					this.vprecision=value;
				}
		}
		/// <summary>
		/// Gets or sets the vector norm that is used for vector error evaluation.
		/// </summary>
		public VectorNorm Norm
		{
			get {return this.norm;}
			set 
				{
					// The solvers read this norm without a null check, so null is refused here.
					if(value==null) throw new ArgumentException("Norm must be assigned.");
					this.norm=value;
				}
		}

		/// <summary>
		/// Gets or sets the variable norm that is used for variable error evaluation.
		/// </summary>
		public VectorNorm VariableNorm
		{
			get {return this.vnorm;}
			set 
				{
					if(value==null) throw new ArgumentException("Variable Norm must be assigned.");
					this.vnorm=value;
				}
		}

	}
}
