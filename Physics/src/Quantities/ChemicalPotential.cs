namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>ChemicalPotential</c>.
    /// </summary>
    public sealed class ChemicalPotential : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Chemical potential";
        }

        protected override string GetSymbol()
        {
            // The mu character is also used by Permeability, so a symbol alone does not pick out
            // this quantity.
            return Symbols.GreekMu.ToString();
        }

        protected override Dimension GetDimension()
        {
            // M·L²·T⁻²·N⁻¹ is the same as MolarHeatCapacity, so their units are mutually
            // convertible.
            return Dimension.Mass * (Dimension.Length ^ 2) / ((Dimension.Time ^ 2) * Dimension.AmountOfSubstance);
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.ChemicalPotential" /> class.
        /// </summary>
        /// <summary>        
        /// This quantity is also known as μ.
        /// </summary>
        /// </summary>
        public ChemicalPotential()
        {
        }

        #endregion
    }
}
