namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>Capacitance</c>.
    /// </summary>
    public sealed class Capacitance : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Capacitance";
        }

        protected override string GetSymbol()
        {
            // The symbol "C" is also used by MolarConcentration, so lookups must not rely on the
            // symbol.
            return "C";
        }

        protected override Dimension GetDimension()
        {
            // I²·T⁴·M⁻¹·L⁻² is written with negative exponents and matches Permittivity's
            // expression.
            return (Dimension.ElectricCurrent ^ 2) * (Dimension.Time ^ 4) * (Dimension.Mass ^ -1) * (Dimension.Length ^ -2);
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.Capacitance" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public Capacitance()
        {
        }

        #endregion
    }
}
