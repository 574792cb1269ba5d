/*
 * Defines the concrete UnitPrefix classes for the decimal prefixes from kilo (1e3) down to nano
 * (1e-9), each sealed and answering with constants. Prefix gives the short form placed before a
 * unit symbol, Symbol the long name, and Value the multiplier. The list has no prefixes for 1e-4
 * or 1e-5, so micro follows milli directly. All three methods return literals, so repeated calls
 * always give the same result.
 */
namespace Physics
{
    /// <summary>
    /// Decimal prefix kilo, 1e3.
    /// </summary>
    public sealed class Kilo : UnitPrefix
    {
        public override string Prefix()
        {
            return "k";
        }

        public override string Symbol()
        {
            return "Kilo";
        }

        public override double Value()
        {
            return 1e3;
        }
    }

    /// <summary>
    /// Decimal prefix hecto, 1e2.
    /// </summary>
    public sealed class Hecto : UnitPrefix
    {
        public override string Prefix()
        {
            return "h";
        }

        public override string Symbol()
        {
            return "Hecto";
        }

        public override double Value()
        {
            return 1e2;
        }
    }

    /// <summary>
    /// Decimal prefix deca, 1e1.
    /// </summary>
    public sealed class Deca : UnitPrefix
    {
        /// <summary>
        /// "da" is the only two-character short form here, so code that reads a prefix from a unit
        /// text cannot assume that prefixes are one character long.
        /// </summary>
        public override string Prefix()
        {
            return "da";
        }

        public override string Symbol()
        {
            return "Deca";
        }

        public override double Value()
        {
            return 1e1;
        }
    }

    /// <summary>
    /// Decimal prefix deci, 1e-1.
    /// </summary>
    public sealed class Deci : UnitPrefix
    {
        public override string Prefix()
        {
            return "d";
        }

        public override string Symbol()
        {
            return "Deci";
        }

        /// <summary>
        /// 1e-1 and the other negative powers of ten are not exact binary doubles, so products with
        /// them may carry rounding. The positive powers 1e1, 1e2 and 1e3 are exact.
        /// </summary>
        public override double Value()
        {
            return 1e-1;
        }
    }

    /// <summary>
    /// Decimal prefix centi, 1e-2.
    /// </summary>
    public sealed class Centi : UnitPrefix
    {
        public override string Prefix()
        {
            return "c";
        }

        public override string Symbol()
        {
            return "Centi";
        }

        public override double Value()
        {
            return 1e-2;
        }
    }

    /// <summary>
    /// Decimal prefix milli, 1e-3.
    /// </summary>
    public sealed class Milli : UnitPrefix
    {
        public override string Prefix()
        {
            return "m";
        }

        public override string Symbol()
        {
            return "Milli";
        }

        public override double Value()
        {
            return 1e-3;
        }
    }

    /// <summary>
    /// Decimal prefix micro, 1e-6.
    /// </summary>
    public sealed class Micro : UnitPrefix
    {
        /// <summary>
        /// The escape is the Greek small mu, the same character as Symbols.GreekMu, so this short
        /// form is not ASCII.
        /// </summary>
        public override string Prefix()
        {
            return "\u03BC";
        }

        public override string Symbol()
        {
            return "Micro";
        }

        public override double Value()
        {
            return 1e-6;
        }
    }

    /// <summary>
    /// Decimal prefix nano, 1e-9.
    /// </summary>
    public sealed class Nano : UnitPrefix
    {
        public override string Prefix()
        {
            return "n";
        }

        public override string Symbol()
        {
            return "Nano";
        }

        public override double Value()
        {
            return 1e-9;
        }
    }
}
