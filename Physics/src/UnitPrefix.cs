namespace Physics
{
    /// <summary>
    /// A prefix that multiplies a unit, such as kilo in km.
    /// </summary>
    public abstract class UnitPrefix
    {
        /// <summary>
        /// Short form written before the unit symbol, such as "k".
        /// </summary>
        public abstract string Prefix();

        /// <summary>
        /// Long form written before the unit name, such as "Kilo".
        /// </summary>
        public abstract string Symbol();

        /// <summary>
        /// Multiplier of the prefix, such as 1000.
        /// </summary>
        public abstract double Value();
    }
}
