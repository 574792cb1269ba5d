namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>Work</c>.
    /// </summary>
    public sealed class Work : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Work";
        }

        protected override string GetSymbol()
        {
            // The symbol "W" is also used by Weight and Power, so a symbol alone does not pick out
            // Work.
            return "W";
        }

        protected override Dimension GetDimension()
        {
            // The expression is the same as Energy's, so work and energy units convert freely into
            // each other.
            return Dimension.Mass * (Dimension.Length ^ 2) / (Dimension.Time ^ 2);
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.Work" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public Work()
        {
        }

        #endregion
    }
}
