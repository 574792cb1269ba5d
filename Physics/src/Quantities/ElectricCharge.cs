namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>ElectricCharge</c>.
    /// </summary>
    public sealed class ElectricCharge : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Electric charge";
        }

        protected override string GetSymbol()
        {
            // Upper-case "Q" is also used by Heat, so a symbol alone does not identify this
            // quantity.
            return "Q";
        }

        protected override Dimension GetDimension()
        {
            // Current times time gives I·T, the dimension the coulomb reduces to.
            return Dimension.ElectricCurrent * Dimension.Time;
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.ElectricCharge" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public ElectricCharge()
        {
        }

        #endregion
    }
}
