namespace Physics.Units
{
    /// <summary>
    /// A system of units that names the standard unit of a dimension.
    /// </summary>
    public abstract class MeasurementSystem
    {
        /// <summary>
        /// Returns the standard unit of the dimension, or null.
        /// </summary>
        public abstract Unit CreateStandardUnit(Dimension d);
    }
}
