namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>SpecificHeatCapacity</c>.
    /// </summary>
    public sealed class SpecificHeatCapacity : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Specific heat capacity";
        }

        protected override string GetSymbol()
        {
            // Lower-case "c" is the symbol, while MolarHeatCapacity prefixes "c" to the mu
            // character.
            return "c";
        }

        protected override Dimension GetDimension()
        {
            // Length squared over the product of time squared and temperature gives L²·T⁻²·Θ⁻¹.
            return (Dimension.Length ^ 2) / ((Dimension.Time ^ 2) * Dimension.Temperature);
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.SpecificHeatCapacity" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public SpecificHeatCapacity()
        {
        }

        #endregion
    }
}
