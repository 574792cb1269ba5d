/*
 * Defines the henry in base units as kg·m²·A⁻²·s⁻².
 */
namespace Physics.Units
{
    public sealed class Henry : DerivedUnit
    {
        protected override string GetName()
        {
            return "Henry";
        }

        protected override string GetPlural()
        {
            return "Henrys";
        }

        protected override string GetSymbol()
        {
            return "H";
        }

        protected override void RecreateUnits()
        {
            // Check: H = Wb/A, and Weber here is kg·m²·A⁻¹·s⁻², so one more ampere in the
            // denominator gives these four exponents.
            fUnits = new ExponentUnit[4];
            fUnits[0] = new ExponentUnit(new Kilogram(), 1);
            fUnits[1] = new ExponentUnit(new Metre(), 2);
            fUnits[2] = new ExponentUnit(new Ampere(), -2);
            fUnits[3] = new ExponentUnit(new Second(), -2);
        }
    }
}
