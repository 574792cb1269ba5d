/*
 * Represents a composite unit as an ordered product of powered factors (ExponentUnit) with a
 * cached dimension. BaseDerivedUnit chains numeric conversion through the factors: forward in
 * Direct, backward in Inverse, and multiplies their scales. ConstructedUnit adds, merges and
 * deletes factors. After every change it calls RecreateData to rebuild the cached dimension. Its
 * symbol splits the factors into a numerator and a denominator by the sign of the exponent.
 */
using System;
using NRTE;

namespace Physics.Units
{
	public abstract class BaseDerivedUnit: Unit
	{
		/// <summary>
		/// Ordered factors; Direct applies them first to last and Inverse last to first, so the
		/// order matters.
		/// </summary>
		protected ExponentUnit[] fUnits;
		protected Dimension fDimension;
		
		public BaseDerivedUnit()
		{
			fUnits = new ExponentUnit[0];
			// Starts with no factors, so the cached dimension is dimensionless until units are
			// added.
			RecreateData();
		}

		protected virtual void RecreateData()
		{
			fDimension = new Dimension(PhysicalDimension.Dimensionless);
			for (int i=0; i<fUnits.Length; i++)
			{
				// Dimension is the product of the factor dimensions; with an empty array it stays
				// dimensionless.
				fDimension *= fUnits[i].Dimension;
			}
		}
		protected override Dimension GetDimension()
		{
			return fDimension;
		}
		public override double Direct(double value)
		{
			double d = value;
			for (int i=0, c=fUnits.Length; i<c; i++)
			{
				d = fUnits[i].Direct(d);
			}
			return d;
		}
		public override double Inverse(double __base)
		{
			double d = __base;
			int bound = fUnits.Length;
			// Walking backwards retraces Direct's steps in reverse, so that Inverse undoes Direct
			// when each factor's own Inverse undoes its Direct.
			for (int i=bound-1; i>=0; i--)
			{
				d = fUnits[i].Inverse(d);
			}
			return d;
		}
		public override double DirectScale()
		{
			double d = 1;
			for (int i=0, c=fUnits.Length; i<c; i++)
			{
				d *= fUnits[i].DirectScale();
			}
			return d;
		}
		public override double InverseScale()
		{
			double d = 1 / DirectScale();
			return d;
		}
		public sealed override bool IsZeroBased()
		{
			for (int i=0; i<fUnits.Length; i++)
			{
				// Null entries are skipped, and an empty unit counts as zero-based.
				if (fUnits[i]!=null && !fUnits[i].IsZeroBased())
					return false;
			}
			return true;
		}
		public override bool IsScalable()
		{
			for (int i=0; i<fUnits.Length; i++)
			{
				if (fUnits[i]!=null && !fUnits[i].IsScalable())
					return false;
			}
			return true;
		}
	}
	public sealed class ConstructedUnit: BaseDerivedUnit
	{
		protected override string GetName()
		{
			return this.GetSymbol();
		}
		protected override string GetPlural()
		{
			return this.GetSymbol();
		}
		protected override string GetSymbol()
		{
			string num = "";
			string den = "";
			for (int i=0, c=this.UnitCount; i<c; i++)
			{
				int power = fUnits[i].Exponent;
				// A positive exponent goes to the numerator; a zero or negative exponent goes to
				// the denominator, where PowerSymbol supplies the printed power.
				if (power>0)
				{
					num += fUnits[i].PowerSymbol() + Symbols.UnitSeparationSign;
				}
				else
				{
					den += fUnits[i].PowerSymbol() + Symbols.UnitSeparationSign;
				}
			}
			return Dimension.ConstructDimensionFraction(num, den);
		}

		protected override void RecreateData()
		{
			base.RecreateData();
		}
		
		internal int FindUnit(ExponentUnit value)
		{
			for (int i=0, c=this.UnitCount; i<c; i++)
			{
				// A factor matches when both its Base and its Prefix compare equal with ==; the
				// exponent and factor are ignored, so the match can be merged.
				if (this[i].Base==value.Base && this[i].Prefix==value.Prefix)
				{
					return i;
				}
			}
			return -1;
		}
		public bool AddUnit(ExponentUnit aUnit)
		{
			bool b = aUnit!=null;
			if (!b) return b;
			// A plain dimensionless factor with factor 1 changes nothing, so it is accepted
			// without being stored.
			if (aUnit.Base!=null && aUnit.Base is Dimensionless && aUnit.Factor==1.0)
			{
				return true;
			}
			// A zero power with factor 1 is a multiplication by one, so it is also accepted and
			// dropped.
			if (aUnit.Exponent==0 && aUnit.Factor==1.0)
			{
				return true;
			}
			int i = FindUnit(aUnit);
			if (i>=0)
			{
				Unit aBase = aUnit.Base;
				UnitPrefix aPrefix = aUnit.Prefix;
				double factor = aUnit.Factor;
				// Merging adds the exponents and multiplies the factors; an existing power of 2
				// plus a new power of -1 of the same unit leaves power 1.
				int newExponent = aUnit.Exponent + this[i].Exponent;
				if (newExponent==0)
				{
					// The exponents cancel. With a combined factor of 1 and other entries present,
					// the entry is removed. Otherwise it becomes a dimensionless entry that keeps
					// fc, so the numeric scale survives.
					double fc = factor*this[i].Factor;
					int l = this.UnitCount;
					if (fc==1.0 && l>1)
					{
						for (int j=i+1; j<l; j++) fUnits[j-1]=fUnits[j];
						System.Array.Resize<ExponentUnit>(ref fUnits, l-1);
					}
					else
					{
						fUnits[i] = new ExponentUnit(Unit.DimensionlessUnitValue,1,null,fc);
					}
				}
				else
				{
					fUnits[i] = new ExponentUnit(aBase, newExponent, aPrefix, factor*this[i].Factor);
				}
			}
			else
			{
				int l = this.UnitCount;
				if (l==0)
				{
					// First factor: a new one-element array replaces the empty one.
					fUnits = new ExponentUnit[1];
					fUnits[0] = aUnit;
				}
				else
				{
					System.Array.Resize<ExponentUnit>(ref fUnits, l+1);
					fUnits[l] = aUnit;
				}
			}
			// Every change ends here, so the cached dimension always matches fUnits.
			this.RecreateData();
			return b;
		}
		/// <summary>
		/// Merges each factor of another constructed unit through the single-factor AddUnit. It
		/// returns false only for a null or empty argument; the results for the individual factors
		/// are ignored.
		/// </summary>
		public bool AddUnit(ConstructedUnit aUnit)
		{
			bool b = aUnit!=null && aUnit.UnitCount>0;
			if (b)
			{
				for (int i=0; i<aUnit.UnitCount; i++)
					AddUnit(aUnit[i]);
			}
			return b;
		}
		public bool DeleteUnit(int index)
		{
			bool b = index>=0 && index<UnitCount;
			if (b)
			{
				// Shifts later factors down one slot before the array is shrunk, which keeps their
				// order.
				for (int i=index; i<UnitCount-1; i++)
					fUnits[i] = fUnits[i+1];
				System.Array.Resize<ExponentUnit>(ref fUnits, UnitCount-1);
				this.RecreateData();
			}
			return b;
		}
		
		public int UnitCount
		{
			get
			{
				if (fUnits==null)
					return 0;
				return fUnits.Length;
			}
		}
		public ExponentUnit this[int index]
		{
			get
			{
				// An out-of-range index returns null instead of throwing.
				if (index>=0 && index<UnitCount)
					return fUnits[index];
				return null;
			}
		}
	}
}
