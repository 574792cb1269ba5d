/*
 * Defines the debye as metre·second·ampere, which is coulomb·metre, with the 3.33564095E-30 factor
 * attached to the metre term, matching 1 D ≈ 3.33564095E-30 C·m.
 */
namespace Physics.Units
{
    public sealed class Debye : DerivedUnit
    {
        protected override string GetName()
        {
            return "Debye";
        }

        protected override string GetPlural()
        {
            return "Debyes";
        }

        protected override string GetSymbol()
        {
            return "D";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[3];
            fUnits[0] = new ExponentUnit(new Metre(), 1, null, 3.33564095E-30d);
            fUnits[1] = new ExponentUnit(new Second(), 1);
            fUnits[2] = new ExponentUnit(new Ampere(), 1);
        }
    }
}
