namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>Acceleration</c>.
    /// </summary>
    public sealed class Acceleration : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Acceleration";
        }

        protected override string GetSymbol()
        {
            // Lower-case "a" is used here, so symbols are case-sensitive and this does not clash
            // with Area's "A".
            return "a";
        }

        protected override Dimension GetDimension()
        {
            // Time is squared before dividing, giving L·T⁻². Without the parentheses the operator
            // order would change the result.
            return Dimension.Length / (Dimension.Time ^ 2);
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.Acceleration" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public Acceleration()
        {
        }

        #endregion
    }
}
