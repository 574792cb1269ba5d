/*
 * Defines the litre as a derived volume unit: one Metre term cubed under a Deci prefix, so 1 L =
 * (0.1 m)^3 = 0.001 m^3.
 */
namespace Physics.Units
{
    public sealed class Litre : DerivedUnit
    {
        protected override string GetName()
        {
            return "Litre";
        }

        protected override string GetPlural()
        {
            return "Litres";
        }

        protected override string GetSymbol()
        {
            return "L";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[1];
            fUnits[0] = new ExponentUnit(new Metre(), 3, new Deci(), 1.0);
        }
    }
}
