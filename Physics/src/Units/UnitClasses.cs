/*
 * Defines concrete sealed unit classes: a dimensionless unit, metre, second, kilogram and gram,
 * and prefixed wrappers around them. Each class supplies a factor, a name, a plural and a symbol.
 * UnitConverter instantiates the sealed, non-abstract classes it finds and registers each one
 * under its symbol. Factors are relative to the factor-1 unit of the same quantity, so kilogram is
 * 1 and gram is 1e-3.
 */
namespace Physics.Units
{
	public sealed class Dimensionless: DimensionlessUnit
	{
		protected override double GetDelta()
		{
			// No offset; the dimensionless unit is a pure multiplier of 1.
			return 0;
		}
		protected override double GetFactor()
		{
			return 1;
		}
		protected override string GetName()
		{
			return "Dimensionless";
		}
		protected override string GetPlural()
		{
			return "Dimensionless";
		}
		protected override string GetSymbol()
		{
			// Empty symbol. UnitConverter skips empty symbols when it matches prefixed units, and
			// it recognises the dimensionless text through its own symbol table.
			return "";
		}
		public sealed override bool IsZeroBased()
		{
			return true;
		}
	}
    #region Length
	public sealed class Metre: LengthUnit
	{
		protected override double GetFactor()
		{
			return 1;
		}
		protected override string GetName()
		{
			return "Metre";
		}
		protected override string GetPlural()
		{
			return "Metres";
		}
		protected override string GetSymbol()
		{
			return "m";
		}
	};
	/// <summary>
	/// Wraps Metre, so its factor is just the prefix value times 1.
	/// </summary>
	public sealed class Submetre : LinearSubunit
	{
		protected override LinearUnit BaseUnitClass()
		{
			return new Metre();
		}
		
		public Submetre(UnitPrefix prefix) : base(prefix) { }
		public Submetre() : base() { }
	}
    #endregion
    #region Time
	public sealed class Second: TimeUnit
	{
		protected override double GetFactor()
		{
			return 1;
		}
		protected override string GetName()
		{
			return "Second";
		}
		protected override string GetPlural()
		{
			return "Seconds";
		}
		protected override string GetSymbol()
		{
			return "s";
		}
	};
	/// <summary>
	/// Wraps Second, so its factor is just the prefix value times 1.
	/// </summary>
	public sealed class Subsecond : LinearSubunit
	{
		protected override LinearUnit BaseUnitClass()
		{
			return new Second();
		}
		
		public Subsecond(UnitPrefix prefix) : base(prefix) { }
		public Subsecond() : base() { }
	}
    #endregion
    #region Mass
	public sealed class Kilogram : MassUnit
	{
		protected override double GetFactor()
		{
			return 1;
		}
		protected override string GetName()
		{
			return "Kilogram";
		}
		protected override string GetPlural()
		{
			return "Kilograms";
		}
		protected override string GetSymbol()
		{
			return "kg";
		}
	};
	public sealed class Gram : MassUnit
	{
		protected override double GetFactor()
		{
			// Kilogram is the factor-1 mass unit, so a gram is 1e-3 of it.
			return 1e-3;
		}
		protected override string GetName()
		{
			return "Gram";
		}
		protected override string GetPlural()
		{
			return "Grams";
		}
		protected override string GetSymbol()
		{
			return "g";
		}
	};
	/// <summary>
	/// Wraps Gram rather than Kilogram, so its factor is 1e-3 times the prefix value; a prefix
	/// value of 1e-3 gives 1e-6.
	/// </summary>
	public sealed class Subgram : LinearSubunit
	{
		protected override LinearUnit BaseUnitClass()
		{
			return new Gram();
		}

		public Subgram(UnitPrefix prefix) : base(prefix) { }
		public Subgram() : base() { }
	}
    #endregion

}
