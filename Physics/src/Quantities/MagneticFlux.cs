namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>MagneticFlux</c>.
    /// </summary>
    public sealed class MagneticFlux : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Magnetic flux";
        }

        protected override string GetSymbol()
        {
            // The two-letter string "MF" is the symbol, and MagneticField's "MFi" begins with the
            // same two letters.
            return "MF";
        }

        protected override Dimension GetDimension()
        {
            // Negative exponents give M·L²·I⁻¹·T⁻², which is one time power above
            // ElectricPotential.
            return Dimension.Mass * (Dimension.Length ^ 2) * (Dimension.ElectricCurrent ^ -1) * (Dimension.Time ^ -2);
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.MagneticFlux" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public MagneticFlux()
        {
        }

        #endregion
    }
}
