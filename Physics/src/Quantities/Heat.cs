namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>Heat</c>.
    /// </summary>
    public sealed class Heat : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Heat";
        }

        protected override string GetSymbol()
        {
            // Upper-case "Q" is also used by ElectricCharge, so a symbol alone does not identify
            // Heat.
            return "Q";
        }

        protected override Dimension GetDimension()
        {
            // Heat has the energy dimension M·L²·T⁻², so joule-type units convert into it.
            return Dimension.Mass * (Dimension.Length ^ 2) / (Dimension.Time ^ 2);
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.Heat" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public Heat()
        {
        }

        #endregion
    }
}
