namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>Wavenumber</c>.
    /// </summary>
    public sealed class Wavenumber : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Wavenumber";
        }

        protected override string GetSymbol()
        {
            // Lower-case "k" is shared with ThermalConductivity, so symbols are not unique across
            // quantities.
            return "k";
        }

        protected override Dimension GetDimension()
        {
            // Length to the power -1 gives L⁻¹, the reciprocal of Wavelength's dimension.
            return Dimension.Length ^ -1;
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.Wavenumber" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public Wavenumber()
        {
        }

        #endregion
    }
}
