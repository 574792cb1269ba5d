/*
 * Converts unit text into Unit objects and back, using registries built from classes discovered by
 * reflection. CreateUnitAssembly groups descendant types into hierarchies for prefixes, base
 * units, derived units and special units. UpdateRegisteredSymbols then instantiates each sealed,
 * non-abstract type and fills two dictionaries, one keyed by prefix string and one by unit symbol.
 * Callbacks on the assembly rebuild both dictionaries whenever classes are registered or
 * unregistered. ConvertString first tries the whole text as one symbol or one prefixed, powered
 * unit. Otherwise it splits the text into numerator and denominator factors and merges them into a
 * ConstructedUnit.
 */
using System;
using System.Collections.Generic;
using Physics.Units;
using NRTE;

namespace Physics.Units
{
    #region Structs containing the symbol, prefix or (base and prefix) to the unit
		/// <summary>
		/// Result of matching text as a prefix string followed by a registered unit symbol.
		/// </summary>
		public class PrefixedUnitData
		{
			public Unit BaseUnit;
	       public UnitPrefix ThePrefix;
			
	        public PrefixedUnitData(Unit u, UnitPrefix p)
	        {
	            this.BaseUnit = u;
	            this.ThePrefix = p;
	        }
		}
		public class ExponentUnitData : PrefixedUnitData
		{
			/// <summary>
			/// Power parsed after the exponent sign; 1 when no sign is present.
			/// </summary>
			public int Exponent;
			
	        public ExponentUnitData(Unit u, UnitPrefix p, int exp)
	            : base(u,p)
	        {
	            Exponent = exp;
	        }
		}
    #endregion
	public partial class UnitConverter
	{
		#region Members
		/// <summary>
		/// Hierarchies of discovered prefix and unit types; the registries below are rebuilt from
		/// them.
		/// </summary>
		protected ClassAssembly fUnitAssembly;
		/// <summary>
		/// Prefix instances keyed by their Prefix() string.
		/// </summary>
		protected Dictionary<string, UnitPrefix> fRegisteredPrefixes;
		/// <summary>
		/// Unit instances keyed by Symbol; the same instance is returned on every lookup.
		/// </summary>
		protected Dictionary<string, Unit> fRegisteredSymbols;
		#endregion
		#region Properties
		public ClassAssembly UnitAssembly
		{
			get
			{
				return fUnitAssembly;
			}
		}
		public Dictionary<string, UnitPrefix> RegisteredPrefixes
		{
			get
			{
				return fRegisteredPrefixes;
			}
		}
		public Dictionary<string, Unit> RegisteredSymbols
		{
			get
			{
				return fRegisteredSymbols;
			}
		}
		#endregion
		#region Constructors
		public UnitConverter()
		{
			RecreateData();
		}
		#endregion
		
		protected virtual void RecreateData()
		{
			// The dictionaries must exist before UpdateRegisteredSymbols, because the Register
			// methods silently do nothing while they are null.
			fRegisteredPrefixes = new Dictionary<string, UnitPrefix>();
			fRegisteredSymbols = new Dictionary<string, Unit>();
			
			FindAndRegisterUnitClasses();
			UpdateRegisteredSymbols();
			
			// The callbacks are attached after the first fill, so later registrations trigger a
			// full rebuild.
			fUnitAssembly.OnClassRegistered   = UnitClassRegistered;
			fUnitAssembly.OnClassUnregistered = UnitClassUnregistered;
		}

