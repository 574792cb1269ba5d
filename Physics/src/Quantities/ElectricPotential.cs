namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>ElectricPotential</c>.
    /// </summary>
    public sealed class ElectricPotential : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Electric potential";
        }

        protected override string GetSymbol()
        {
            // The symbol "P" is also used by Pressure, so symbols are not unique across
            // quantities.
            return "P";
        }

        protected override Dimension GetDimension()
        {
            // Negative exponents give M·L²·I⁻¹·T⁻³. Every factor must match for units to be
            // convertible.
            return Dimension.Mass * (Dimension.Length ^ 2) * (Dimension.ElectricCurrent ^ -1) * (Dimension.Time ^ -3);
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.ElectricPotential" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public ElectricPotential()
        {
        }

        #endregion
    }
}
