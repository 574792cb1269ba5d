/*
 * Energy and power units defined as products of ExponentUnit terms. Joule and Watt are built from
 * kilogram, metre and second exponents, and Erg is a scaled Joule.
 */
namespace Physics.Units
{
    public sealed class Joule: DerivedUnit
    {
        protected override string GetName()
        {
            return "Joule";
        }

        protected override string GetPlural()
        {
            return "Joules";
        }

        protected override string GetSymbol()
        {
            return "J";
        }

        protected override void RecreateUnits()
        {
            // kg·m^2·s^-2, with one term per base unit.
            fUnits = new ExponentUnit[3];
            fUnits[0] = new ExponentUnit(new Kilogram(), 1);
            fUnits[1] = new ExponentUnit(new Metre(), 2);
            fUnits[2] = new ExponentUnit(new Second(), -2);
        }
    }

    public sealed class Erg : DerivedUnit
    {
        protected override string GetName()
        {
            return "Erg";
        }

        protected override string GetPlural()
        {
            return "Ergs";
        }

        protected override string GetSymbol()
        {
            return "erg";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[1];
            // Building on Joule rather than on base units means the erg inherits Joule's
            // composition; the factor 1e-7 gives 1 erg = 0.0000001 J.
            fUnits[0] = new ExponentUnit(new Joule(), 1, null, 0.0000001);
        }
    }

    public sealed class Watt : DerivedUnit
    {
        protected override string GetName()
        {
            return "Watt";
        }

        protected override string GetPlural()
        {
            return "Watts";
        }

        protected override string GetSymbol()
        {
            return "W";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[3];
            fUnits[0] = new ExponentUnit(new Kilogram(), 1);
            fUnits[1] = new ExponentUnit(new Metre(), 2);
            // The -3 on Second, one more than Joule's -2, makes 1 W equal 1 J per second.
            fUnits[2] = new ExponentUnit(new Second(), -3);
        }
    }
}
