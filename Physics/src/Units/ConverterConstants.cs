namespace Physics.Units
{
    /// <summary>
    /// Conversion of value between Units
    /// </summary>
    /// <param name="value">value to be converted</param>
    /// <returns>converted value</returns>
    public delegate double Conversion(double value);

	/// <summary>
	/// Message texts that the converters put in their exceptions, sometimes with the unit type name
	/// appended.
	/// </summary>
	public static class ConverterConstants
	{
        /// <summary>
        /// Message if multiple fraction sign used
        /// </summary>
        public const string MultipleFraction = "Multiple fraction sign is not allowed";

        /// <summary>
        /// Message if unknown unit
        /// </summary>
        public const string UnknownUnit = "Unknown unit";

        /// <summary>
        /// Message if unknown unit type
        /// </summary>
        public const string UnknownUnitType = "Unknown unit type";

        /// <summary>
        /// Message if no units
        /// </summary>
        public const string NoUnits = "No unit constructed";

        /// <summary>
        /// Message if null unit
        /// </summary>
        public const string NullUnit = "Null unit";
	}
}
