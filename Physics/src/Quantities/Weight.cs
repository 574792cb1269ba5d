namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>Weight</c>.
    /// </summary>
    public sealed class Weight : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Weight";
        }

        protected override string GetSymbol()
        {
            // The symbol "W" is also used by Work and Power, so symbols are not unique across
            // quantities.
            return "W";
        }

        protected override Dimension GetDimension()
        {
            // M·L·T⁻² is the same dimension as Force, so weight and force units convert into each
            // other.
            return Dimension.Mass * Dimension.Length / (Dimension.Time ^ 2);
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.Weight" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public Weight()
        {
        }

        #endregion
    }
}
