namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>Impedance</c>.
    /// </summary>
    public sealed class Impedance : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Impedance";
        }

        protected override string GetSymbol()
        {
            // Upper-case "Z" is the symbol, and no other quantity in this set uses it.
            return "Z";
        }

        protected override Dimension GetDimension()
        {
            // The result reduces to the same M·L²·T⁻³·I⁻² as ElectricalResistance, so their units
            // convert into each other.
            return Dimension.Mass * (Dimension.Length ^ 2) / ((Dimension.Time ^ 3) * (Dimension.ElectricCurrent ^ 2));
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.Impedance" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public Impedance()
        {
        }

        #endregion
    }
}
