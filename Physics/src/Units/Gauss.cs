/*
 * Defines the gauss as a single tesla term with a fourth argument of 1E-4, matching 1 G = 1E-4 T;
 * the tesla in turn expands to kilogram, ampere and second.
 */
namespace Physics.Units
{
    public sealed class Gauss : DerivedUnit
    {
        protected override string GetName()
        {
            return "Gauss";
        }

        protected override string GetPlural()
        {
            return "Gausses";
        }

        protected override string GetSymbol()
        {
            return "G";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[1];
            fUnits[0] = new ExponentUnit(new Tesla(), 1, null, 1E-4d);
        }
    }
}
