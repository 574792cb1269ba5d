namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>EnergyDensity</c>.
    /// </summary>
    public sealed class EnergyDensity : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Energy density";
        }

        protected override string GetSymbol()
        {
            // The letter "E" is concatenated with the rho character, so the printed symbol is two
            // characters long.
            return string.Concat("E", Symbols.GreekRho);
        }

        protected override Dimension GetDimension()
        {
            // The denominator (T²·L) is divided out as a whole, giving M·L⁻¹·T⁻², the same as
            // Pressure.
            return Dimension.Mass / ((Dimension.Time ^ 2) * Dimension.Length);
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.EnergyDensity" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public EnergyDensity()
        {
        }

        #endregion
    }
}
