/*
 * Defines two dose-equivalent units: the sievert as joule per kilogram, and the rem as a sievert
 * scaled by 0.01. The pair has the same structure as Gray and Rad.
 */
namespace Physics.Units
{
    public sealed class Sievert : DerivedUnit
    {
        protected override string GetName()
        {
            return "Sievert";
        }

        protected override string GetPlural()
        {
            return "Sieverts";
        }

        protected override string GetSymbol()
        {
            return "Sv";
        }

        protected override void RecreateUnits()
        {
            // J/kg is the same composition Gray uses, so nothing in these terms separates sievert
            // from gray; only the class type does.
            fUnits = new ExponentUnit[2];
            fUnits[0] = new ExponentUnit(new Joule(), 1);
            fUnits[1] = new ExponentUnit(new Kilogram(), -1);
        }
    }

    public sealed class RontgenEquivalentMan : DerivedUnit
    {
        protected override string GetName()
        {
            return "Rontgen equivalent man";
        }

        protected override string GetPlural()
        {
            return "Rontgen equivalent men";
        }

        protected override string GetSymbol()
        {
            return "rem";
        }

        protected override void RecreateUnits()
        {
            // The 0.01 factor follows 1 rem = 0.01 Sv; a new Sievert is built on each call.
            fUnits = new ExponentUnit[1];
            fUnits[0] = new ExponentUnit(new Sievert(), 1, null, 0.01d);
        }
    }
}
