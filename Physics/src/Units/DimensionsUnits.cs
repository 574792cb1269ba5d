/*
 * Derived units for frequency, rotation speed, velocity, acceleration and volume flow.
 * RecreateUnits defines each one as a product of ExponentUnit terms stored in the inherited fUnits
 * array. A term pairs a unit with an integer exponent and, in the longer constructor form, a
 * prefix (null here) and a numeric factor. Negative exponents put a unit in the denominator. Terms
 * may reference other derived units such as Litre, so definitions nest.
 */
using System;
using Physics.Values;

namespace Physics.Units
{
    public sealed class Hertz : DerivedUnit
    {
        protected override string GetName()
        {
            return "Hertz";
        }

        protected override string GetPlural()
        {
            return "Hertz";
        }

        protected override string GetSymbol()
        {
            return "Hz";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[1];
            // Second to the power -1, so 1 Hz is one per second.
            fUnits[0] = new ExponentUnit(new Second(), -1, null, 1);
        }
    }

    public sealed class RevolutionPerMinute : DerivedUnit
    {
        protected override string GetName()
        {
            return "Revolution per minute";
        }
        
        protected override string GetPlural()
        {
            return "Revolutions per minute";
        }

        protected override string GetSymbol()
        {
            return "rpm";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[2];
            // The 2π factor counts one revolution as 2π of the dimensionless unit, so over the
            // Minute term 1 rpm = 2π/60 ≈ 0.1047 per second.
            fUnits[0] = new ExponentUnit(new Dimensionless(), 1, null, 2 * Math.PI);
            fUnits[1] = new ExponentUnit(new Minute(), -1);
        }
    }

    public sealed class SpeedOfLight : DerivedUnit
    {
        protected override string GetName()
        {
            return "Speed of light";
        }

        protected override string GetPlural()
        {
            return "Speed of light";
        }

        protected override string GetSymbol()
        {
            return "c";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[2];
            // The constant scales the metre term, making one c equal to Constants.SpeedOfLight
            // metres per second.
            fUnits[0] = new ExponentUnit(new Metre(), 1, null, Physics.Constants.SpeedOfLight);
            fUnits[1] = new ExponentUnit(new Second(), -1);
        }
    }

    public sealed class StandardGravity : DerivedUnit
    {
        protected override string GetName()
        {
            return "Standard gravity";
        }

        protected override string GetPlural()
        {
            return "Standard gravities";
        }

        protected override string GetSymbol()
        {
            return "g_0";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[2];
            fUnits[0] = new ExponentUnit(new Metre(), 1, null, Physics.Constants.StandardGravity);
            // Exponent -2 on Second makes an acceleration, m·s^-2, scaled by the standard gravity
            // constant on the metre term.
            fUnits[1] = new ExponentUnit(new Second(), -2, null, 1);
        }
    }

    public sealed class LitrePerMinute: DerivedUnit
    {
        protected override string GetName()
        {
            return "Litre per minute";
        }

        protected override string GetPlural()
        {
            return "Litres per minute";
        }

        protected override string GetSymbol()
        {
            return "LPM";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[2];
            // Litre is itself a derived unit, so 1 LPM = 0.001 m^3 / 60 s ≈ 1.667e-5 m^3/s.
            fUnits[0] = new ExponentUnit(new Litre(), 1);
            fUnits[1] = new ExponentUnit(new Minute(), -1);
        }
    }
}
