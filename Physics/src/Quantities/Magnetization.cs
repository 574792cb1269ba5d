namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>Magnetization</c>.
    /// </summary>
    public sealed class Magnetization : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Magnetization";
        }

        protected override string GetSymbol()
        {
            // The symbol "M" is also used by Moment, so a symbol alone does not identify this
            // quantity.
            return "M";
        }

        protected override Dimension GetDimension()
        {
            // Current over length gives I·L⁻¹.
            return Dimension.ElectricCurrent / Dimension.Length;
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.Magnetization" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public Magnetization()
        {
        }

        #endregion
    }
}
