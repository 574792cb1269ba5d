using System;

namespace Physics.Quantities
{
	/// <summary>
	/// Base for all physical quantities
	/// </summary>
	public abstract class PhysicalQuantity
	{
		/// <summary>
		/// Filled once by the constructor from GetDimension and never reassigned here, so the
		/// Dimension property always returns that cached value.
		/// </summary>
		protected Dimension dimension;

        /// <summary>
        /// Name of type 
        /// </summary>
        /// <returns>Name of type</returns>
		protected abstract string GetName();

        /// <summary>
        /// Symbol of type
        /// </summary>
        /// <returns>Symbol of type</returns>
		protected abstract string GetSymbol();

        /// <summary>
        /// Dimension of type
        /// </summary>
        /// <returns>Dimension of type</returns>
		protected abstract Dimension GetDimension();

        /// <summary>
        /// Type name
        /// </summary>
		public string Name
		{
			get
			{
				// Computed on every read rather than cached, so an override may return a different
				// name each time.
				return GetName();
			}
		}

        /// <summary>
        /// Type symbol
        /// </summary>
		public string Symbol
		{
			get
			{
				return GetSymbol();
			}
		}

        /// <summary>
        /// Type dimension
        /// </summary>
        public Dimension Dimension
		{
			get
			{
				return dimension;
			}
		}

        /// <summary>
        /// Constructor
        /// </summary>
		public PhysicalQuantity()
		{
			// This is a virtual call made from the base constructor, so it runs before any
			// subclass constructor body. An override must not depend on fields that the subclass
			// constructor sets.
			dimension = GetDimension();
		}

        /// <summary>
        /// Check if a quantity and unit are dimensionally compatible
        /// </summary>
        /// <param name="aQuantity">Input quantity</param>
        /// <param name="aUnit">Input unit</param>
        /// <returns>Are quantity and unit dimensionally compatible</returns>
        public static bool Compatible(PhysicalQuantity aQuantity, Units.Unit aUnit)
        {
            // Throws NullReferenceException if either argument is null, because both Dimension
            // properties are read before Dimension.Compatible runs its own null checks.
            return Dimension.Compatible(aQuantity.Dimension, aUnit.Dimension);
        }
	}

    /// <summary>
    /// Fundamental quantity type
    /// </summary>
	public abstract class FundamentalQuantity: PhysicalQuantity
	{
        /// <summary>
        /// Base dimension of type
        /// </summary>
        /// <returns>Base dimension of type</returns>
		protected abstract PhysicalDimension GetBaseDimension();

        /// <summary>
        /// Dimension of type
        /// </summary>
        /// <returns>Dimension of type</returns>
		protected sealed override Dimension GetDimension()
		{
			// Wraps the single base dimension with exponent 1. For Length this gives exponents
			// [0,1,0,...].
			return new Dimension( GetBaseDimension() );
		}

        /// <summary>
        /// Constructor
        /// </summary>
        protected FundamentalQuantity()
            : base()
        {
        }

        /// <summary>
        /// Symbol of type
        /// </summary>
        /// <returns>Symbol of type</returns>
		protected sealed override string GetSymbol()
		{
			// Relies on Symbols.DimensionSymbols being ordered like the PhysicalDimension enum,
			// since the enum value is used directly as the index.
			return Symbols.DimensionSymbols[ (int)GetBaseDimension() ];
		}
	}

    /// <summary>
    /// Derived quantity type
    /// </summary>
	public abstract class DerivedQuantity : PhysicalQuantity
	{
        /// <summary>
        /// Constructor
        /// </summary>
		protected DerivedQuantity()
			: base()
		{
		}
	}

    #region fundamental quantities
    /// <summary>
    /// Length physical quantity
    /// </summary>
    public sealed class Length : FundamentalQuantity
	{
        /// <summary>
        /// Dimension of type
        /// </summary>
        /// <returns>Dimension of type</returns>
		protected override PhysicalDimension GetBaseDimension()
		{
			return PhysicalDimension.Length;
		}

        /// <summary>
        /// Type name
        /// </summary>
        /// <returns>Type name</returns>
		protected override string GetName()
		{
			return "Length";
		}
	}

    /// <summary>
    /// Time physical quantity
    /// </summary>
    public sealed class Time : FundamentalQuantity
	{
        /// <summary>
        /// Dimension of type
        /// </summary>
        /// <returns>Dimension of type</returns>
		protected override PhysicalDimension GetBaseDimension()
		{
			return PhysicalDimension.Time;
		}