		protected void FindAndRegisterDescendants(Type BaseClass, ClassAssembly result)
		{
			List<Type> ListOfTypes = ClassFinder.FindAllDescendants(BaseClass);
			if (ListOfTypes!=null && ListOfTypes.Count>0)
			{
				// Registers nothing when no descendants are found.
				result.RegisterClasses(ListOfTypes.ToArray());
			}
		}
		/// <summary>
		/// Creates a new class assembly with the available set of units and unit prefixes.
		/// </summary>
		public virtual ClassAssembly CreateUnitAssembly()
		{
			ClassAssembly result = new ClassAssembly();
			////////////////////////////////////////////////////////////////
			// prefixes (always at the beginning!)
			result.BeginClassHierarchy(typeof(UnitPrefix));
			FindAndRegisterDescendants(typeof(UnitPrefix), result);
			
			////////////////////////////////////////////////////////////////
			// base units
			result.BeginClassHierarchy(typeof(BaseUnit));
			// Each base quantity family is searched separately, and all of them go into the
			// BaseUnit hierarchy.
			FindAndRegisterDescendants(typeof(DimensionlessUnit),result);
			FindAndRegisterDescendants(typeof(LengthUnit),result);
			FindAndRegisterDescendants(typeof(TimeUnit),result);
			FindAndRegisterDescendants(typeof(MassUnit),result);
			FindAndRegisterDescendants(typeof(TemperatureUnit),result);
			FindAndRegisterDescendants(typeof(ElectricUnit),result);
			FindAndRegisterDescendants(typeof(AmountUnit),result);
			FindAndRegisterDescendants(typeof(LuminousIntensityUnit),result);
			FindAndRegisterDescendants(typeof(InformationUnit),result);
			FindAndRegisterDescendants(typeof(PlaneAngleUnit),result);
			FindAndRegisterDescendants(typeof(SolidAngleUnit),result);
			
			
			////////////////////////////////////////////////////////////////
			// derived units
            result.BeginClassHierarchy(typeof(DerivedUnit));
			FindAndRegisterDescendants(typeof(DerivedUnit),result);

			////////////////////////////////////////////////////////////////
			// special units
            result.BeginClassHierarchy(typeof(SpecialUnit));
			FindAndRegisterDescendants(typeof(SpecialUnit),result);

			return result;
		}
		protected void FindAndRegisterUnitClasses()
		{
			fUnitAssembly = CreateUnitAssembly();
		}

        protected void UnitClassRegistered(Type aClass)
        {
            UpdateRegisteredSymbols();
        }
        protected void UnitClassUnregistered(Type aClass)
        {
            UpdateRegisteredSymbols();
        }
	
		protected void UpdateRegisteredSymbols()
		{
			ClearPrefixes();
			// Prefixes are rebuilt first; a hierarchy with no factory registers nothing.
			ClassFactory aFactory = UnitAssembly.FindFactory(typeof(UnitPrefix));
			RegisterFactoryPrefixes(aFactory);
			
			ClearSymbols();
			aFactory = UnitAssembly.FindFactory(typeof(BaseUnit));
			RegisterFactorySymbols(aFactory);
			////////////////////////////////////////////////////////////////
			// DerivedUnits
			aFactory = UnitAssembly.FindFactory(typeof(DerivedUnit));
			RegisterFactorySymbols(aFactory);
			////////////////////////////////////////////////////////////////
			// SpecialUnits
			aFactory = UnitAssembly.FindFactory(typeof(SpecialUnit));
			RegisterFactorySymbols(aFactory);
		}
		private int RegisterFactorySymbols(ClassFactory f)
		{
			int res = 0;
			if (f!=null)
			{
			for (int i=0; i<f.ClassCount; i++)
			{
				Type t = f[i];
				// Only sealed, non-abstract types are instantiated, so open intermediate classes
				// in a hierarchy are skipped.
				if (!t.IsAbstract && t.IsSealed)
				{
					Unit instance = (Unit)ClassFinder.InstantiateClass(t);
					// Dictionary.Add throws on a duplicate key, so two unit classes with the same
					// symbol make the rebuild fail.
					RegisterSymbol(instance);
					res++;
				}
			}
			}
			return res;
		}
		private int RegisterFactoryPrefixes(ClassFactory f)
		{
			int res = 0;
			if (f!=null)
			{
				for (int i=0; i<f.ClassCount; i++)
				{
					Type t = f[i];
					if (!t.IsAbstract && t.IsSealed)
					{
						UnitPrefix instance = (UnitPrefix)ClassFinder.InstantiateClass(f[i]);
						// Dictionary.Add throws if two prefix classes share the same Prefix()
						// string.
						RegisterPrefix(instance);
						res++;
					}
				}
			}
			return res;
		}

		
		protected virtual void ClearSymbols()
		{
			if (fRegisteredSymbols!=null)
				fRegisteredSymbols.Clear();
		}
		protected virtual void ClearPrefixes()
		{
			if (fRegisteredPrefixes!=null)
				fRegisteredPrefixes.Clear();
		}

