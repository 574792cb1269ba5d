namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>Illuminance</c>.
    /// </summary>
    public sealed class Illuminance : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Illuminance";
        }

        protected override string GetSymbol()
        {
            // The two-letter string "Ev" is the symbol, and no other quantity in this set uses it.
            return "Ev";
        }

        protected override Dimension GetDimension()
        {
            // Luminous intensity times solid angle over length squared gives J·Ω·L⁻².
            return Dimension.LuminousIntensity * Dimension.SolidAngle / (Dimension.Length ^ 2);
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.Illuminance" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public Illuminance()
        {
        }

        #endregion
    }
}
