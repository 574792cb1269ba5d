namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>Spin</c>.
    /// </summary>
    public sealed class Spin : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Spin";
        }

        protected override string GetSymbol()
        {
            // The symbol "S" is also used by Entropy, so lookups must not rely on the symbol.
            return "S";
        }

        protected override Dimension GetDimension()
        {
            // The factors are written in a different order from AngularMomentum but reduce to the
            // same M·L²·T⁻¹.
            return (Dimension.Length ^ 2) * Dimension.Mass / Dimension.Time;
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.Spin" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public Spin()
        {
        }

        #endregion
    }
}
