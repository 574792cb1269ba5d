namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>ElectricalConductance</c>.
    /// </summary>
    public sealed class ElectricalConductance : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Electrical conductance";
        }

        protected override string GetSymbol()
        {
            // Upper-case "G" is the symbol, and no other quantity in this set uses it.
            return "G";
        }

        protected override Dimension GetDimension()
        {
            // The factors are inverted relative to ElectricalResistance, giving T³·I²·M⁻¹·L⁻².
            return (Dimension.Time ^ 3) * (Dimension.ElectricCurrent ^ 2) / (Dimension.Mass * (Dimension.Length ^ 2));
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.ElectricalConductance" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public ElectricalConductance()
        {
        }

        #endregion
    }
}