		protected virtual void RegisterSymbol(Unit u)
		{
			if (fRegisteredSymbols!=null)
				fRegisteredSymbols.Add(u.Symbol, u);
		}
		protected virtual void RegisterPrefix(UnitPrefix prefix)
		{
			if (fRegisteredPrefixes!=null)
				fRegisteredPrefixes.Add(prefix.Prefix(), prefix);
		}
		
		#region String converter
		/// <summary>
		/// Dimensionless text yields a new Dimensionless instance; any other registered symbol
		/// yields the shared instance from the registry.
		/// </summary>
		protected Unit StringIsRegisteredUnit(string str)
		{
			Unit result = null;
			////////////////////////////////////////////////////////////////
			// catch Dimensionless
			if (str==Symbols.DimensionSymbols[0])
				result = new Dimensionless();
			else
			if (fRegisteredSymbols.ContainsKey(str))
				result = fRegisteredSymbols[str];
			return result;
		}
		/// <summary>
		/// Looks for a registered symbol contained in str and a prefix such that prefix plus symbol
		/// equals str exactly. With prefix "k" and symbol "m", "km" matches. The first match in
		/// dictionary order wins; null means no match.
		/// </summary>
		protected PrefixedUnitData StringIsPrefixedRegisteredUnit(string str)
		{
			foreach (KeyValuePair<string, Unit> s in fRegisteredSymbols)
			{
				string str1 = s.Key;
				int i = str.IndexOf(str1);
				// The empty symbol of Dimensionless is skipped, so a bare prefix is no unit.
				if (i>=0 && str1.Length>0)
				{
					foreach (KeyValuePair<string, UnitPrefix> p in fRegisteredPrefixes)
					{
						string str2 = p.Key;
						if (str2+str1==str)
						{
							PrefixedUnitData result = new PrefixedUnitData(s.Value, p.Value);
							return result;
						}
					}
				}
			}
			return null;
		}
		protected ExponentUnitData StringIsExponentUnit(string str)
		{
			// Working result, discarded unless the text parses fully.
			ExponentUnitData result = new ExponentUnitData(null, null, 0);
			// Only a single factor is accepted; any fraction or separation sign makes this return
			// null.
			bool isCompatible = str.IndexOf(Symbols.UnitFractionSign)<0
							 && str.IndexOf(Symbols.UnitSeparationSign)<0;
			if (isCompatible)
			{
				int signIndex = str.IndexOf(Symbols.UnitExponentSign);
				int strlength = str.Length;
				if (signIndex<0)
				{
					result.Exponent = 1;
					signIndex = strlength;
				}
				else
				{
					// Everything after the exponent sign must parse as an Int32. A negative power
					// parses, but empty text, non-digits or overflow make the whole result null.
					string exponentText = str.Substring(signIndex+1,strlength-signIndex-1);
					try
					{
						result.Exponent = Int32.Parse(exponentText);
						isCompatible = true;
					}
					catch (Exception)
					{
						isCompatible = false;
					}
				}
				if (isCompatible)
				{
					string strunit = str.Substring(0, signIndex);
					// A plain registered symbol is tried first, and a prefixed one only if that
					// fails.
					result.BaseUnit = StringIsRegisteredUnit(strunit);
					isCompatible = result.BaseUnit!=null;
					if (!isCompatible)
					{
						PrefixedUnitData prefixed = StringIsPrefixedRegisteredUnit(strunit);
						isCompatible = prefixed!=null;
						if (isCompatible)
						{
							result.BaseUnit = prefixed.BaseUnit;
							result.ThePrefix = prefixed.ThePrefix;
						}
					}
				}
			}
			
			if (isCompatible)
				return result;
			else
				return null;
		}

