/*
 * Defines the stokes as square centimetre per second by giving the squared metre term a Centi
 * prefix; since (0.01 m)² = 1E-4 m², 1 St equals 1E-4 m²/s.
 */
namespace Physics.Units
{
    public sealed class Stokes : DerivedUnit
    {
        protected override string GetName()
        {
            return "Stokes";
        }

        protected override string GetPlural()
        {
            return "Stokeses";
        }

        protected override string GetSymbol()
        {
            return "St";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[2];
            fUnits[0] = new ExponentUnit(new Metre(), 2, new Centi());
            fUnits[1] = new ExponentUnit(new Second(), -1);
        }
    }
}
