namespace Physics.Units
{
    /// <summary>
    /// A unit whose value in base units is Delta + Factor * value.
    /// </summary>
    public abstract class LinearUnit : Unit
    {
        protected abstract double GetFactor();

        protected virtual double GetDelta()
        {
            return 0;
        }

        /// <summary>
        /// Multiplier to the base units.
        /// </summary>
        public double Factor
        {
            get { return GetFactor(); }
        }

        /// <summary>
        /// Base-unit value of zero in this unit.
        /// </summary>
        public double Delta
        {
            get { return GetDelta(); }
        }

        /// <summary>
        /// Converts a value in this unit to the base units.
        /// </summary>
        public override double Direct(double value)
        {
            return Delta + Factor * value;
        }

        /// <summary>
        /// Converts a value in the base units to this unit.
        /// </summary>
        public override double Inverse(double value)
        {
            return (value - Delta) / Factor;
        }

        /// <summary>
        /// Multiplier to the base units.
        /// </summary>
        public override double DirectScale()
        {
            return Factor;
        }

        /// <summary>
        /// True when the unit has no offset.
        /// </summary>
        public override bool IsZeroBased()
        {
            return Delta == 0;
        }

        /// <summary>
        /// Linear units always scale.
        /// </summary>
        public override bool IsScalable()
        {
            return true;
        }
    }

    /// <summary>
    /// A unit registered as a base unit of one dimension.
    /// </summary>
    public abstract class BaseUnit : LinearUnit
    {
    }

    /// <summary>
    /// A base unit of one base dimension.
    /// </summary>
    public abstract class BaseZeroUnit : BaseUnit
    {
        protected abstract PhysicalDimension GetBaseDimension();

        protected override Dimension GetDimension()
        {
            return new Dimension(GetBaseDimension());
        }
    }

    /// <summary>
    /// Units of temperature.
    /// </summary>
    public abstract class TemperatureUnit : BaseUnit
    {
        protected override Dimension GetDimension()
        {
            return new Dimension(PhysicalDimension.Temperature);
        }
    }

    /// <summary>
    /// Units of length.
    /// </summary>
    public abstract class LengthUnit : BaseZeroUnit
    {
        protected override PhysicalDimension GetBaseDimension()
        {
            return PhysicalDimension.Length;
        }
    }

    /// <summary>
    /// Units of time.
    /// </summary>
    public abstract class TimeUnit : BaseZeroUnit
    {
        protected override PhysicalDimension GetBaseDimension()
        {
            return PhysicalDimension.Time;
        }
    }

    /// <summary>
    /// Units of mass.
    /// </summary>
    public abstract class MassUnit : BaseZeroUnit
    {
        protected override PhysicalDimension GetBaseDimension()
        {
            return PhysicalDimension.Mass;
        }
    }

    /// <summary>
    /// Units of electric current.
    /// </summary>
    public abstract class ElectricUnit : BaseZeroUnit
    {
        protected override PhysicalDimension GetBaseDimension()
        {
            return PhysicalDimension.ElectricCurrent;
        }
    }

    /// <summary>
    /// Units of amount of substance.
    /// </summary>
    public abstract class AmountUnit : BaseZeroUnit
    {
        protected override PhysicalDimension GetBaseDimension()
        {
            return PhysicalDimension.AmountOfSubstance;
        }
    }

    /// <summary>
    /// Units of luminous intensity.
    /// </summary>
    public abstract class LuminousIntensityUnit : BaseZeroUnit
    {
        protected override PhysicalDimension GetBaseDimension()
        {
            return PhysicalDimension.LuminousIntensity;
        }
    }

    /// <summary>
    /// Dimensionless units such as percent.
    /// </summary>
    public abstract class DimensionlessUnit : BaseZeroUnit
    {
        protected override PhysicalDimension GetBaseDimension()
        {
            return PhysicalDimension.Dimensionless;
        }
    }
}
