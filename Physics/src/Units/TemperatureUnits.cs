/*
 * Temperature scales, each given by a factor and a delta. The pairs fit Kelvin = value × factor +
 * delta; for example, Réaumur 80 gives 80 × 1.25 + 273.15 = 373.15 K. Each symbol joins the
 * Symbols degree sign with letters.
 */
namespace Physics.Units
{
    public sealed class Delisle : TemperatureUnit
    {
        protected override double GetDelta()
        {
            // 0 °De is 373.15 K, the boiling point of water.
            return 373.15;
        }

        protected override double GetFactor()
        {
            // The negative factor makes the scale run downward, so 150 °De gives 373.15 − 100 =
            // 273.15 K.
            return -2.0 / 3.0;
        }

        protected override string GetName()
        {
            return "Delisle";
        }

        protected override string GetPlural()
        {
            return "Delisles";
        }

        protected override string GetSymbol()
        {
            return Symbols.UnitDegreeSign.ToString() + "De";
        }
    }

    public sealed class NewtonTemperature : TemperatureUnit
    {
        protected override double GetDelta()
        {
            return 273.15;
        }

        protected override double GetFactor()
        {
            // 100/33 K per Newton degree: 33 °N gives 100 + 273.15 = 373.15 K.
            return 100.0 / 33.0;
        }

        protected override string GetName()
        {
            return "Newton (temperature)";
        }

        protected override string GetPlural()
        {
            return "Newtons";
        }

        protected override string GetSymbol()
        {
            return Symbols.UnitDegreeSign.ToString() + "N";
        }
    }

    public sealed class Rankine : TemperatureUnit
    {
        protected override double GetDelta()
        {
            // Rankine starts at absolute zero, so there is no offset: 491.67 °R × 5/9 = 273.15 K.
            return 0.0;
        }

        protected override double GetFactor()
        {
            return 5.0 / 9.0;
        }

        protected override string GetName()
        {
            return "Rankine";
        }

        protected override string GetPlural()
        {
            return "Rankines";
        }

        protected override string GetSymbol()
        {
            return Symbols.UnitDegreeSign.ToString() + "R";
        }
    }

    public sealed class Reaumur : TemperatureUnit
    {
        protected override double GetDelta()
        {
            return 273.15;
        }

        protected override double GetFactor()
        {
            // 1.25 K per Réaumur degree, so 0 °Re sits at 273.15 K.
            return 1.25;
        }

        protected override string GetName()
        {
            return "Reaumur";
        }

        protected override string GetPlural()
        {
            return "Reaumurs";
        }

        protected override string GetSymbol()
        {
            return Symbols.UnitDegreeSign.ToString() + "Re";
        }
    }

    public sealed class Romer: TemperatureUnit
    {
        protected override double GetDelta()
        {
            // Rømer puts water's freezing point at 7.5, so the delta subtracts 7.5 × 40/21 ≈ 14.29
            // from 273.15. That gives about 258.86 K at 0 °Rø and exactly 273.15 K at 7.5 °Rø.
            return 273.15 - 7.5 * 40.0 / 21.0;
        }

        protected override double GetFactor()
        {
            return 40.0 / 21.0;
        }

        protected override string GetName()
        {
            return "Romer";
        }

        protected override string GetPlural()
        {
            return "Romers";
        }

        protected override string GetSymbol()
        {
            return Symbols.UnitDegreeSign.ToString() + "Ro";
        }
    }
}
