namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>Strain</c>.
    /// </summary>
    public sealed class Strain : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Strain";
        }

        protected override string GetSymbol()
        {
            // The symbol is the Greek epsilon character, which Permittivity also uses.
            return Symbols.GreekEpsilon.ToString();
        }

        protected override Dimension GetDimension()
        {
            // Strain has no dimension. When printed, PhysicalValue.ToString leaves out the unit
            // for dimensionless values.
            return Dimension.Dimensionless;
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.Strain" /> class.
        /// </summary>
        /// <summary>        
        /// This quantity is also known as ε.
        /// </summary>
        /// </summary>
        public Strain()
        {
        }

        #endregion
    }
}