        /// <summary>
        /// Type name
        /// </summary>
        /// <returns>Type name</returns>
		protected override string GetName()
		{
			return "Time";
		}
	}

    /// <summary>
    /// Mass physical quantity
    /// </summary>
    public sealed class Mass : FundamentalQuantity
	{
        /// <summary>
        /// Dimension of type
        /// </summary>
        /// <returns>Dimension of type</returns>
		protected override PhysicalDimension GetBaseDimension()
		{
			return PhysicalDimension.Mass;
		}

        /// <summary>
        /// Type name
        /// </summary>
        /// <returns>Type name</returns>
		protected override string GetName()
		{
			return "Mass";
		}
	}

    /// <summary>
    /// Temperature physical quantity
    /// </summary>
    public sealed class Temperature : FundamentalQuantity
	{
        /// <summary>
        /// Dimension of type
        /// </summary>
        /// <returns>Dimension of type</returns>
		protected override PhysicalDimension GetBaseDimension()
		{
			return PhysicalDimension.Temperature;
		}

        /// <summary>
        /// Type name
        /// </summary>
        /// <returns>Type name</returns>
		protected override string GetName()
		{
			return "Temperature";
		}
	}

    /// <summary>
    /// Electric current physical quantity
    /// </summary>
    public sealed class ElectricCurrent : FundamentalQuantity
	{
        /// <summary>
        /// Dimension of type
        /// </summary>
        /// <returns>Dimension of type</returns>
		protected override PhysicalDimension GetBaseDimension()
		{
			return PhysicalDimension.ElectricCurrent;
		}

        /// <summary>
        /// Type name
        /// </summary>
        /// <returns>Type name</returns>
		protected override string GetName()
		{
			return "Electric Current";
		}
	}

    /// <summary>
    /// Amount of substance physical quantity
    /// </summary>
    public sealed class AmountOfSubstance : FundamentalQuantity
	{
        /// <summary>
        /// Dimension of type
        /// </summary>
        /// <returns>Dimension of type</returns>
		protected override PhysicalDimension GetBaseDimension()
		{
			return PhysicalDimension.AmountOfSubstance;
		}

        /// <summary>
        /// Type name
        /// </summary>
        /// <returns>Type name</returns>
		protected override string GetName()
		{
			return "Amount of Substance";
		}
	}

    /// <summary>
    /// Luminous intensity physical quantity
    /// </summary>
    public sealed class LuminousIntensity : FundamentalQuantity
	{
        /// <summary>
        /// Dimension of type
        /// </summary>
        /// <returns>Dimension of type</returns>
		protected override PhysicalDimension GetBaseDimension()
		{
			return PhysicalDimension.LuminousIntensity;
		}

        /// <summary>
        /// Type name
        /// </summary>
        /// <returns>Type name</returns>
		protected override string GetName()
		{
			return "Luminous Intensity";
		}
	}

    /// <summary>
    /// Information physical quantity
    /// </summary>
    public sealed class Information : FundamentalQuantity
	{
        /// <summary>
        /// Dimension of type
        /// </summary>
        /// <returns>Dimension of type</returns>
		protected override PhysicalDimension GetBaseDimension()
		{
			return PhysicalDimension.Information;
		}

        /// <summary>
        /// Type name
        /// </summary>
        /// <returns>Type name</returns>
		protected override string GetName()
		{
			return "Information";
		}
	}

    /// <summary>
    /// Plane angle physical quantity
    /// </summary>
    public sealed class PlaneAngle : FundamentalQuantity
	{
        /// <summary>
        /// Dimension of type
        /// </summary>
        /// <returns>Dimension of type</returns>
		protected override PhysicalDimension GetBaseDimension()
		{
			return PhysicalDimension.PlaneAngle;
		}

        /// <summary>
        /// Type name
        /// </summary>
        /// <returns>Type name</returns>
		protected override string GetName()
		{
			return "Plane Angle";
		}
	}

    /// <summary>
    /// Solid angle physical quantity
    /// </summary>
    public sealed class SolidAngle : FundamentalQuantity
	{
        /// <summary>
        /// Dimension of type
        /// </summary>
        /// <returns>Dimension of type</returns>
		protected override PhysicalDimension GetBaseDimension()
		{
			return PhysicalDimension.SolidAngle;
		}

        /// <summary>
        /// Type name
        /// </summary>
        /// <returns>Type name</returns>
		protected override string GetName()
		{
			return "Solid Angle";
		}
	}

    #endregion
}
