namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>CurrentDensity</c>.
    /// </summary>
    public sealed class CurrentDensity : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Current Density";
        }

        protected override string GetSymbol()
        {
            // Upper-case "J" is the symbol, and no other quantity in this set uses it.
            return "J";
        }

        protected override Dimension GetDimension()
        {
            // Current times length to the power -2 gives I·L⁻², written with a negative exponent
            // instead of division.
            return Dimension.ElectricCurrent * (Dimension.Length ^ -2);
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.CurrentDensity" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public CurrentDensity()
        {
        }

        #endregion
    }
}
