using NRTE;

namespace Physics.Units
{
    /// <summary>
    /// Derived unit
    /// </summary>
	public abstract class DerivedUnit : BaseDerivedUnit
	{
        /// <summary>
        /// Recreate all constructed units
        /// </summary>
        protected abstract void RecreateUnits();

        /// <summary>
        /// Recreate dictionaries
        /// </summary>
        protected override void RecreateData()
        {
            // Constructed units are rebuilt before the base registers data. If the order were
            // reversed, the registration could see stale units.
            RecreateUnits();
            base.RecreateData();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        protected DerivedUnit()
            : base()
        {
        }
	}
}
