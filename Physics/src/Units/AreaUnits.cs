/*
 * Defines the are and hectare as derived area units. RecreateUnits fills the inherited fUnits
 * array with one squared Metre term carrying a decimal prefix, and the DerivedUnit base works from
 * that array.
 */
namespace Physics.Units
{
    public sealed class Are : DerivedUnit
    {
        protected override string GetName()
        {
            return "Are";
        }

        protected override string GetPlural()
        {
            return "Ares";
        }

        protected override string GetSymbol()
        {
            return "a";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[1];
            // Metre squared under Deca makes an are (10 m)^2 = 100 m^2.
            fUnits[0] = new ExponentUnit(new Metre(), 2, new Deca(), 1.0);
        }
    }

    public sealed class Hectare : DerivedUnit
    {
        protected override string GetName()
        {
            return "Hectare";
        }

        protected override string GetPlural()
        {
            return "Hectares";
        }

        protected override string GetSymbol()
        {
            return "ha";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[1];
            // Hecto inside the square gives (100 m)^2 = 10,000 m^2, which is 100 ares.
            fUnits[0] = new ExponentUnit(new Metre(), 2, new Hecto(), 1.0);
        }
    }
}
