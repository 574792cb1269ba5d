using Physics;

namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>DoseEquivalent</c>.
    /// </summary>
    public sealed class DoseEquivalent : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Dose equivalent";
        }

        protected override string GetSymbol()
        {
            // Upper-case "H" is the symbol, and no other quantity in this set uses it.
            return "H";
        }

        protected override Dimension GetDimension()
        {
            // This is the same expression as RadioactiveDose, so the two differ only by name and
            // symbol.
            return (Dimension.Length ^ 2) / (Dimension.Time ^ 2);
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.DoseEquivalent" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public DoseEquivalent()
        {
        }

        #endregion
    }
}
