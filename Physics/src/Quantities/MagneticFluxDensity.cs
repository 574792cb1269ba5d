namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>MagneticFluxDensity</c>.
    /// </summary>
    public sealed class MagneticFluxDensity : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Magnetic flux density";
        }

        protected override string GetSymbol()
        {
            // Upper-case "B" is the symbol, and no other quantity in this set uses it.
            return "B";
        }

        protected override Dimension GetDimension()
        {
            // The whole product in the denominator is divided out, giving M·T⁻²·I⁻¹.
            return Dimension.Mass / ((Dimension.Time ^ 2) * Dimension.ElectricCurrent);
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.MagneticFluxDensity" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public MagneticFluxDensity()
        {
        }

        #endregion
    }
}
