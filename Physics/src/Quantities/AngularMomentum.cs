namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>AngularMomentum</c>.
    /// </summary>
    public sealed class AngularMomentum : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Angular momentum";
        }

        protected override string GetSymbol()
        {
            // The symbol "L" is also used by Radiance, so a symbol alone does not identify this
            // quantity.
            return "L";
        }

        protected override Dimension GetDimension()
        {
            // M·L²·T⁻¹ is the same dimension as Spin, so units of the two are mutually
            // convertible.
            return Dimension.Mass * (Dimension.Length ^ 2) / Dimension.Time;
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.AngularMomentum" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public AngularMomentum()
        {
        }

        #endregion
    }
}
