namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>Irradiance</c>.
    /// </summary>
    public sealed class Irradiance : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Irradiance";
        }

        protected override string GetSymbol()
        {
            // The symbol "E" is also used by Energy, so a symbol alone does not identify this
            // quantity.
            return "E";
        }

        protected override Dimension GetDimension()
        {
            // W/m² is M·T⁻³, the same as HeatFluxDensity.
            return Dimension.Mass / (Dimension.Time ^ 3);
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.Irradiance" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public Irradiance()
        {
        }

        #endregion
    }
}
