namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>Density</c>.
    /// </summary>
    public sealed class Density : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Density";
        }

        protected override string GetSymbol()
        {
            // The symbol is the Greek rho character, which AreaDensity and LinearDensity also
            // start with.
            return Symbols.GreekRho.ToString();
        }

        protected override Dimension GetDimension()
        {
            // Mass over length cubed gives M·L⁻³. The parentheses make the cube apply before the
            // division.
            return Dimension.Mass / (Dimension.Length ^ 3);
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.Density" /> class.
        /// </summary>
        /// <summary>        
        /// This quantity is also known as ρ.
        /// </summary>
        /// </summary>
        public Density()
        {
        }

        #endregion
    }
}
