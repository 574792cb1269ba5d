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
            // M·T⁻² is the same as SurfaceTension, so their units are mutually convertible.
            return Dimension.Mass / (Dimension.Time ^ 2);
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
