namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>Stress</c>.
    /// </summary>
    public sealed class Stress : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Stress";
        }

        protected override string GetSymbol()
        {
            // The symbol is the Greek sigma character from Symbols, turned into a string on each
            // call.
            return Symbols.GreekSigma.ToString();
        }

        protected override Dimension GetDimension()
        {
            // This is the same M·L⁻¹·T⁻² expression as Pressure, so stress and pressure units
            // convert into each other.
            return Dimension.Mass / (Dimension.Length * (Dimension.Time ^ 2));
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.Stress" /> class.
        /// </summary>
        /// <summary>        
        /// This quantity is also known as σ.
        /// </summary>
        /// </summary>
        public Stress()
        {
        }

        #endregion
    }
}
