/*
 * Defines the roentgen as coulomb per kilogram with 2.58E-4 attached to the coulomb term, matching
 * 1 R = 2.58E-4 C/kg; the kilogram term has exponent -1 and no factor.
 */
namespace Physics.Units
{
    public sealed class Roentgen : DerivedUnit
    {
        protected override string GetName()
        {
            return "Roentgen";
        }

        protected override string GetPlural()
        {
            return "Roentgens";
        }

        protected override string GetSymbol()
        {
            return "R";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[2];
            fUnits[0] = new ExponentUnit(new Coulomb(), 1, null, 2.58E-4d);
            fUnits[1] = new ExponentUnit(new Kilogram(), -1);
        }
    }
}
