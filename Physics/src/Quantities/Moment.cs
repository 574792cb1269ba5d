namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>Moment</c>.
    /// </summary>
    public sealed class Moment : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Moment";
        }

        protected override string GetSymbol()
        {
            // The symbol "M" is also used by Magnetization, so a symbol alone does not identify
            // Moment.
            return "M";
        }

        protected override Dimension GetDimension()
        {
            // M·L²·T⁻² matches Energy, Work and Heat, so moment units convert into energy units.
            return Dimension.Mass * (Dimension.Length ^ 2) / (Dimension.Time ^ 2);
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.Moment" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public Moment()
        {
        }

        #endregion
    }
}
