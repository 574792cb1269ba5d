namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>MolarConcentration</c>.
    /// </summary>
    public sealed class MolarConcentration : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Molar concentration";
        }

        protected override string GetSymbol()
        {
            // The symbol "C" is also used by Capacitance, so a symbol alone does not pick out this
            // quantity.
            return "C";
        }

        protected override Dimension GetDimension()
        {
            // Amount of substance over length cubed gives N·L⁻³. The parentheses make the cube
            // apply first.
            return Dimension.AmountOfSubstance / (Dimension.Length ^ 3);
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.MolarConcentration" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public MolarConcentration()
        {
        }

        #endregion
    }
}
