namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>ThermalConductivity</c>.
    /// </summary>
    public sealed class ThermalConductivity : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Thermal conductivity";
        }

        protected override string GetSymbol()
        {
            // Lower-case "k" is also used by Wavenumber, so a symbol alone does not identify this
            // quantity.
            return "k";
        }

        protected override Dimension GetDimension()
        {
            // The denominator includes temperature, giving M·L·T⁻³·Θ⁻¹. Both factors sit inside
            // the parentheses.
            return Dimension.Mass * Dimension.Length / ((Dimension.Time ^ 3) * Dimension.Temperature);
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.ThermalConductivity" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public ThermalConductivity()
        {
        }

        #endregion
    }
}
