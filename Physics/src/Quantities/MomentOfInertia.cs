namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>MomentOfInertia</c>.
    /// </summary>
    public sealed class MomentOfInertia : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Moment of inertia";
        }

        protected override string GetSymbol()
        {
            // Upper-case "I" is the symbol here, and no other quantity in this set uses it.
            return "I";
        }

        protected override Dimension GetDimension()
        {
            // Mass times length squared gives M·L². The parentheses make the square apply before
            // the product.
            return Dimension.Mass * (Dimension.Length ^ 2);
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.MomentOfInertia" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public MomentOfInertia()
        {
        }

        #endregion
    }
}
