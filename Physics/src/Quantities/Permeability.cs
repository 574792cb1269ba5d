namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>Permeability</c>.
    /// </summary>
    public sealed class Permeability : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Permeability";
        }

        protected override string GetSymbol()
        {
            // The mu character is also used by ChemicalPotential, so symbols are not unique across
            // quantities.
            return Symbols.GreekMu.ToString();
        }

        protected override Dimension GetDimension()
        {
            // H/m is M·L·T⁻²·I⁻².
            return Dimension.Mass * Dimension.Length / ((Dimension.Time ^ 2) * (Dimension.ElectricCurrent ^ 2));
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.Permeability" /> class.
        /// </summary>
        /// <summary>        
        /// This quantity is also known as μ.
        /// </summary>
        /// </summary>
        public Permeability()
        {
        }

        #endregion
    }
}
