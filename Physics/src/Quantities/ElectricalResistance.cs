namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>ElectricalResistance</c>.
    /// </summary>
    public sealed class ElectricalResistance : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Electrical resistance";
        }

        protected override string GetSymbol()
        {
            // Upper-case "R" is the symbol, and no other quantity in this set uses it.
            return "R";
        }

        protected override Dimension GetDimension()
        {
            // The current exponent is -2 here, one lower than ElectricPotential, giving
            // M·L²·I⁻²·T⁻³, the same as Impedance.
            return Dimension.Mass * (Dimension.Length ^ 2) * (Dimension.ElectricCurrent ^ -2) * (Dimension.Time ^ -3);
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.ElectricalResistance" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public ElectricalResistance()
        {
        }

        #endregion
    }
}
