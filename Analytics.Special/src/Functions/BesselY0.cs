namespace Analytics.Functions
{
    /// <summary>
    /// Bessel Y0 function.
    /// </summary>
    public sealed class BesselY0 : BaseRealSpecialFunction
    {
        /// <summary>
        /// Gets the name of the function.
        /// </summary>
        /// <returns>The name of the function.</returns>
        protected override string GetName()
        {
            // The name is the identifier used for this function in expressions.
            return Analytics.Special.Literals.BesselY0Name;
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
            // Takes no parameters; the order zero is fixed by the function itself.
            return 0;
        }

        /// <summary>
        /// Implements the function.
        /// </summary>
        /// <param name="parameters">The parameters being used in the call.</param>
        /// <param name="arguments">The arguments used in the call.</param>
        /// <returns>The result of the call.</returns>
        protected override object DoCalculate(object[] parameters, object[] arguments)
        {
            // The argument is handed on without a range check, so how non-positive values are
            // treated is left entirely to Bessel.Y0.
            return Mathematics.Special.Bessel.Y0((double)arguments[0]);
        }
    }
}
