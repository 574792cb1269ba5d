/*
 * Defines the ohm in base units as kg·m²·A⁻²·s⁻³.
 */
namespace Physics.Units
{
    public sealed class Ohm : DerivedUnit
    {
        protected override string GetName()
        {
            return "Ohm";
        }

        protected override string GetPlural()
        {
            return "Ohms";
        }

        protected override string GetSymbol()
        {
            return "O";
        }

        protected override void RecreateUnits()
        {
            // Check: Ω = V/A, and Volt here is kg·m²·A⁻¹·s⁻³, so one more ampere in the
            // denominator gives these exponents; the only difference from Henry is s⁻³ instead of
            // s⁻².
            fUnits = new ExponentUnit[4];
            fUnits[0] = new ExponentUnit(new Kilogram(), 1);
            fUnits[1] = new ExponentUnit(new Metre(), 2);
            fUnits[2] = new ExponentUnit(new Ampere(), -2);
            fUnits[3] = new ExponentUnit(new Second(), -3);
        }
    }
}
