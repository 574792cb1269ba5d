namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>Speed</c>.
    /// </summary>
    public sealed class Speed : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Speed";
        }

        /// <summary>
        /// The symbol "V" is also used by Volume, so a symbol alone does not identify Speed.
        /// </summary>
        protected override string GetSymbol()
        {
            return "V";
        }

        protected override Dimension GetDimension()
        {
            // Length divided by time gives L·T⁻¹. The division operator subtracts exponents, so
            // time ends up at -1.
            return Dimension.Length / Dimension.Time;
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.Speed" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public Speed()
        {
        }

        #endregion
    }
}
