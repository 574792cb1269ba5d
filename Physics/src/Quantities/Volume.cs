namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>Volume</c>.
    /// </summary>
    public sealed class Volume : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Volume";
        }

        /// <summary>
        /// The symbol "V" is also used by Speed, so a symbol alone does not pick out Volume.
        /// </summary>
        protected override string GetSymbol()
        {
            return "V";
        }

        protected override Dimension GetDimension()
        {
            // Volume is length cubed (L³), which is the dimension compatible units must reduce to.
            return Dimension.Length ^ 3;
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.Volume" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public Volume()
        {
        }

        #endregion
    }
}
