/*
 * Defines force units as DerivedUnit subclasses whose RecreateUnits override fills fUnits with
 * ExponentUnit terms, each giving a unit, an exponent, an optional prefix and an optional
 * multiplier. Newton and Dyne are composed from mass, length and time units. Every other force
 * unit here is a single Newton term with a multiplier, so its conversion runs through Newton's
 * composition. GetName, GetPlural and GetSymbol supply only display text.
 */
namespace Physics.Units
{
    /// <summary>
    /// Kilogram times metre per second squared; the order of the terms sets the order of the parts.
    /// </summary>
    public sealed class Newton : DerivedUnit
    {
        protected override string GetName()
        {
            return "Newton";
        }

        protected override string GetPlural()
        {
            return "Newtons";
        }

        protected override string GetSymbol()
        {
            return "N";
        }

        protected override void RecreateUnits()
        {
            // The array length must match the terms assigned below; a larger array leaves null
            // slots and a smaller one throws IndexOutOfRangeException on assignment.
            fUnits = new ExponentUnit[3];
            fUnits[0] = new ExponentUnit(new Kilogram(), 1);
            fUnits[1] = new ExponentUnit(new Metre(), 1);
            // Exponent -2 supplies the per-second-squared part; with kilogram and metre at
            // exponent 1 the result is kg·m/s².
            fUnits[2] = new ExponentUnit(new Second(), -2);
        }
    }

    /// <summary>
    /// Gram times centimetre per second squared, so 1 dyn is 1e-5 N.
    /// </summary>
    public sealed class Dyne: DerivedUnit
    {
        protected override string GetName()
        {
            return "Dyne";
        }

        protected override string GetPlural()
        {
            return "Dynes";
        }

        protected override string GetSymbol()
        {
            return "dyn";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[3];
            fUnits[0] = new ExponentUnit(new Gram(), 1);
            // Centi as the prefix turns the metre term into centimetres, so with the gram term the
            // factor traces as 0.001 kg times 0.01 m, giving 1e-5.
            fUnits[1] = new ExponentUnit(new Metre(), 1, new Centi());
            fUnits[2] = new ExponentUnit(new Second(), -2);
        }
    }

    /// <summary>
    /// One kilogram-force is 9.80665 N, the same figure as StandardGravity.
    /// </summary>
    public sealed class KilogramForce : DerivedUnit
    {
        protected override string GetName()
        {
            return "Kilogram-force";
        }

        protected override string GetPlural()
        {
            return "Kilograms-force";
        }

        protected override string GetSymbol()
        {
            return "kgf";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[1];
            // Shares the constant used by StandardGravity, so changing that constant moves both
            // units; 2 kgf converts to 2 × 9.80665 = 19.6133 N.
            fUnits[0] = new ExponentUnit(new Newton(), 1, null, Physics.Constants.StandardGravity);
        }
    }

    /// <summary>
    /// One sthene is 1000 N.
    /// </summary>
    public sealed class Sthene: DerivedUnit
    {
        protected override string GetName()
        {
            return "Sthene";
        }

        protected override string GetPlural()
        {
            return "Sthenes";
        }

        protected override string GetSymbol()
        {
            return "sn";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[1];
            // No prefix and a multiplier of 1000, so 3 sn converts to 3000 N.
            fUnits[0] = new ExponentUnit(new Newton(), 1, null, 1000);
        }
    }

    /// <summary>
    /// Factor in newtons per ounce-force; about one sixteenth of PoundForce.
    /// </summary>
    public sealed class OunceForce: DerivedUnit
    {
        protected override string GetName()
        {
            return "Ounce-force";
        }

        protected override string GetPlural()
        {
            return "Ounce-forces";
        }

        protected override string GetSymbol()
        {
            return "ozf";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[1];
            // Sixteen times this multiplier is about 4.4482216152605, the PoundForce figure, so 16
            // ozf and 1 lbf convert to nearly the same number of newtons.
            fUnits[0] = new ExponentUnit(new Newton(), 1, null, 0.2780138509537812);
        }
    }

    /// <summary>
    /// Factor in newtons per pound-force.
    /// </summary>
    public sealed class PoundForce : DerivedUnit
    {
        protected override string GetName()
        {
            return "Pound-force";
        }

        protected override string GetPlural()
        {
            return "Pound-forces";
        }

        protected override string GetSymbol()
        {
            return "lbf";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[1];
            // With this multiplier 10 lbf converts to about 44.48 N; PoundPerSquareFoot and
            // PoundPerSquareInch build on this class, so changing it shifts both pressure units
            // too.
            fUnits[0] = new ExponentUnit(new Newton(), 1, null, 4.4482216152605);
        }
    }

    /// <summary>
    /// Factor in newtons per poundal.
    /// </summary>
    public sealed class Poundal: DerivedUnit
    {
        protected override string GetName()
        {
            return "Poundal";
        }

        protected override string GetPlural()
        {
            return "Poundals";
        }

        protected override string GetSymbol()
        {
            return "pdl";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[1];
            // A much smaller force than PoundForce: 100 pdl converts to about 13.83 N.
            fUnits[0] = new ExponentUnit(new Newton(), 1, null, 0.138254954376);
        }
    }

    /// <summary>
    /// Factor in newtons; about 2000 times PoundForce.
    /// </summary>
    public sealed class TonForce: DerivedUnit
    {
        protected override string GetName()
        {
            return "Ton-force";
        }

        protected override string GetPlural()
        {
            return "Ton-forces";
        }

        protected override string GetSymbol()
        {
            return "tnf";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[1];
            // Dividing this multiplier by the PoundForce one gives 2000, so 1 tnf converts to the
            // same newtons as 2000 lbf.
            fUnits[0] = new ExponentUnit(new Newton(), 1, null, 8896.443230521);
        }
    }
}
