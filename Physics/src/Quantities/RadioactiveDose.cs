namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>RadioactiveDose</c>.
    /// </summary>
    public sealed class RadioactiveDose : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Radioactive dose";
        }

        protected override string GetSymbol()
        {
            // Upper-case "D" is the symbol, and no other quantity in this set uses it.
            return "D";
        }

        protected override Dimension GetDimension()
        {
            // L²·T⁻² is shared with DoseEquivalent and SpecificEnergy, so all their units are
            // mutually convertible.
            return (Dimension.Length ^ 2) / (Dimension.Time ^ 2);
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.RadioactiveDose" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public RadioactiveDose()
        {
        }

        #endregion
    }
}
