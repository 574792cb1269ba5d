/*
 * Length units, each given by a single factor plus display names and a symbol. The factors are the
 * lengths of the well-known definitions in metres, so a value in feet times 0.3048 gives metres.
 * The atomic unit reads its factor from Constants.BohrRadius. Several symbols come from the
 * Symbols table as single characters. No class here overrides a delta, so any offset comes from
 * LengthUnit.
 */
using Physics.Values;

namespace Physics.Units
{
    public sealed class AtomicUnitOfLength: LengthUnit
    {
        protected override double GetFactor()
        {
            // Read from Constants.BohrRadius rather than a literal, so changing that constant
            // rescales this unit too.
            return Physics.Constants.BohrRadius;
        }

        protected override string GetName()
        {
            return "Atomic Unit of Length";
        }

        protected override string GetPlural()
        {
            return "Atomic Units of Length";
        }

        protected override string GetSymbol()
        {
            return "a_0";
        }
    }

    public sealed class Angstrom: LengthUnit
    {
        protected override double GetFactor()
        {
            // One ångström is 1e-10 m, a tenth of a nanometre.
            return 1e-10;
        }

        protected override string GetName()
        {
            return "Angstrom";
        }

        protected override string GetPlural()
        {
            return "Angstroms";
        }

        protected override string GetSymbol()
        {
            return Symbols.UnitAngstromSign.ToString();
        }
    }

    public sealed class Micron : LengthUnit
    {
        protected override double GetFactor()
        {
            // 1e-6 m; the symbol is the bare Greek mu character from Symbols.
            return 1e-6;
        }

        protected override string GetName()
        {
            return "Micron";
        }

        protected override string GetPlural()
        {
            return "Microns";
        }

        protected override string GetSymbol()
        {
            return Symbols.GreekMu.ToString();
        }
    }

    public sealed class Foot: LengthUnit
    {
        protected override double GetFactor()
        {
            // The international foot is exactly 0.3048 m, which is 12 × 0.0254, so it agrees with
            // Inch.
            return 0.3048;
        }

        protected override string GetName()
        {
            return "Foot";
        }

        protected override string GetPlural()
        {
            return "Feet";
        }

        protected override string GetSymbol()
        {
            return "ft";
        }
    }

    public sealed class Inch : LengthUnit
    {
        protected override double GetFactor()
        {
            return 0.0254;
        }

        protected override string GetName()
        {
            return "Inch";
        }

        protected override string GetPlural()
        {
            return "Inches";
        }

        protected override string GetSymbol()
        {
            return "in";
        }
    }

    public sealed class Yard : LengthUnit
    {
        protected override double GetFactor()
        {
            // Exactly 3 feet: 3 × 0.3048 = 0.9144 m.
            return 0.9144;
        }

        protected override string GetName()
        {
            return "Yard";
        }

        protected override string GetPlural()
        {
            return "Yards";
        }

        protected override string GetSymbol()
        {
            return "yd";
        }
    }

    public sealed class Mile : LengthUnit
    {
        protected override double GetFactor()
        {
            // 5280 feet: 5280 × 0.3048 = 1609.344 m.
            return 1609.344;
        }

        protected override string GetName()
        {
            return "Mile";
        }

        protected override string GetPlural()
        {
            return "Miles";
        }

        protected override string GetSymbol()
        {
            return "mi";
        }
    }

    public sealed class AstronomicalUnit : LengthUnit
    {
        protected override double GetFactor()
        {
            // The integer literal converts exactly to double: 149,597,870,700 m per astronomical
            // unit.
            return 149597870700;
        }

        protected override string GetName()
        {
            return "Astronomical Unit";
        }

        protected override string GetPlural()
        {
            return "Astronomical Units";
        }

        protected override string GetSymbol()
        {
            return "AU";
        }
    }

    public sealed class LightYear : LengthUnit
    {
        protected override double GetFactor()
        {
            // Speed of light times a 365.25-day year: 299,792,458 × 31,557,600 =
            // 9,460,730,472,580,800 m. This exceeds 2^53 but is even, so the double holds it
            // exactly.
            return 9460730472580800;
        }

        protected override string GetName()
        {
            return "Light Year";
        }

        protected override string GetPlural()
        {
            return "Light Years";
        }

        protected override string GetSymbol()
        {
            return "ly";
        }
    }

    public sealed class Point : LengthUnit
    {
        protected override double GetFactor()
        {
            // 0.00035145 m, about 0.35 mm per point.
            return 0.00035145;
        }

        protected override string GetName()
        {
            return "Point";
        }

        protected override string GetPlural()
        {
            return "Points";
        }

        protected override string GetSymbol()
        {
            return "Pt";
        }
    }
}
