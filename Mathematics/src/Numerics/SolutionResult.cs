using System;

namespace Mathematics.Numerics
{
	/// <summary>
	/// Solution result is a class of the information that a solver can accept about its work.
	/// </summary>
	public class SolutionResult
	{
		/// <summary>
		/// Count of iterations were performed.
		/// </summary>
		private int iterationcount;
		/// <summary>
		/// Solution error (depends on the result type).
		/// </summary>
		private double error;
		/// <summary>
		/// Variable step.
		/// </summary>
		private double step;
		/// <summary>
		/// Indicates whether the variable converged or not.
		/// </summary>
		private bool converged;
		/// <summary>
		/// Indicates whether the solver stopped due to the algorithm error
		/// (e.g. due to zero derivative in the Newton root finding problem).
		/// </summary>
		private bool stopped;
		/// <summary>
		/// Additional message about the solution.
		/// </summary>
		private string msg;

		public SolutionResult()
		{
			// Iteration count starts at 0, but the setter only accepts positive values, so 0 means
			// no iteration was recorded.
			this.iterationcount=0;
			// NaN in Error and Step marks values that the solver never set, and Print shows them
			// as NaN.
			this.error=Double.NaN;
			this.step=Double.NaN;
			this.converged=false;
			this.stopped=false;
			this.msg="";
		}

		/// <summary>
		/// Gets or sets the count of performed iterations.
		/// </summary>
		public int IterationCount
		{
			get {return this.iterationcount;}
			set
			{
				// Solvers assign the 1-based loop counter, so 0 is never written back through this
				// setter.
				if(value<=0) throw new ArgumentException("Iteration count must be positive.");
				this.iterationcount=value;
			}
		}

		/// <summary>
		/// Gets the solution error (depends on the result type).
		/// </summary>
		public double Error
		{
			get {return this.error;}
			set
			{
				// Errors are stored as absolute values, so negative input is rejected.
				if(value<0) throw new ArgumentException("Error must be nonnegative.");
				this.error=value;
			}
		}

		/// <summary>
		/// Gets the variable step.
		/// </summary>
		public double Step
		{
			get {return this.step;}
			set
			{
				// Steps are distances between successive iterates, so they cannot be negative.
				if(value<0) throw new ArgumentException("Step must be nonnegative.");
				this.step=value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the variable converged or not.
		/// </summary>
		public bool Converged
		{
			get {return this.converged;}
			set {this.converged=value;}
		}

		/// <summary>
		/// Gets a value indicating whether the solver stopped due to the algorithm error
		/// (e.g. due to zero derivative in the Newton root finding problem).
		/// </summary>
		public bool Stopped
		{
			get {return this.stopped;}
			set {this.stopped=value;}
		}

		/// <summary>
		/// Gets the additional message about the solution.
		/// </summary>
		public string Message
		{
			get {return this.msg;}
			set {this.msg=value;}
		}

		/// <summary>
		/// Returns the default printable form of this object.
		/// </summary>
		public string Print()
		{
			string str="Converged: "+this.Converged.ToString()+Environment.NewLine;
			str+="Iterations: "+this.IterationCount+Environment.NewLine;
			str+="Solution error: "+this.Error+Environment.NewLine;
			str+="Stopped: "+this.Stopped.ToString()+Environment.NewLine;
			str+="Variable step: "+this.Step;
			
			// The message line is added only when a message exists, so successful runs print five
			// lines.
			if(!String.IsNullOrEmpty(this.Message))
				str+=Environment.NewLine+"Message: "+this.Message;

			return str;
		}

	}
}
