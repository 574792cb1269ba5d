/*
 * Defines two absorbed-dose units: the gray as joule per kilogram, and the rad as a gray term
 * scaled by 0.01. Rad builds a new Gray inside its own RecreateUnits, so its expansion passes
 * through Gray's joule and kilogram terms.
 */
namespace Physics.Units
{
    public sealed class Gray : DerivedUnit
    {
        protected override string GetName()
        {
            return "Gray";
        }

        protected override string GetPlural()
        {
            return "Grays";
        }

        protected override string GetSymbol()
        {
            return "Gy";
        }

        protected override void RecreateUnits()
        {
            // These are the same two terms Sievert uses, so only the class tells the two apart.
            fUnits = new ExponentUnit[2];
            fUnits[0] = new ExponentUnit(new Joule(), 1);
            fUnits[1] = new ExponentUnit(new Kilogram(), -1);
        }
    }

    public sealed class Rad : DerivedUnit
    {
        protected override string GetName()
        {
            return "Rad";
        }

        protected override string GetPlural()
        {
            return "Rads";
        }

        protected override string GetSymbol()
        {
            return "Rad";
        }

        protected override void RecreateUnits()
        {
            // The 0.01 factor follows 1 rad = 0.01 Gy.
            fUnits = new ExponentUnit[1];
            fUnits[0] = new ExponentUnit(new Gray(), 1, null, 0.01d);
        }
    }
}
