namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>RadiantIntensity</c>.
    /// </summary>
    public sealed class RadiantIntensity : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Radiant intensity";
        }

        protected override string GetSymbol()
        {
            // Lower-case "l" is the symbol, so it does not clash with the upper-case "L" of
            // Radiance.
            return "l";
        }

        protected override Dimension GetDimension()
        {
            // This is Radiance's expression with an extra L² factor, giving M·L²·T⁻³·Ω⁻¹.
            return Dimension.Mass * (Dimension.Length ^ 2) / ((Dimension.Time ^ 3) * Dimension.SolidAngle);
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.RadiantIntensity" /> class.
        /// </summary>
        /// <summary>        
        /// This quantity is also known as l.
        /// </summary>
        /// </summary>
        public RadiantIntensity()
        {
        }

        #endregion
    }
}
