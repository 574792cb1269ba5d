using System;
using System.Text;
using Analytics.Formulae;
using Analytics.Syntactic;
using Analytics.Variables;
using Mathematics.NL;

namespace Analytics.Numerics.Nonlinear
{
    /// <summary>
    /// Nonlinear system F(x) = 0 given as formulas: each formula is one residual F_i, the unknowns are named, and
    /// the Jacobian is built symbolically once (each formula differentiated by each unknown).
    /// </summary>
    public class AnalyticalSystem : NonlinearSystem
    {
        private readonly Translator translator = new Translator();
        private readonly string[] variables;
        private readonly RealVariable[] unknowns;
        private readonly Formula[] residuals;
        private readonly Formula[,] jacobian;

        /// <summary>
        /// Parses the expressions (one per equation, each = 0) in the unknowns variableNames; constants (may be
        /// null) are further named values the expressions use.
        /// </summary>
        public AnalyticalSystem(string[] expressions, string[] variableNames, Variable[] constants)
        {
            if (constants != null)
                foreach (Variable c in constants)
                    translator.Add(c);
            int n = variableNames.Length;
            variables = (string[])variableNames.Clone();
            unknowns = new RealVariable[n];
            for (int j = 0; j < n; j++)
            {
                unknowns[j] = new RealVariable(variables[j], 0.0);
                translator.Add(unknowns[j]);
            }
            residuals = new Formula[expressions.Length];
            jacobian = new Formula[expressions.Length, n];
            DerivativeContext context = new DerivativeContext();
            for (int i = 0; i < expressions.Length; i++)
            {
                residuals[i] = translator.BuildFormula(expressions[i]);
                for (int j = 0; j < n; j++)
                    jacobian[i, j] = new Formula(residuals[i].Expression.Derivative(context, variables[j]), translator.Context);
            }
        }

        /// <summary>Number of unknowns.</summary>
        public override int VariableCount
        {
            get { return variables.Length; }
        }

        /// <summary>Names of the unknowns, in the order of the solution vector.</summary>
        public override string[] Variables
        {
            get { return variables; }
        }

        /// <summary>Residuals F_i(x): the formulas evaluated at x.</summary>
        public override double[] Evaluate(double[] x)
        {
            Assign(x);
            double[] f = new double[residuals.Length];
            for (int i = 0; i < f.Length; i++)
                f[i] = Convert.ToDouble(residuals[i].Calculate());
            return f;
        }

        /// <summary>Jacobian J[i][j] = dF_i/dx_j from the symbolic derivatives.</summary>
        public override double[][] Jacobian(double[] x)
        {
            Assign(x);
            double[][] j = new double[residuals.Length][];
            for (int i = 0; i < j.Length; i++)
            {
                j[i] = new double[variables.Length];
                for (int k = 0; k < variables.Length; k++)
                    j[i][k] = Convert.ToDouble(jacobian[i, k].Calculate());
            }
            return j;
        }

        /// <summary>The equations, the unknowns and the Jacobian formulas as text.</summary>
        public override string Print()
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < residuals.Length; i++)
                sb.AppendLine(residuals[i].ToString() + " = 0");
            sb.Append("Unknowns: " + string.Join(", ", variables));
            for (int i = 0; i < residuals.Length; i++)
                for (int k = 0; k < variables.Length; k++)
                    sb.Append(Environment.NewLine + "d(" + residuals[i].ToString() + ")/d" + variables[k] + " = " + jacobian[i, k].ToString());
            return sb.ToString();
        }

        private void Assign(double[] x)
        {
            for (int j = 0; j < unknowns.Length; j++)
                unknowns[j].Value = x[j];
        }
    }
}
