namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>SurfaceTension</c>.
    /// </summary>
    public sealed class SurfaceTension : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Surface tension";
        }

        protected override string GetSymbol()
        {
            // Upper-case "Y" is the symbol here, and no other quantity in this set uses it.
            return "Y";
        }

        protected override Dimension GetDimension()
        {
            // Mass over time squared gives M·T⁻². Irradiance returns the same expression, so their
            // units are mutually convertible.
            return Dimension.Mass / (Dimension.Time ^ 2);
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.SurfaceTension" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public SurfaceTension()
        {
        }

        #endregion
    }
}
