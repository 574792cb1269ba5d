namespace Physics.Quantities
{
    /// <summary>
    /// Defines the quantity of <c>Wavelength</c>.
    /// </summary>
    public sealed class Wavelength : DerivedQuantity
    {
        #region Instance methods

        protected override string GetName()
        {
            return "Wavelength";
        }

        protected override string GetSymbol()
        {
            // The symbol is the Greek lambda character from Symbols, turned into a string on each
            // call.
            return Symbols.GreekLambda.ToString();
        }

        protected override Dimension GetDimension()
        {
            // Wavelength has plain length as its dimension, so it converts with any length unit,
            // such as the metre.
            return Dimension.Length;
        }

        #endregion

        #region Instance constructors

        /// <summary>
        /// <summary>
        /// Initializes a new instance of the <see cref="Physics.Quantities.Wavelength" /> class.
        /// </summary>
        /// <summary>        
        /// This quantity is also known as λ.
        /// </summary>
        /// </summary>
        public Wavelength()
        {
        }

        #endregion
    }
}
