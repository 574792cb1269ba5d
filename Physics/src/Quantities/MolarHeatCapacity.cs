namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>MolarHeatCapacity</c>.
    /// </summary>
    public sealed class MolarHeatCapacity : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Molar heat capacity";
        }

        protected override string GetSymbol()
        {
            // The letter "c" is concatenated with the mu character, so the printed symbol is two
            // characters long.
            return string.Concat("c", Symbols.GreekMu);
        }

        protected override Dimension GetDimension()
        {
            // J/(mol·K): the chemical potential's dimension over temperature.
            return Dimension.Mass * (Dimension.Length ^ 2) / ((Dimension.Time ^ 2) * Dimension.AmountOfSubstance * Dimension.Temperature);
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.MolarHeatCapacity" /> class.
        /// </summary>
        /// <summary>        
        /// This quantity is also known as cμ.
        /// </summary>
        /// </summary>
        public MolarHeatCapacity()
        {
        }

        #endregion
    }
}
