/*
 * Defines the weber in base units as kg·m²·A⁻¹·s⁻²; Maxwell wraps it with a 1E-8 factor.
 */
namespace Physics.Units
{
    public sealed class Weber : DerivedUnit
    {
        protected override string GetName()
        {
            return "Weber";
        }

        protected override string GetPlural()
        {
            return "Webers";
        }

        protected override string GetSymbol()
        {
            return "Wb";
        }

        protected override void RecreateUnits()
        {
            // Check: Wb = V·s, so Volt's s⁻³ becomes s⁻² while the other three exponents stay as
            // they are in Volt.
            fUnits = new ExponentUnit[4];
            fUnits[0] = new ExponentUnit(new Kilogram(), 1);
            fUnits[1] = new ExponentUnit(new Metre(), 2);
            fUnits[2] = new ExponentUnit(new Ampere(), -1);
            fUnits[3] = new ExponentUnit(new Second(), -2);
        }
    }
}
