using System;
using System.Linq;
using Analytics.Formulae;
using Analytics.Variables;
using Mathematics.NL;

namespace Analytics.Numerics.Nonlinear
{
    /// <summary>
    /// A system of formulas F_i = 0 in named unknowns, with constants given as variables; the Jacobian is built symbolically.
    /// </summary>
    public class AnalyticalSystem : NonlinearSystem
    {
        private readonly Translator translator = new Translator();
        private readonly string[] expressions, variables;
        private readonly RealVariable[] unknowns;
        private readonly Formula[] residuals;
        private readonly Formula[,] jacobian;

        /// <summary>
        /// Parses the expressions in the unknowns (variable names) and differentiates each by each unknown; constants may be null.
        /// </summary>
        public AnalyticalSystem(string[] expressions, string[] variableNames, Variable[] constants)
        {
            this.expressions = expressions;
            variables = variableNames;
            foreach (Variable c in constants ?? new Variable[0]) translator.Add(c);
            unknowns = variableNames.Select(n => new RealVariable(n, 0.0)).ToArray();
            foreach (RealVariable u in unknowns) translator.Add(u);
            int n = VariableCount;
            residuals = expressions.Select(translator.BuildFormula).ToArray();
            jacobian = new Formula[n, n];
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < n; j++) jacobian[i, j] = translator.BuildFormula(translator.Derivative(expressions[i], variableNames[j]));
            }
        }

        public override int VariableCount
        {
            get { return variables.Length; }
        }

        public override string[] Variables
        {
            get { return variables; }
        }

        private double Value(Formula f, double[] x)
        {
            for (int i = 0; i < x.Length; i++) unknowns[i].Value = x[i];
            return Convert.ToDouble(f.Calculate());
        }

        public override double[] Evaluate(double[] x)
        {
            return residuals.Select(f => Value(f, x)).ToArray();
        }

        public override double[][] Jacobian(double[] x)
        {
            int n = VariableCount;
            double[][] r = new double[n][];
            for (int i = 0; i < n; i++)
            {
                r[i] = new double[n];
                for (int j = 0; j < n; j++) r[i][j] = Value(jacobian[i, j], x);
            }
            return r;
        }

        public override string Print()
        {
            string s = base.Print();
            for (int i = 0; i < expressions.Length; i++) s += Environment.NewLine + expressions[i] + " = 0";
            return s;
        }
    }
}
