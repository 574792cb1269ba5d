/*
 * Defines the abvolt as a single volt term with exponent 1, no prefix and a fourth argument of
 * 1E-8, which matches 1 abV = 1E-8 V.
 */
namespace Physics.Units
{
    public sealed class Abvolt : DerivedUnit
    {
        protected override string GetName()
        {
            return "Abvolt";
        }

        protected override string GetPlural()
        {
            return "Abvolts";
        }

        protected override string GetSymbol()
        {
            return "abV";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[1];
            fUnits[0] = new ExponentUnit(new Volt(), 1, null, 1E-8d);
        }
    }
}
