namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>Radioactivity</c>.
    /// </summary>
    public sealed class Radioactivity : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Radioactivity";
        }

        protected override string GetSymbol()
        {
            // The symbol "A" is also used by Area, so a symbol alone does not identify this
            // quantity.
            return "A";
        }

        protected override Dimension GetDimension()
        {
            // This gives T⁻¹, the same as Frequency, so their units are mutually convertible.
            return Dimension.Time ^ -1;
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.Radioactivity" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public Radioactivity()
        {
        }

        #endregion
    }
}
