namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>HeatFluxDensity</c>.
    /// </summary>
    public sealed class HeatFluxDensity : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Heat flux density";
        }

        protected override string GetSymbol()
        {
            // The letter "Q" is concatenated with the phi character, so the printed symbol is two
            // characters long.
            return string.Concat("Q", Symbols.GreekPhi);
        }

        protected override Dimension GetDimension()
        {
            // Mass over time cubed gives M·T⁻³. The parentheses make the cube apply before the
            // division.
            return Dimension.Mass / (Dimension.Time ^ 3);
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.HeatFluxDensity" /> class.
        /// </summary>
        /// <summary>        
        /// This quantity is also known as Qφ.
        /// </summary>
        /// </summary>
        public HeatFluxDensity()
        {
        }

        #endregion
    }
}
