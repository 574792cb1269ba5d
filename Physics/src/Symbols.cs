namespace Physics
{
    /// <summary>
    /// Signs and symbols of unit and dimension texts.
    /// </summary>
    public static class Symbols
    {
        /// <summary>
        /// One zero exponent per physical dimension.
        /// </summary>
        public static readonly int[] ZeroDimensionExponents = new int[11];

        /// <summary>
        /// Message of the exception for combining different dimensions.
        /// </summary>
        public const string DifferentDimensionsError = "Different dimensions";

        /// <summary>
        /// Symbols of the physical dimensions in the order of <see cref="PhysicalDimension"/>; the first is the dimensionless "1".
        /// </summary>
        public static readonly string[] DimensionSymbols = { "1", "L", "T", "M", "\u0398", "I", "N", "J", "B", "\u03B1", "\u03A9" };

        /// <summary>
        /// Dimensions that may be left out when units are compared: plane and solid angle.
        /// </summary>
        public static readonly bool[] DimensionVirtualities = { false, false, false, false, false, false, false, false, false, true, true };

        /// <summary>
        /// Sign between units and between a number and its unit.
        /// </summary>
        public const char UnitSeparationSign = ' ';

        /// <summary>
        /// Sign before an exponent.
        /// </summary>
        public const char UnitExponentSign = '^';

        /// <summary>
        /// Sign between numerator and denominator.
        /// </summary>
        public const char UnitFractionSign = '/';

        /// <summary>
        /// Sign before a subscript, as in g_0.
        /// </summary>
        public const char UnitSubscriptSign = '_';

        /// <summary>
        /// Degree sign.
        /// </summary>
        public const char UnitDegreeSign = '\u00B0';

        /// <summary>
        /// Arc minute sign.
        /// </summary>
        public const char UnitMinuteSign = '\u2032';

        /// <summary>
        /// Arc second sign.
        /// </summary>
        public const char UnitSecondSign = '\u2033';

        /// <summary>
        /// Per mille sign.
        /// </summary>
        public const char UnitPermilleSign = '\u2030';

        /// <summary>
        /// Angstrom sign.
        /// </summary>
        public const char UnitAngstromSign = '\u00C5';

        /// <summary>
        /// Radians in a degree.
        /// </summary>
        public const double RadianInDegree = System.Math.PI / 180;

        /// <summary>
        /// Radians in an arc minute.
        /// </summary>
        public const double RadianInMinute = System.Math.PI / 10800;

        /// <summary>
        /// Radians in an arc second.
        /// </summary>
        public const double RadianInSecond = System.Math.PI / 648000;

        /// <summary>
        /// Greek letters used in symbols.
        /// </summary>
        public const char GreekAlpha = '\u03B1', GreekOmega = '\u03C9', GreekRho = '\u03C1', GreekMu = '\u03BC', GreekPhi = '\u03C6',
            GreekTau = '\u03C4', GreekEpsilon = '\u03B5', GreekSigma = '\u03C3', GreekEta = '\u03B7', GreekLambda = '\u03BB';

        /// <summary>
        /// Subscript digits 0 to 9.
        /// </summary>
        public const string SubscriptDigits = "\u2080\u2081\u2082\u2083\u2084\u2085\u2086\u2087\u2088\u2089";

        /// <summary>
        /// Superscript digits 0 to 9.
        /// </summary>
        public const string SuperscriptDigits = "\u2070\u00B9\u00B2\u00B3\u2074\u2075\u2076\u2077\u2078\u2079";

        /// <summary>
        /// Superscript and subscript signs.
        /// </summary>
        public const char SuperscriptPlus = '\u207A', SuperscriptMinus = '\u207B', SubscriptPlus = '\u208A', SubscriptMinus = '\u208B', SubscriptEuler = '\u2091';
    }
}
