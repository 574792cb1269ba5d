namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>Energy</c>.
    /// </summary>
    public sealed class Energy : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Energy";
        }

        protected override string GetSymbol()
        {
            // The symbol "E" is also used by Irradiance, so a symbol alone does not identify
            // Energy.
            return "E";
        }

        protected override Dimension GetDimension()
        {
            // M·L²·T⁻² is shared with Work, Heat and Moment, so all their units are mutually
            // convertible.
            return Dimension.Mass * (Dimension.Length ^ 2) / (Dimension.Time ^ 2);
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.Energy" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public Energy()
        {
        }

        #endregion
    }
}
