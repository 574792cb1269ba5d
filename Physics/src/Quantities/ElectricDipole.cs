namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>ElectricDipole</c>.
    /// </summary>
    public sealed class ElectricDipole : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Electric Dipole moment";
        }

        protected override string GetSymbol()
        {
            // Lower-case "p" is also used by Impulse, so a symbol alone does not identify this
            // quantity.
            return "p";
        }

        protected override Dimension GetDimension()
        {
            // The three factors are multiplied, giving I·T·L, which is charge times length.
            return Dimension.ElectricCurrent * Dimension.Time * Dimension.Length;
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.ElectricDipole" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public ElectricDipole()
        {
        }

        #endregion
    }
}
