/*
 * Shared error-message prefixes; callers append a colon and specific detail before throwing.
 */
namespace Physics.Values
{
    public static class Messages
    {
        public static readonly string UnitConversionError = "Error of Unit conversion";

        public static readonly string ValueParsingError = "Error of Physical value parsing";
    }
}
