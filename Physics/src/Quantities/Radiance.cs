namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>Radiance</c>.
    /// </summary>
    public sealed class Radiance : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Radiance";
        }

        protected override string GetSymbol()
        {
            // The symbol "L" is also used by AngularMomentum, so lookups must not rely on the
            // symbol.
            return "L";
        }

        protected override Dimension GetDimension()
        {
            // Solid angle is its own dimension here, giving M·T⁻³·Ω⁻¹.
            return Dimension.Mass / ((Dimension.Time ^ 3) * Dimension.SolidAngle);
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.Radiance" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public Radiance()
        {
        }

        #endregion
    }
}
