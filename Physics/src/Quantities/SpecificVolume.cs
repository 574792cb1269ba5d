namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>SpecificVolume</c>.
    /// </summary>
    public sealed class SpecificVolume : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Specific volume";
        }

        protected override string GetSymbol()
        {
            // Lower-case "v" keeps this apart from Volume's upper-case "V", so symbols are
            // case-sensitive.
            return "v";
        }

        protected override Dimension GetDimension()
        {
            // Length cubed over mass gives L³·M⁻¹, the reciprocal of Density's dimension.
            return (Dimension.Length ^ 3) / Dimension.Mass;
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.SpecificVolume" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public SpecificVolume()
        {
        }

        #endregion
    }
}
