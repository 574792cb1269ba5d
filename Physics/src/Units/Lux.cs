/*
 * Defines the lux as lumen per square metre; the Metre term carries exponent -2 and no prefix or
 * factor, so 1 lx is exactly 1 lm/m².
 */
namespace Physics.Units
{
    public sealed class Lux : DerivedUnit
    {
        protected override string GetName()
        {
            return "Lux";
        }

        protected override string GetPlural()
        {
            return "Luxes";
        }

        protected override string GetSymbol()
        {
            return "lx";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[2];
            fUnits[0] = new ExponentUnit(new Lumen(), 1);
            fUnits[1] = new ExponentUnit(new Metre(), -2);
        }
    }
}
