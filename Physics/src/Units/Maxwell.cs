/*
 * Defines the maxwell as a single weber term with a fourth argument of 1E-8, matching 1 Mx = 1E-8
 * Wb; it has the same shape as Abvolt, which scales Volt by the same amount.
 */
namespace Physics.Units
{
    public sealed class Maxwell : DerivedUnit
    {
        protected override string GetName()
        {
            return "Maxwell";
        }

        protected override string GetPlural()
        {
            return "Maxwells";
        }

        protected override string GetSymbol()
        {
            return "Mx";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[1];
            fUnits[0] = new ExponentUnit(new Weber(), 1, null, 1E-8d);
        }
    }
}
