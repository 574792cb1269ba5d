/*
 * Defines the farad in base units as A²·s⁴·kg⁻¹·m⁻², with four terms built afresh on each
 * RecreateUnits call.
 */
namespace Physics.Units
{
    public sealed class Farad : DerivedUnit
    {
        protected override string GetName()
        {
            return "Farad";
        }

        protected override string GetPlural()
        {
            return "Farads";
        }

        protected override string GetSymbol()
        {
            return "F";
        }

        protected override void RecreateUnits()
        {
            // The exponents check against F = C/V: C is A·s and V is kg·m²·A⁻¹·s⁻³, so dividing
            // gives A²·s⁴·kg⁻¹·m⁻².
            fUnits = new ExponentUnit[4];
            fUnits[0] = new ExponentUnit(new Ampere(), 2);
            fUnits[1] = new ExponentUnit(new Second(), 4);
            fUnits[2] = new ExponentUnit(new Kilogram(), -1);
            fUnits[3] = new ExponentUnit(new Metre(), -2);
        }
    }
}
