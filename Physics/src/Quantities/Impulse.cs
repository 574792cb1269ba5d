namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>Impulse</c>.
    /// </summary>
    public sealed class Impulse : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Impulse";
        }

        protected override string GetSymbol()
        {
            // Lower-case "p" is also used by ElectricDipole, so symbols are not unique across
            // quantities.
            return "p";
        }

        protected override Dimension GetDimension()
        {
            // Mass times length over time gives M·L·T⁻¹, a momentum dimension.
            return Dimension.Mass * Dimension.Length / Dimension.Time;
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.Impulse" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public Impulse()
        {
        }

        #endregion
    }
}
