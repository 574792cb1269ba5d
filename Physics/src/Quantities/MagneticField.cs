namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>MagneticField</c>.
    /// </summary>
    public sealed class MagneticField : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Magnetic field";
        }

        protected override string GetSymbol()
        {
            // The three-letter string "MFi" is the symbol, which starts with MagneticFlux's "MF".
            return "MFi";
        }

        protected override Dimension GetDimension()
        {
            // M·I⁻¹·T⁻² has no length factor and equals MagneticFluxDensity's result, so their
            // units are mutually convertible.
            return Dimension.Mass * (Dimension.ElectricCurrent ^ -1) * (Dimension.Time ^ -2);
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.MagneticField" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public MagneticField()
        {
        }

        #endregion
    }
}
