/*
 * Defines three non-SI units as simple scaled units: Minute and Hour derive from TimeUnit and
 * Tonne from MassUnit. Each supplies a name, plural, symbol and a single factor instead of a list
 * of component terms.
 */
namespace Physics.Units
{
    public sealed class Minute : TimeUnit
    {
        /// <summary>
        /// 60 is the number of seconds in a minute.
        /// </summary>
        protected override double GetFactor()
        {
            return 60d;
        }

        protected override string GetName()
        {
            return "Minute";
        }

        protected override string GetPlural()
        {
            return "Minutes";
        }

        protected override string GetSymbol()
        {
            return "min";
        }
    }

    public sealed class Hour : TimeUnit
    {
        /// <summary>
        /// 3600 = 60 × 60 seconds; Hour is not built from Minute, so each factor stands on its own
        /// and must be kept consistent by hand.
        /// </summary>
        protected override double GetFactor()
        {
            return 3600d;
        }

        protected override string GetName()
        {
            return "Hour";
        }

        protected override string GetPlural()
        {
            return "Hours";
        }

        protected override string GetSymbol()
        {
            return "h";
        }
    }

    public sealed class Tonne : MassUnit
    {
        /// <summary>
        /// 1000 is the number of kilograms in a tonne, so 2.5 t is 2500 kg.
        /// </summary>
        protected override double GetFactor()
        {
            return 1000d;
        }

        protected override string GetName()
        {
            return "Tonne";
        }

        protected override string GetPlural()
        {
            return "Tonnes";
        }

        protected override string GetSymbol()
        {
            return "t";
        }
    }
}
