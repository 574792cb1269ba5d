namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>Entropy</c>.
    /// </summary>
    public sealed class Entropy : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Entropy";
        }

        protected override string GetSymbol()
        {
            // The symbol "S" is also used by Spin, so symbols are not unique across quantities.
            return "S";
        }

        protected override Dimension GetDimension()
        {
            // The divisions apply left to right, so temperature ends up at exponent -1, giving
            // M·L²·T⁻²·Θ⁻¹.
            return Dimension.Mass * (Dimension.Length ^ 2) / (Dimension.Time ^ 2) / Dimension.Temperature;
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.Entropy" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public Entropy()
        {
        }

        #endregion
    }
}
