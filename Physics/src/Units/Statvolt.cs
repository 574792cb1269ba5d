/*
 * Defines the statvolt as a single volt term with a fourth argument of 299.792458, which is the
 * speed of light in m/s divided by 1E6.
 */
namespace Physics.Units
{
    public sealed class Statvolt : DerivedUnit
    {
        protected override string GetName()
        {
            return "Statvolt";
        }

        protected override string GetPlural()
        {
            return "Statvolts";
        }

        protected override string GetSymbol()
        {
            return "statV";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[1];
            fUnits[0] = new ExponentUnit(new Volt(), 1, null, 299.792458d);
        }
    }
}
