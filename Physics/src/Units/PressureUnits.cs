/*
 * Defines pressure units as DerivedUnit subclasses whose RecreateUnits override fills fUnits with
 * ExponentUnit terms. Pascal and Pieze are composed directly from kilogram, metre and second.
 * Atmosphere, Bar, MillimetreOfMercury, MillimetreOfWater and Torr are each a single Pascal term
 * with a multiplier. PoundPerSquareFoot and PoundPerSquareInch divide PoundForce by a squared
 * length unit. A unit built on another unit inherits its composition, so changing Pascal,
 * PoundForce, Foot or Inch moves every unit that refers to them.
 */
namespace Physics.Units
{
    /// <summary>
    /// Kilogram per metre per second squared, so 1 Pa is 1 N/m2.
    /// </summary>
    public sealed class Pascal : DerivedUnit
    {
        protected override string GetName()
        {
            return "Pascal";
        }

        protected override string GetPlural()
        {
            return "Pascals";
        }

        protected override string GetSymbol()
        {
            return "Pa";
        }

        protected override void RecreateUnits()
        {
            // Three terms, kg^1 m^-1 s^-2, give the dimensions of force over area; the array size
            // must equal the number of terms assigned.
            fUnits = new ExponentUnit[3];
            fUnits[0] = new ExponentUnit(new Kilogram(), 1);
            fUnits[1] = new ExponentUnit(new Metre(), -1);
            fUnits[2] = new ExponentUnit(new Second(), -2);
        }
    }

    /// <summary>
    /// Standard atmosphere, exactly 101325 Pa.
    /// </summary>
    public sealed class Atmosphere: DerivedUnit
    {
        protected override string GetName()
        {
            return "Atmosphere";
        }

        protected override string GetPlural()
        {
            return "Atmospheres";
        }

        protected override string GetSymbol()
        {
            return "atm";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[1];
            // The multiplier comes from a shared constant rather than a literal, so 2 atm converts
            // to twice that constant in pascals.
            fUnits[0] = new ExponentUnit(new Pascal(), 1, null, Physics.Constants.StandardAtmosphere);
        }
    }

    /// <summary>
    /// One bar is exactly 100000 Pa.
    /// </summary>
    public sealed class Bar: DerivedUnit
    {
        protected override string GetName()
        {
            return "Bar";
        }

        protected override string GetPlural()
        {
            return "Bars";
        }

        protected override string GetSymbol()
        {
            return "bar";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[1];
            // The literal is written as a double; 1.5 bar converts to 150000 Pa.
            fUnits[0] = new ExponentUnit(new Pascal(), 1, null, 100000.0);
        }
    }

    /// <summary>
    /// Same multiplier as Torr, so both convert identically here.
    /// </summary>
    public sealed class MillimetreOfMercury: DerivedUnit
    {
        protected override string GetName()
        {
            return "Millimetre of mercury";
        }

        protected override string GetPlural()
        {
            return "Millimetres of mercury";
        }

        protected override string GetSymbol()
        {
            return "mmHg";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[1];
            // This literal is the same as Torr's, so the two classes differ only in name, plural
            // and symbol, and conversion between them gives a ratio of 1.
            fUnits[0] = new ExponentUnit(new Pascal(), 1, null, 133.3224);
        }
    }

    /// <summary>
    /// Factor in pascals per millimetre of water.
    /// </summary>
    public sealed class MillimetreOfWater : DerivedUnit
    {
        protected override string GetName()
        {
            return "Millimetre of water";
        }

        protected override string GetPlural()
        {
            return "Millimetres of water";
        }

        protected override string GetSymbol()
        {
            return "mmH_2O";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[1];
            // The multiplier scales the single Pascal term, so 1000 mmH_2O converts to 9806.38 Pa.
            fUnits[0] = new ExponentUnit(new Pascal(), 1, null, 9.80638);
        }
    }

    /// <summary>
    /// The 1000 multiplier sits on the kilogram term, so 1 pz is 1000 Pa.
    /// </summary>
    public sealed class Pieze : DerivedUnit
    {
        protected override string GetName()
        {
            return "Pieze";
        }

        protected override string GetPlural()
        {
            return "Piezes";
        }

        protected override string GetSymbol()
        {
            return "pz";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[3];
            // Same dimensions as Pascal with the 1000 on an exponent-1 term, so 2.5 pz converts to
            // 2500 Pa.
            fUnits[0] = new ExponentUnit(new Kilogram(), 1, null, 1000);
            fUnits[1] = new ExponentUnit(new Metre(), -1, null, 1);
            fUnits[2] = new ExponentUnit(new Second(), -2, null, 1);
        }
    }

    /// <summary>
    /// Pound-force over square foot; 1 psf is about 47.88 Pa.
    /// </summary>
    public sealed class PoundPerSquareFoot : DerivedUnit
    {
        protected override string GetName()
        {
            return "Pound per square foot";
        }

        protected override string GetPlural()
        {
            return "Pound per square foots";
        }

        protected override string GetSymbol()
        {
            return "psf";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[2];
            // PoundForce is itself a scaled Newton term, so this unit chains the PoundForce,
            // Newton and Foot compositions.
            fUnits[0] = new ExponentUnit(new PoundForce(), 1);
            // Exponent -2 squares the foot: 0.3048² = 0.09290304 m², and 4.4482216152605 /
            // 0.09290304 is about 47.88 Pa.
            fUnits[1] = new ExponentUnit(new Foot(), -2);
        }
    }

    /// <summary>
    /// Pound-force over square inch; 1 psi is about 6894.76 Pa, 144 times psf.
    /// </summary>
    public sealed class PoundPerSquareInch : DerivedUnit
    {
        protected override string GetName()
        {
            return "Pound per square inch";
        }

        protected override string GetPlural()
        {
            return "Pound per square inches";
        }

        protected override string GetSymbol()
        {
            return "psi";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[2];
            fUnits[0] = new ExponentUnit(new PoundForce(), 1);
            // 0.0254² = 0.00064516 m², so 4.4482216152605 / 0.00064516 is about 6894.76 Pa; a
            // square foot holds 144 square inches, which gives the ratio of 144 to psf.
            fUnits[1] = new ExponentUnit(new Inch(), -2);
        }
    }

    /// <summary>
    /// Same multiplier as MillimetreOfMercury.
    /// </summary>
    public sealed class Torr: DerivedUnit
    {
        protected override string GetName()
        {
            return "Torr";
        }

        protected override string GetPlural()
        {
            return "Torres";
        }

        protected override string GetSymbol()
        {
            return "torr";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[1];
            // Kept identical to MillimetreOfMercury; changing one literal without the other makes
            // the two units convert differently.
            fUnits[0] = new ExponentUnit(new Pascal(), 1, null, 133.3224);
        }
    }
}
