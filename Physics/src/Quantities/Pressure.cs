using Physics;

namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>Pressure</c>.
    /// </summary>
    public sealed class Pressure : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Pressure";
        }

        protected override string GetSymbol()
        {
            // The symbol "P" is also used by ElectricPotential, so symbols are not unique.
            return "P";
        }

        protected override Dimension GetDimension()
        {
            // The whole product in the denominator is divided out, giving M·L⁻¹·T⁻², the same as
            // Stress.
            return Dimension.Mass / (Dimension.Length * (Dimension.Time ^ 2));
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.Pressure" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public Pressure()
        {
        }

        #endregion
    }
}
