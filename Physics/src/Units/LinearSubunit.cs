/*
 * Defines a linear unit as a prefix applied to a base linear unit that each subclass supplies
 * through BaseUnitClass. Delta, dimension, factor, names and symbol are all derived from the
 * wrapped unit, and the prefix scales or prepends to them.
 */
using System;
using NRTE;

namespace Physics.Units
{
	public abstract class LinearSubunit: LinearUnit
	{
		protected LinearUnit fUnit;
		protected UnitPrefix fPrefix;
		
		
		protected abstract LinearUnit BaseUnitClass();
		
		public LinearSubunit()
		{
			// BaseUnitClass is a virtual call made from the constructor, so overrides must not
			// rely on subclass fields being initialised.
			fUnit = BaseUnitClass();
		}
		public LinearSubunit(UnitPrefix aPrefix)
		{
			fUnit = BaseUnitClass();
			fPrefix = aPrefix;
		}

		public sealed override bool IsZeroBased()
		{
			return fUnit==null ? true : fUnit.IsZeroBased();
		}
		
		public LinearUnit BaseUnit
		{
			get
			{
				return fUnit;
			}
		}
		public UnitPrefix Prefix
		{
			get
			{
				return fPrefix;
			}
		}

		protected override double GetDelta()
		{
			return fUnit.Delta;
		}
		protected override double GetFactor()
		{
			// The factor is the base factor times the prefix value; on Metre (factor 1), a prefix
			// with Value() of 1e-3 gives 0.001.
			return fUnit.Factor * fPrefix.Value();
		}
		protected override string GetName()
		{
			// Names use the prefix's Symbol() and the lower-cased base name, while GetSymbol uses
			// Prefix() and the base symbol.
			return fPrefix.Symbol() + fUnit.Name.ToLowerInvariant();
		}
		protected override string GetPlural()
		{
			return fPrefix.Symbol() + fUnit.Plural.ToLowerInvariant();
		}
		protected override string GetSymbol()
		{
			return fPrefix.Prefix() + fUnit.Symbol;
		}
		protected override Dimension GetDimension()
		{
			return fUnit.Dimension;
		}
	}
}
