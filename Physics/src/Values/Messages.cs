/*
 * Fixed error texts for failed unit conversion and failed physical value parsing.
 */
namespace Physics.Values
{
    public static class Messages
    {
        public static readonly string UnitConversionError = "Error of Unit conversion";
        public static readonly string ValueParsingError = "Error of Physical value parsing";
    }
}
