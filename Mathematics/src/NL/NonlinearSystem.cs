using System;

namespace Mathematics.NL
{
    /// <summary>
    /// System of n nonlinear equations F(x) = 0 in n unknowns.
    /// </summary>
    public abstract class NonlinearSystem
    {
        /// <summary>
        /// Number of unknowns (and equations).
        /// </summary>
        public abstract int VariableCount { get; }

        /// <summary>
        /// Names of the unknowns; x1 .. xn unless overridden.
        /// </summary>
        public virtual string[] Variables
        {
            get
            {
                string[] names = new string[VariableCount];
                for (int i = 0; i < names.Length; i++)
                    names[i] = "x" + (i + 1).ToString();
                return names;
            }
        }

        /// <summary>
        /// Residuals F(x).
        /// </summary>
        public abstract double[] Evaluate(double[] x);

        /// <summary>
        /// Jacobian J[i][j] = dF_i/dx_j; central finite differences unless overridden.
        /// </summary>
        public virtual double[][] Jacobian(double[] x)
        {
            int n = VariableCount;
            double[][] j = new double[n][];
            for (int i = 0; i < n; i++)
                j[i] = new double[n];
            double[] xh = (double[])x.Clone();
            for (int k = 0; k < n; k++)
            {
                double h = 6e-6 * Math.Max(1.0, Math.Abs(x[k]));
                xh[k] = x[k] + h;
                double[] fp = Evaluate(xh);
                xh[k] = x[k] - h;
                double[] fm = Evaluate(xh);
                xh[k] = x[k];
                for (int i = 0; i < n; i++)
                    j[i][k] = (fp[i] - fm[i]) / (2.0 * h);
            }
            return j;
        }

        /// <summary>
        /// Printable description.
        /// </summary>
        public virtual string Print()
        {
            return "Nonlinear system of " + VariableCount.ToString() + " equations in " + string.Join(", ", Variables);
        }
    }
}
