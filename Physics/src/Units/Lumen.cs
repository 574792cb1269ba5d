/*
 * Defines the lumen as candela times steradian, cd·sr, with no prefix or scale; Lux, Phot and
 * Footcandle each divide a Lumen by a squared length to form illuminance.
 */
namespace Physics.Units
{
    public sealed class Lumen : DerivedUnit
    {
        protected override string GetName()
        {
            return "Lumen";
        }

        protected override string GetPlural()
        {
            return "Lumens";
        }

        protected override string GetSymbol()
        {
            return "lm";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[2];
            fUnits[0] = new ExponentUnit(new Candela(), 1);
            fUnits[1] = new ExponentUnit(new Steradian(), 1);
        }
    }
}
