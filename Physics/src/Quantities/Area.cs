namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>Area</c>.
    /// </summary>
    public sealed class Area : DerivedQuantity
    {
        #region Instance methods

        /// <summary>
        /// The name is the readable label of the quantity and is returned unchanged on every call.
        /// </summary>
        protected override string GetName()
        {
            return "Area";
        }

        protected override string GetSymbol()
        {
            // The symbol "A" is also used by Radioactivity, so a symbol alone does not identify
            // one quantity.
            return "A";
        }

        protected override Dimension GetDimension()
        {
            // Area is length squared, so any unit convertible with it must reduce to L².
            return Dimension.Length ^ 2;
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.Area" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public Area()
        {
        }

        #endregion
    }
}
