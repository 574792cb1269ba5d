namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>ReactionRate</c>.
    /// </summary>
    public sealed class ReactionRate : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Reaction rate";
        }

        protected override string GetSymbol()
        {
            // Lower-case "r" is the symbol, and no other quantity in this set uses it.
            return "r";
        }

        protected override Dimension GetDimension()
        {
            // Both factors in the denominator are divided out, giving N·L⁻³·T⁻¹.
            return Dimension.AmountOfSubstance / (Dimension.Time * (Dimension.Length ^ 3));
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.ReactionRate" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public ReactionRate()
        {
        }

        #endregion
    }
}
