/*
 * Percent and per mille as dimensionless units. Each supplies names, a symbol, a zero delta and a
 * scale factor, so 50 % maps to 0.5 and 5 ‰ to 0.005.
 */
namespace Physics.Units
{
    public sealed class Percent: DimensionlessUnit
    {
        protected override double GetDelta()
        {
            // With a zero delta, conversion is a pure multiplication by the factor.
            return 0.0;
        }

        protected override double GetFactor()
        {
            return 0.01;
        }

        protected override string GetName()
        {
            return "Percent";
        }

        protected override string GetPlural()
        {
            return "Percents";
        }

        protected override string GetSymbol()
        {
            return "%";
        }
    }

    public sealed class Permille : DimensionlessUnit
    {
        protected override double GetDelta()
        {
            return 0.0;
        }

        protected override double GetFactor()
        {
            return 0.001;
        }

        protected override string GetName()
        {
            return "Per mille";
        }

        protected override string GetPlural()
        {
            return "Per milles";
        }

        protected override string GetSymbol()
        {
            // The per mille sign is a single character from the shared Symbols table, so ToString
            // turns it into a one-character symbol string.
            return Symbols.UnitPermilleSign.ToString();
        }
    }
}
