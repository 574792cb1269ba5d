/*
 * Defines three activity units as DerivedUnit subclasses, each giving its name, plural and symbol
 * and filling fUnits in RecreateUnits with one ExponentUnit. Becquerel rests on Second with
 * exponent -1. Curie and Rutherford each rest on a new Becquerel with a scale factor, so their
 * values reach seconds through Becquerel's own component.
 */
namespace Physics.Units
{
    public sealed class Becquerel : DerivedUnit
    {
        protected override string GetName()
        {
            return "Becquerel";
        }

        protected override string GetPlural()
        {
            return "Becquerels";
        }

        protected override string GetSymbol()
        {
            return "Bq";
        }

        protected override void RecreateUnits()
        {
            // Becquerel is one per second: a single Second component with exponent -1.
            fUnits = new ExponentUnit[1];
            fUnits[0] = new ExponentUnit(new Second(), -1);
        }
    }

    public sealed class Curie : DerivedUnit
    {
        protected override string GetName()
        {
            return "Curie";
        }

        protected override string GetPlural()
        {
            return "Curies";
        }

        protected override string GetSymbol()
        {
            return "Ci";
        }

        /// <summary>
        /// Traced through Becquerel, 2 Ci is 2 × 3.7E10 = 7.4E10 per second.
        /// </summary>
        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[1];
            // One curie is 3.7E10 becquerels.
            fUnits[0] = new ExponentUnit(new Becquerel(), 1, null, 3.7E10d);
        }
    }

    public sealed class Rutherford : DerivedUnit
    {
        protected override string GetName()
        {
            return "Rutherford";
        }

        protected override string GetPlural()
        {
            return "Rutherfords";
        }

        protected override string GetSymbol()
        {
            return "rd";
        }

        /// <summary>
        /// Traced the same way, 3 rd is 3 × 1E6 = 3E6 per second.
        /// </summary>
        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[1];
            // One rutherford is 1E6 becquerels.
            fUnits[0] = new ExponentUnit(new Becquerel(), 1, null, 1E6d);
        }
    }
}
