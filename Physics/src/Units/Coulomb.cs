/*
 * Defines the coulomb as ampere times second, A·s, with no prefix or scale argument; the atomic
 * unit of charge and the roentgen are both built on it.
 */
namespace Physics.Units
{
    public sealed class Coulomb : DerivedUnit
    {
        protected override string GetName()
        {
            return "Coulomb";
        }

        protected override string GetPlural()
        {
            return "Coulombs";
        }

        protected override string GetSymbol()
        {
            return "C";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[2];
            fUnits[0] = new ExponentUnit(new Ampere(), 1);
            fUnits[1] = new ExponentUnit(new Second(), 1);
        }
    }
}
