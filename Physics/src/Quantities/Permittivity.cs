namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>Permittivity</c>.
    /// </summary>
    public sealed class Permittivity : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Permittivity";
        }

        protected override string GetSymbol()
        {
            // The epsilon character is also used by Strain, so a symbol alone does not pick out
            // this quantity.
            return Symbols.GreekEpsilon.ToString();
        }

        protected override Dimension GetDimension()
        {
            // F/m is I²·T⁴·M⁻¹·L⁻³.
            return (Dimension.ElectricCurrent ^ 2) * (Dimension.Time ^ 4) / (Dimension.Mass * (Dimension.Length ^ 3));
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.Permittivity" /> class.
        /// </summary>
        /// <summary>        
        /// This quantity is also known as ε.
        /// </summary>
        /// </summary>
        public Permittivity()
        {
        }

        #endregion
    }
}
