namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>Force</c>.
    /// </summary>
    public sealed class Force : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Force";
        }

        protected override string GetSymbol()
        {
            // The symbol "F" is also used by Frequency and Flow, so a symbol alone does not
            // identify Force.
            return "F";
        }

        protected override Dimension GetDimension()
        {
            // Mass times length over time squared gives M·L·T⁻², shared with Weight.
            return Dimension.Mass * Dimension.Length / (Dimension.Time ^ 2);
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.Force" /> class.
        /// </summary>
        /// <summary>        
        /// </summary>
        /// </summary>
        public Force()
        {
        }

        #endregion
    }
}
