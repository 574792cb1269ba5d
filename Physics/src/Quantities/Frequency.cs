namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>Frequency</c>.
    /// </summary>
    public sealed class Frequency : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Frequency";
        }

        /// <summary>
        /// The symbol "F" is also used by Flow and Force, so lookups must not rely on the symbol.
        /// </summary>
        protected override string GetSymbol()
        {
            return "F";
        }

        protected override Dimension GetDimension()
        {
            // An exponent of -1 on time gives T⁻¹, the same dimension as Radioactivity, so their
            // units are mutually convertible.
            return Dimension.Time ^ -1;
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.Frequency" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public Frequency()
        {
        }

        #endregion
    }
}
