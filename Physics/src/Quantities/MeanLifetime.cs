using Physics;

namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>MeanLifetime</c>.
    /// </summary>
    public sealed class MeanLifetime : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Mean lifetime";
        }

        protected override string GetSymbol()
        {
            // The symbol is the Greek tau character from Symbols, turned into a string on each
            // call.
            return Symbols.GreekTau.ToString();
        }

        protected override Dimension GetDimension()
        {
            // Mean lifetime is a plain time, so it converts with any time unit, such as the
            // second.
            return Dimension.Time;
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.MeanLifetime" /> class.
        /// </summary>
        /// <summary>        
        /// This quantity is also known as τ.
        /// </summary>
        /// </summary>
        public MeanLifetime()
        {
        }

        #endregion
    }
}
