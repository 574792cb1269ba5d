using System;
using Physics.Units;

namespace Physics.Values
{
    /// <summary>
    /// opeartion values - unit, v1 and v2
    /// </summary>
    public class BinaryOperationValues<T1, T2>
    {
        /// <summary>
        /// Result unit
        /// </summary>
        public Unit unit;

        /// <summary>
        /// Convert first value to result unit
        /// </summary>
        public T1 v1;

        /// <summary>
        /// Convert seconf value to result unit
        /// </summary>
        public T2 v2;
    }
}
