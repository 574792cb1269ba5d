namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>Viscosity</c>.
    /// </summary>
    public sealed class Viscosity : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Viscosity";
        }

        protected override string GetSymbol()
        {
            // The symbol is the Greek eta character from Symbols, turned into a string on each
            // call.
            return Symbols.GreekEta.ToString();
        }

        protected override Dimension GetDimension()
        {
            // Negative exponents are used instead of division. The result is M·L⁻¹·T⁻¹.
            return Dimension.Mass * (Dimension.Length ^ -1) * (Dimension.Time ^ -1);
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.Viscosity" /> class.
        /// </summary>
        /// <summary>        
        /// This quantity is also known as η.
        /// </summary>
        /// </summary>
        public Viscosity()
        {
        }

        #endregion
    }
}