		/// <summary>
		/// Splits on the separation sign and drops empty pieces, so doubled or trailing separators
		/// are ignored. It returns null, not an empty list, when no pieces remain, for example for
		/// "".
		/// </summary>
		protected List<string> DecomposeUnits(string str)
		{
			List<string> result = null;

			int Len = str.Length;
			int start = 0;
			int end   = -1;
			// Running to i==Len flushes the last piece, which has no separator after it.
			for (int i=0; i<=Len; i++)
			{
				if (i==Len || str[i]==Symbols.UnitSeparationSign)
				{
					end = i;
					string nS = str.Substring(start, end-start);
					if (!string.IsNullOrEmpty(nS))
					{
						if (result==null)
							result = new List<string>();
						result.Add(nS);
					}
					start = end+1;
				}
			}
			return result;
		}
		protected Unit StringIsRegisteredOrExponentUnit(string str)
		{
			Unit Result = null;
			// A directly registered symbol is returned as is rather than wrapped in an
			// ExponentUnit of power 1.
			Unit aUnit = StringIsRegisteredUnit(str);
			if (aUnit!=null)
			{
				Result = aUnit;
			}
			else
			{
				ExponentUnitData aExpUnit = StringIsExponentUnit(str);
				if (aExpUnit!=null)
				{
					Result = new ExponentUnit(aExpUnit.BaseUnit, aExpUnit.Exponent, aExpUnit.ThePrefix, 1.0);
				}
			}
			return Result;
		}
		/// <summary>
		/// Returns null only when the text is empty or all its factors cancel, neither of which
		/// reaches the end; unknown pieces, a second fraction sign or an empty product throw
		/// UnitConversionException.
		/// </summary>
		public virtual Unit ConvertString(string str)
		{
			Unit Result = null;
			Result = StringIsRegisteredOrExponentUnit(str);
			
			////////////////////////////////////////////////////////////////
			// construct unit and parse numerator and denominator
			if (Result==null)
			{
				string num = "";
				string den = "";
				
				// Splits at the first fraction sign; without one the whole text is the numerator
				// and the denominator stays empty.
				int i = str.IndexOf(Symbols.UnitFractionSign);
				if (i<0)
				{
					num = str;
				}
				else
				{
					num = str.Substring(0, i);
					den = str.Substring(i+1, str.Length-i-1);
				}

				if (den.IndexOf(Symbols.UnitFractionSign)>=0)
				{
					throw new UnitConversionException("Multiple fraction sign is not allowed");
				}
				else
				{
					Result = new ConstructedUnit();
					// Pass 1 parses the numerator and pass 2 the denominator. A denominator factor
					// has its power negated, so a denominator entry of power 2 is stored as -2.
					for (int j=1; j<=2; j++)
					{
						List<string> Decomposition;
						if (j==1)
							Decomposition = DecomposeUnits(num);
						else
							Decomposition = DecomposeUnits(den);
						if (Decomposition!=null)
						{
							foreach (string s in Decomposition)
							{
								ExponentUnitData exp = StringIsExponentUnit(s);
								if (exp!=null)
								{
									if (j==2)
										exp.Exponent = -exp.Exponent;
									ExponentUnit v = new ExponentUnit(exp.BaseUnit,exp.Exponent,exp.ThePrefix,1.0);
									((ConstructedUnit)Result).AddUnit(v);
								}
								else
								{
									throw new UnitConversionException("Unknown unit "+s);
								}
							}
						}
					}
					// An empty product, whether from cancellation or from text made only of
					// separators, is rejected.
					if (((ConstructedUnit)Result).UnitCount==0)
					{
						throw new UnitConversionException("No unit constructed");
					}
				}
			}
			return Result;
		}
		/// <summary>
		/// The inverse of ConvertString is just the unit's Symbol; a null unit throws.
		/// </summary>
		public virtual string ConvertToString(Unit u)
		{
			if (u==null)
			{
				throw new UnitConversionException("Null unit");
			}
			return u.Symbol;
		}
		#endregion
	}
}
