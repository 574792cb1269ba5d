namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>Inductance</c>.
    /// </summary>
    public sealed class Inductance : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Inductance";
        }

        protected override string GetSymbol()
        {
            // The three-letter string "Ind" is the symbol, and no other quantity in this set uses
            // it.
            return "Ind";
        }

        protected override Dimension GetDimension()
        {
            // The time exponent is -2 and the current exponent is -2, giving M·L²·I⁻²·T⁻².
            return Dimension.Mass * (Dimension.Length ^ 2) * (Dimension.ElectricCurrent ^ -2) * (Dimension.Time ^ -2);
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.Inductance" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public Inductance()
        {
        }

        #endregion
    }
}
