using System;

namespace Mathematics.LA
{
    /// <summary>
    /// Calculation problem exception.
    /// </summary>
    public class ESolver : Exception
    {
        /// <summary>
        /// Redefinition.
        /// </summary>
        public ESolver(string message) : base(message) { }

        /// <summary>
        /// Redefinition.
        /// </summary>
        public ESolver(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// Zero element exception.
    /// </summary>
    public class EZeroElement : ESolver
    {
        /// <summary>
        /// Redefinition.
        /// </summary>
        public EZeroElement(int row) : base("Zero element on the Main Diagonal. Row: " + row.ToString() + ".")
        {
        }
    }
}
