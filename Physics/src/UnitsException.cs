using System;
using NRTE;

namespace Physics
{
    /// <summary>
    /// Exception that represents dimensional inconsistency
    /// </summary>
    [Serializable()]
    public class DifferentDimensionsException : System.Exception
    {
        /// <summary>
        /// Sets message
        /// </summary>
        /// <param name="message">Exception message</param>
        public DifferentDimensionsException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Sets message and inner exception
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="innerException">Inner exception</param>
        public DifferentDimensionsException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Exception that represents unit inconsistency
    /// </summary>
    [Serializable()]
    public class UnitConversionException : System.Exception
    {
        /// <summary>
        /// Sets message
        /// </summary>
        /// <param name="message">Exception message</param>
        public UnitConversionException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Sets message and inner exception
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="innerException">Inner exception</param>
        public UnitConversionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Exception that represents uncovertibility of units
    /// </summary>
    [Serializable()]
    public class UnitsUnconvertibleException : System.Exception
    {
        /// <summary>
        /// Sets message
        /// </summary>
        /// <param name="message">Exception message</param>
        public UnitsUnconvertibleException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Sets message and inner exception
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="innerException">Inner exception</param>
        public UnitsUnconvertibleException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Exception that represents math inconsistency
    /// </summary>
    [Serializable()]
    public class UnitsOperationException : System.Exception
    {
        /// <summary>
        /// Sets message
        /// </summary>
        /// <param name="message">Exception message</param>
        public UnitsOperationException(string message)
            : base(message)
        {
        }
    
        /// <summary>
        /// Sets message and inner exception
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="innerException">Inner exception</param>
        public UnitsOperationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Exception that represents non-scalability
    /// </summary>
    [Serializable()]
    public class UnitNotScalableException : System.Exception
    {
        /// <summary>
        /// Sets message
        /// </summary>
        /// <param name="message">Exception message</param>
        public UnitNotScalableException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Sets message and inner exception
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="innerException">Inner exception</param>
        public UnitNotScalableException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Exception that represents mathematically incorrect exponentiation 
    /// </summary>
    [Serializable()]
    public class UnitsExponentiationException : System.Exception
    {
        /// <summary>
        /// Sets message
        /// </summary>
        /// <param name="message">Exception message</param>
        public UnitsExponentiationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Sets message and inner exception
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="innerException">Inner exception</param>
        public UnitsExponentiationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
