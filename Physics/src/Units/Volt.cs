/*
 * Defines the volt in base units as kg·m²·A⁻¹·s⁻³; Abvolt and Statvolt each wrap a Volt with a
 * scale factor.
 */
namespace Physics.Units
{
    public sealed class Volt : DerivedUnit
    {
        protected override string GetName()
        {
            return "Volt";
        }

        protected override string GetPlural()
        {
            return "Volts";
        }

        protected override string GetSymbol()
        {
            return "V";
        }

        protected override void RecreateUnits()
        {
            // Check: V = W/A, and the watt is kg·m²·s⁻³, so dividing by the ampere adds A⁻¹.
            fUnits = new ExponentUnit[4];
            fUnits[0] = new ExponentUnit(new Kilogram(), 1);
            fUnits[1] = new ExponentUnit(new Metre(), 2);
            fUnits[2] = new ExponentUnit(new Ampere(), -1);
            fUnits[3] = new ExponentUnit(new Second(), -3);
        }
    }
}
