namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>SpecificEnergy</c>.
    /// </summary>
    public sealed class SpecificEnergy : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Specific energy";
        }

        protected override string GetSymbol()
        {
            // Lower-case "e" is the symbol, so it does not clash with Energy's upper-case "E".
            return "e";
        }

        protected override Dimension GetDimension()
        {
            // Length squared over time squared gives L²·T⁻², shared with RadioactiveDose and
            // DoseEquivalent.
            return (Dimension.Length ^ 2) / (Dimension.Time ^ 2);
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.SpecificEnergy" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public SpecificEnergy()
        {
        }

        #endregion
    }
}
