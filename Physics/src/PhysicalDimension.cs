namespace Physics
{
	/// <summary>
	/// Physical dimension
	/// </summary>
	public enum PhysicalDimension
	{
        /// <summary>
        /// Dimensionless
        /// </summary>
		Dimensionless = 0,
        /// <summary>
        /// Length
        /// </summary>
		Length = 1,
        /// <summary>
        /// Time
        /// </summary>
		Time = 2,
        /// <summary>
        /// Mass
        /// </summary>
		Mass = 3,
        /// <summary>
        /// Temperature
        /// </summary>
		Temperature = 4,
        /// <summary>
        /// Electric current
        /// </summary>
		ElectricCurrent = 5,
        /// <summary>
        /// Amount of substance
        /// </summary>
		AmountOfSubstance = 6,
        /// <summary>
        /// Luminous intensity
        /// </summary>
		LuminousIntensity = 7,
        /// <summary>
        /// Information
        /// </summary>
		Information = 8,
        /// <summary>
        /// Plane angle
        /// </summary>
		PlaneAngle = 9,
        /// <summary>
        /// Solid angle
        /// </summary>
		SolidAngle = 10,
	}
}
