namespace Analytics.Functions
{
    /// <summary>
    /// A one parameter Legendre polynomial in double arithmetics.
    /// </summary>
    public sealed class LegendrePn : BaseRealSpecialFunction
    {
        ///<summary>The calculator.</summary>
        private Mathematics.Special.LegendrePolynomialI calculator;

        /// <summary>
        /// Gets the name of the function.
        /// </summary>
        /// <returns>The name of the function.</returns>
        protected override string GetName()
        {
            // Both Legendre classes return the name "P"; they differ only in parameter count, 1
            // here and 2 in LegendrePnm.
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
            return 1;
        }

        /// <summary>
        /// Implements the function.
        /// </summary>
        /// <param name="parameters">The parameters being used in the call.</param>
        /// <param name="arguments">The arguments used in the call.</param>
        /// <returns>The result of the call.</returns>
        protected override object DoCalculate(object[] parameters, object[] arguments)
        {
            // The cast unboxes, so it only succeeds if the caller stored the parameter as a boxed
            // double; any other boxed numeric type makes the cast throw.
            double n = (double)parameters[0];
            Analytics.Utilities.CheckNonnegativeArgument(n, this.Name);
            // Validation comes before the int cast so that 2.5 is reported as an error instead of
            // being truncated silently to degree 2.
            Analytics.Utilities.CheckIntegerArgument(n, this.Name);

            // Rounded, as the integer check tolerates floating noise: 2.9999999 becomes 3.
            int n_i = (int)System.Math.Round(n);
            // The single argument is the point x; the parameter n is the polynomial degree.
            double result = calculator.Pn(n_i, (double)arguments[0]);

            return result;
        }

        /// <summary>
        /// Class constructor.
        /// </summary>
        public LegendrePn()
        {
            // One calculator instance is created per function object and reused by every call.
            calculator = new Mathematics.Special.LegendrePolynomialISimple();
        }
    }
}
