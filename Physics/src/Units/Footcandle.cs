/*
 * Defines the footcandle as lumen per square foot, built on the Lumen and Foot units; no scale
 * factor is passed because the Foot term carries the size difference from lux.
 */
namespace Physics.Units
{
    public sealed class Footcandle : DerivedUnit
    {
        protected override string GetName()
        {
            return "Footcandle";
        }

        protected override string GetPlural()
        {
            return "Footcandles";
        }

        protected override string GetSymbol()
        {
            return "fc";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[2];
            fUnits[0] = new ExponentUnit(new Lumen(), 1);
            fUnits[1] = new ExponentUnit(new Foot(), -2);
        }
    }
}
