/*
 * Defines the phot as lumen per square centimetre by giving the squared metre term a Centi prefix
 * rather than a numeric factor; since (0.01 m)² = 1E-4 m², 1 ph equals 10,000 lx.
 */
namespace Physics.Units
{
    public sealed class Phot : DerivedUnit
    {
        protected override string GetName()
        {
            return "Phot";
        }

        protected override string GetPlural()
        {
            return "Phots";
        }

        protected override string GetSymbol()
        {
            return "ph";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[2];
            fUnits[0] = new ExponentUnit(new Lumen(), 1);
            fUnits[1] = new ExponentUnit(new Metre(), -2, new Centi());
        }
    }
}
