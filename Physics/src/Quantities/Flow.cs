namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>Flow</c>.
    /// </summary>
    public sealed class Flow : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Flow";
        }

        protected override string GetSymbol()
        {
            // The symbol "F" is also used by Frequency and Force, so a symbol alone does not
            // identify Flow.
            return "F";
        }

        protected override Dimension GetDimension()
        {
            // Length cubed over time gives L³·T⁻¹, a volume per unit time.
            return (Dimension.Length ^ 3) / Dimension.Time;
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.Flow" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public Flow()
        {
        }

        #endregion
    }
}
