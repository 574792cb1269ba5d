namespace Physics.Units
{
	/// <summary>
	/// Base class for all physical properties
	/// </summary>
	public abstract class PhysicalProperty
	{
        /// <summary>
        /// Constructor
        /// </summary>
		public PhysicalProperty() : base()
		{
		}
	}
}
