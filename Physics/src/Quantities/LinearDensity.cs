using Physics;

namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>LinearDensity</c>.
    /// </summary>
    public sealed class LinearDensity : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Linear Density";
        }

        protected override string GetSymbol()
        {
            // The rho character is followed by the subscript digit at index 1, so the printed
            // symbol reads as rho with subscript 1.
            return string.Concat(Symbols.GreekRho, Symbols.SubscriptDigits[1]);
        }

        protected override Dimension GetDimension()
        {
            // Mass over length gives M·L⁻¹, one length power below AreaDensity.
            return Dimension.Mass / Dimension.Length;
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.LinearDensity" /> class.
        /// </summary>
        /// <summary>        
        /// This quantity is also known as ρ1.
        /// </summary>
        /// </summary>
        public LinearDensity()
        {
        }

        #endregion
    }
}
