namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>AngularAcceleration</c>.
    /// </summary>
    public sealed class AngularAcceleration : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Angular Acceleration";
        }

        protected override string GetSymbol()
        {
            // The symbol is the Greek alpha character from Symbols, turned into a string on each
            // call.
            return Symbols.GreekAlpha.ToString();
        }

        protected override Dimension GetDimension()
        {
            // Plane angle over time squared gives angle·T⁻². The angle keeps it apart from linear
            // acceleration (L·T⁻²).
            return Dimension.PlaneAngle / (Dimension.Time ^ 2);
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.AngularAcceleration" /> class.
        /// </summary>
        /// <summary>        
        /// This quantity is also known as α.
        /// </summary>
        /// </summary>
        public AngularAcceleration()
        {
        }

        #endregion
    }
}
