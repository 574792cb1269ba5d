/*
 * Plane angle units whose conversion factors come from constants in Symbols. Their symbols are
 * single characters from the same table.
 */
namespace Physics.Units
{
    public sealed class Degree : PlaneAngleUnit
    {
        protected override double GetDelta()
        {
            // Degree states a zero delta explicitly, while Arcminute and Arcsecond leave GetDelta
            // to the base class.
            return 0.0;
        }

        protected override double GetFactor()
        {
            // The factor per degree is read from Symbols.RadianInDegree, so editing that constant
            // rescales every degree value.
            return Symbols.RadianInDegree;
        }

        protected override string GetName()
        {
            return "Degree";
        }

        protected override string GetPlural()
        {
            return "Degrees";
        }

        protected override string GetSymbol()
        {
            return Symbols.UnitDegreeSign.ToString();
        }
    }

    public sealed class Arcminute : PlaneAngleUnit
    {
        protected override double GetFactor()
        {
            // Same pattern as Degree, with Symbols.RadianInMinute as the size of one arcminute.
            return Symbols.RadianInMinute;
        }

        protected override string GetName()
        {
            return "Arcminute";
        }

        protected override string GetPlural()
        {
            return "Arcminutes";
        }

        protected override string GetSymbol()
        {
            return Symbols.UnitMinuteSign.ToString();
        }
    }

    public sealed class Arcsecond : PlaneAngleUnit
    {
        protected override double GetFactor()
        {
            return Symbols.RadianInSecond;
        }

        protected override string GetName()
        {
            return "Arcsecond";
        }

        protected override string GetPlural()
        {
            return "Arcseconds";
        }

        protected override string GetSymbol()
        {
            return Symbols.UnitSecondSign.ToString();
        }
    }
}
