/*
 * Defines Celsius and Fahrenheit as temperature units, each described by a factor and a delta
 * instead of component terms, because these scales are offset from kelvin as well as scaled.
 */
namespace Physics.Units
{
    public sealed class Celsius : TemperatureUnit
    {
        /// <summary>
        /// Read this as kelvin = value × factor + delta, the way the Fahrenheit summary works it
        /// out: 100 °C gives 100 × 1 + 273.15 = 373.15 K.
        /// </summary>
        protected override double GetDelta()
        {
            return 273.15d;
        }

        protected override double GetFactor()
        {
            return 1;
        }

        protected override string GetName()
        {
            return "Celsius";
        }

        protected override string GetPlural()
        {
            return "Celsius";
        }

        protected override string GetSymbol()
        {
            // Both symbols put Symbols.UnitDegreeSign before the letter, so the degree glyph is
            // defined in one place.
            return Symbols.UnitDegreeSign + "C";
        }
    }

    public sealed class Fahrenheit : TemperatureUnit
    {
        /// <summary>
        /// 0 °F is 273.15 - 32·5/9 = 255.372… K; factor 5/9 converts a Fahrenheit degree to a kelvin, so 32 °F gives
        /// 273.15 K.
        /// </summary>
        protected override double GetDelta()
        {
            return 273.15d - 32d * 5d / 9d;
        }

        protected override double GetFactor()
        {
            // This is the literal form of 5/9; 212 °F gives 212 × 5/9 + 255.372… = 373.15 K,
            // matching 100 °C.
            return 0.5555555555555556d;
        }

        protected override string GetName()
        {
            return "Fahrenheit";
        }

        protected override string GetPlural()
        {
            return "Fahrenheit";
        }

        protected override string GetSymbol()
        {
            return Symbols.UnitDegreeSign + "F";
        }
    }
}
