/*
 * Holds the display names under which the special-function expressions are built, taken either
 * from the NRTE symbol tables or written as plain strings. Each order-0 and order-1 Bessel name is
 * its kind letter followed by a subscript digit, so the Y0 name is "Y" plus the subscript-zero
 * character.
 */
using NRTE;

namespace Analytics.Special
{
    public static class Literals
    {
        /// <summary>
        /// Static fields initialise in textual order, so these index characters and the kind
        /// letters must stay above the composed Bessel names; otherwise those names would be built
        /// from default values.
        /// </summary>
        public static readonly char ZeroIndex = Symbols.SubscriptDigits[0];
        public static readonly char OneIndex = Symbols.SubscriptDigits[1];
        public static readonly string LogarithmIndex = Names.Logarithm;
        public static readonly string BetaName = Symbols.GreekLetterrs[1].ToString();
        public static readonly string GammaName = Symbols.GreekLetterrs[2].ToString();
        public static readonly string PolygammaName = Symbols.GreekLetterrs[46].ToString();
        public static readonly string ErrorName = "erf";
        public static readonly string ErrorComplementaryName = "erfc";
        public static readonly string ErrorInverseName = "erfi";
        public static readonly string BesselIName = "I";
        public static readonly string BesselJName = "J";
        public static readonly string BesselKName = "K";
        public static readonly string BesselYName = "Y";
        public static readonly string BesselI0Name = BesselIName + ZeroIndex;
        public static readonly string BesselJ0Name = BesselJName + ZeroIndex;
        public static readonly string BesselK0Name = BesselKName + ZeroIndex;
        public static readonly string BesselY0Name = BesselYName + ZeroIndex;
        public static readonly string BesselI1Name = BesselIName + OneIndex;
        public static readonly string BesselJ1Name = BesselJName + OneIndex;
        public static readonly string BesselK1Name = BesselKName + OneIndex;
        public static readonly string BesselY1Name = BesselYName + OneIndex;
        public static readonly string Legendre1Name = "P";
        /// <summary>
        /// This is the name that both Legendre derivative classes pass to the builder.
        /// </summary>
        public static readonly string Legendre2Name = "Q";
    }
}
