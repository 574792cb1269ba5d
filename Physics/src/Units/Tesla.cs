/*
 * Defines the tesla in base units as kg·A⁻¹·s⁻²; Gauss wraps it with a 1E-4 factor.
 */
namespace Physics.Units
{
    public sealed class Tesla : DerivedUnit
    {
        protected override string GetName()
        {
            return "Tesla";
        }

        protected override string GetPlural()
        {
            return "Teslas";
        }

        protected override string GetSymbol()
        {
            return "T";
        }

        protected override void RecreateUnits()
        {
            // Check: T = Wb/m², and Weber here is kg·m²·A⁻¹·s⁻², so the m² cancels and leaves
            // these three terms.
            fUnits = new ExponentUnit[3];
            fUnits[0] = new ExponentUnit(new Kilogram(), 1);
            fUnits[1] = new ExponentUnit(new Ampere(), -1);
            fUnits[2] = new ExponentUnit(new Second(), -2);
        }
    }
}
