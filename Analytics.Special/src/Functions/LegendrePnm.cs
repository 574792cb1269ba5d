namespace Analytics.Functions
{
    /// <summary>
    /// A two parameter Legendre polynomial in double arithmetics.
    /// </summary>
    public sealed class LegendrePnm : BaseRealSpecialFunction
    {
        ///<summary>The calculator.</summary>
        private Mathematics.Special.LegendrePolynomialI calculator;

        /// <summary>
        /// Gets the name of the function.
        /// </summary>
        /// <returns>The name of the function.</returns>
        protected override string GetName()
        {
            // Shares the name "P" with LegendrePn; the two are told apart only by
            // GetParameterCount returning 2 here.
            return "P";
        }

        /// <summary>
        /// Gets the number of arguments used by the function.
        /// </summary>
        /// <returns>The argument count.</returns>
        protected override int GetArgumentCount()
        {
            return 1;
        }

        /// <summary>
        /// Gets the number of parameters used by the function.
        /// </summary>
        /// <returns>The parameter count.</returns>
        protected override int GetParameterCount()
        {
            return 2;
        }

        /// <summary>
        /// Implements the function.
        /// </summary>
        /// <param name="parameters">The parameters being used in the call.</param>
        /// <param name="arguments">The arguments used in the call.</param>
        /// <returns>The result of the call.</returns>
        protected override object DoCalculate(object[] parameters, object[] arguments)
        {
            // Both parameters must arrive as boxed doubles; unboxing any other type throws.
            double n = (double)parameters[0];
            double m = (double)parameters[1];
            // Each of n and m is checked for being non-negative and whole before any conversion,
            // so 1.5 is rejected rather than truncated.
            Analytics.Utilities.CheckNonnegativeArgument(n, this.Name);
            Analytics.Utilities.CheckIntegerArgument(n, this.Name);
            Analytics.Utilities.CheckNonnegativeArgument(m, this.Name);
            Analytics.Utilities.CheckIntegerArgument(m, this.Name);

            // Rounded, as the integer check tolerates floating noise: 3.9999999 becomes 4.
            int n_i = (int)System.Math.Round(n);
            int m_i = (int)System.Math.Round(m);

            // n and m are passed to Pnm in that order, n first; swapping them would change the
            // result.
            double result = calculator.Pnm(n_i, m_i, (double)arguments[0]);

            return result;
        }

        /// <summary>
        /// Class constructor.
        /// </summary>
        public LegendrePnm()
        {
            calculator = new Mathematics.Special.LegendrePolynomialISimple();
        }
    }
}
