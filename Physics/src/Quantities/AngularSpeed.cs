namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>AngularSpeed</c>.
    /// </summary>
    public sealed class AngularSpeed : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Angular Speed";
        }

        /// <summary>
        /// The symbol is a single Greek character taken from Symbols and turned into a string on
        /// each call.
        /// </summary>
        protected override string GetSymbol()
        {
            return Symbols.GreekOmega.ToString();
        }

        protected override Dimension GetDimension()
        {
            // Plane angle is kept as its own dimension, so this differs from Frequency (T⁻¹) and
            // from plain speed.
            return Dimension.PlaneAngle / Dimension.Time;
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.AngularSpeed" /> class.
        /// </summary>
        /// <summary>        
        /// This quantity is also known as ω.
        /// </summary>
        /// </summary>
        public AngularSpeed()
        {
        }

        #endregion
    }
}
