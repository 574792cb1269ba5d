using Physics;

namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>AreaDensity</c>.
    /// </summary>
    public sealed class AreaDensity : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Area Density";
        }

        protected override string GetSymbol()
        {
            // The rho character is followed by the subscript digit at index 2, so the printed
            // symbol reads as rho with subscript 2.
            return string.Concat(Symbols.GreekRho, Symbols.SubscriptDigits[2]);
        }

        protected override Dimension GetDimension()
        {
            // Mass over length squared gives M·L⁻². The parentheses make the square apply before
            // dividing.
            return Dimension.Mass / (Dimension.Length ^ 2);
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.AreaDensity" /> class.
        /// </summary>
        /// <summary>        
        /// This quantity is also known as ρ2.
        /// </summary>
        /// </summary>
        public AreaDensity()
        {
        }

        #endregion
    }
}
