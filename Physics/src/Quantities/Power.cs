namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>Power</c>.
    /// </summary>
    public sealed class Power : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Power";
        }

        protected override string GetSymbol()
        {
            // The symbol "W" is also used by Weight and Work, so lookups must not rely on the
            // symbol.
            return "W";
        }

        protected override Dimension GetDimension()
        {
            // Time is cubed here rather than squared, giving M·L²·T⁻³, which is energy per unit
            // time.
            return Dimension.Mass * (Dimension.Length ^ 2) / (Dimension.Time ^ 3);
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.Power" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public Power()
        {
        }

        #endregion
    }
}
