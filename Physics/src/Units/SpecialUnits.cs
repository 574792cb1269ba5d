namespace Physics.Units
{
  using System;

  /// <summary>
  /// This is the base class for units with non-linear scaling (like Celcius or Decib).
  /// These units need a special treatement because they don't have
  /// a fixed referential unit which can be used for operating with with other units.
  /// Both Celcius and Kelvin have the same scale (1C = 1K) but the referential points are not on the
  /// zero base physical measurement Kelvin uses ...
  /// Same for dB, dBWatt etc. 
  /// </summary>
  public abstract class NonlinearUnit : SpecialUnit
  {
    /// <summary>
    /// A nonlinear unit has no single multiplier to base units, so asking for one always throws
    /// instead of returning a bogus factor.
    /// </summary>
    public override double DirectScale()
    {
      throw new UnitNotScalableException(Name);
    }  
    
    public override double InverseScale()
    {
      throw new UnitNotScalableException(Name);
    }  

    public override bool IsScalable()
    {
      return false;
    }
    
    /// <summary>
    /// By default a nonlinear unit cannot be added to anything; LogarithmicUnit overrides this.
    /// </summary>
    public override bool IsAdditiveWith(Unit x)
    {
      return false;
    }  
  }


  /// <summary>
  /// This is the base class for all logarhitmic units, witch are not scalable usual.
  /// </summary>
  public abstract class LogarithmicUnit : NonlinearUnit
  {
    protected abstract double GetBase();
 
    protected abstract double GetReference();
    
    protected abstract double GetFactor();
    
    public override bool IsZeroBased()
    {
      return false;
    }
    
    public override bool IsMultiplicative()
    {
      return false;
    }
    
    public override bool IsAdditiveWith(Unit x)
    {
      // Two logarithmic units can be added if either one is dimensionless or they convert into
      // each other. Any other kind of unit throws here, so the caller gets an exception and not
      // false.
      if (x is LogarithmicUnit)
      {
        return this.Dimension == Physics.Dimension.Dimensionless || 
               x.Dimension == Physics.Dimension.Dimensionless ||
               Unit.Convertible(this, x);
      } 
      else 
      {
        throw new UnitsOperationException("Units are not additive " + this.Symbol + " and " + x.Symbol);
      }  
    }  
    
    public override BinaryOperationData GetAdditiveConversion(Unit u1, Unit u2)
    {
      BinaryOperationData data;
      data = new BinaryOperationData();
      // The dimensioned operand decides the result unit. When both are dimensioned, the second is
      // converted into the first. When both are dimensionless, the first wins and the second is
      // converted. When only the second is dimensioned, it becomes the result and no conversion is
      // set.
      if (u1.Dimension != Physics.Dimension.Dimensionless)
      {
        data.Result = u1;
        if (u2.Dimension != Physics.Dimension.Dimensionless)
          data.F2 = delegate (double x) { return Unit.Convert(u2, u1, x); };
      } 
      else if (u2.Dimension == Physics.Dimension.Dimensionless) 
      {
        data.Result = u1;
        data.F2 = delegate (double x) { return Unit.Convert(u2,u1, x); };
      }
      else 
      {
        data.Result = u2;
      }
      return data;
    }
    
    public double Base
    {
      get
      {
        return GetBase();
      }
    }

    public double Reference
    {
      get
      {
        return GetReference();
      }
    }

    public double Factor
    {
      get
      {
        return GetFactor();
      }
    }
  
    protected override Dimension GetDimension()
    {
      return Physics.Dimension.Dimensionless;
    }

    /// <summary>
    /// Maps a log-scale value to a linear base value: Reference * Base^(value / Factor). For
    /// example, with base 10, factor 10 and reference 1, 20 becomes 100.
    /// </summary>
    public override double Direct(double value)
    {
      double result = Reference * Math.Pow(Base, value / Factor);
      return result;
    }
    
    /// <summary>
    /// This is the exact inverse of Direct. For example, 100 becomes 10 * log10(100 / 1) = 20. A
    /// zero or negative linear value gives NaN or negative infinity from Math.Log.
    /// </summary>
    public override double Inverse(double __base)
    {
      double result = Factor * Math.Log(__base / Reference, Base);
      return result;
    }
  }

  
  /// <summary>
  /// This is the base class for dimensioned logarithmic units, like Bel or Decibel above dBm, dBV, dBWatt etc.
  /// </summary>
  public abstract class DimensionedLogarithmic : LogarithmicUnit
  {
    private Unit referenceUnit;
    private double referenceValue;
    
    protected abstract Unit CreateReferenceUnit();
    
    /// <summary>
    /// The reference unit is created lazily on first use and then cached along with its scale. This
    /// keeps CreateReferenceUnit from being called during construction, before a subclass is ready.
    /// </summary>
    private void InitReferences()
    {
      if (referenceUnit == null)
      {
        referenceUnit = CreateReferenceUnit();
        referenceValue = referenceUnit.DirectScale();
      }
    }
    
    protected Unit GetReferenceUnit()
    {
      InitReferences();
      return referenceUnit;
    }  

    protected override Dimension GetDimension()
    {
      // A dimensioned log unit takes its dimension from the reference unit, not from the
      // dimensionless default in LogarithmicUnit.
      return ReferenceUnit.Dimension;
    }
  
    protected override double GetReference()
    {
      InitReferences();
      // The reference is the reference unit's multiplier to base units, so Direct gives its result
      // in base units of that dimension.
      return referenceValue;
    }

    public Unit ReferenceUnit
    {
      get
      {
        return GetReferenceUnit();
      }
    }
    
  }


  /// <summary>
  /// This is the base class for binary logarithmic unit scales, like Binary Bel or Binary decibel (whatever it could mean).
  /// </summary>
  public abstract class BinaryUnit : LogarithmicUnit
  {
    protected sealed override double GetBase()
    {
      return 2;
    }  
  }
 

  /// <summary>
  /// This is the base class for natural logarithmic unit scales, like Neper.
  /// </summary>
  public abstract class NaturalUnit : LogarithmicUnit
  {
    protected sealed override double GetBase()
    {
      return System.Math.E;
    }  
  }
 
 
  /// <summary>
  /// This is the base class of decimal logarithmic units, like Bel and Decibel.
  /// </summary>
  public abstract class DecimalUnit : LogarithmicUnit
  {
    protected sealed override double GetBase()
    {
      return 10;
    }  
  }


  public abstract class DecibelBase : DecimalUnit
  {
    protected override double GetReference()
    {
      return 1;
    }  
  }

  /// <summary>
  /// Base class for Binary wiered units e.g.for a BinaryDecibel :)
  /// </summary>
  public abstract class BinaryDimensioned : DimensionedLogarithmic
  {
    protected sealed override double GetBase()
    {
      return 2;
    }  
  }
 
 
  /// <summary>
  /// Base class for Natural resulting units like Neperes above Watt too.
  /// </summary>
  public abstract class NaturalDimensioned : DimensionedLogarithmic
  {
    protected sealed override double GetBase()
    {
      return System.Math.E;
    }  
  }
 
  
  /// <summary>
  /// Base class for Decimal resulting units like dB above Watt.
  /// </summary>
  public abstract class DecimalDimensioned : DimensionedLogarithmic
  {
    protected sealed override double GetBase()
    {
      return 10;
    }  
  }
 

  /// <summary>
  /// Base class for Decibel dimensioned values like dBm or dBWatt.
  /// </summary>
  public abstract class DecibelDimensioned : DecimalDimensioned
  {
  }


  /// <summary>
  /// Base class for Decibel dimensioned values like dBm or dBWatt calculated as 10 db(X)
  /// </summary>
  public abstract class DecibelDimensioned10 : DecibelDimensioned
  {
    /// <summary>
    /// Factor 10 fits power quantities: 10 * log10(P / Pref).
    /// </summary>
    protected override double GetFactor()
    {
      return 10;
    }  
  }


  /// <summary>
  /// Base class for Decibel dimensioned values like dBm or dBWatt calculated as 20 db(X)
  /// </summary>
  public abstract class DecibelDimensioned20 : DecibelDimensioned
  {
    /// <summary>
    /// Factor 20 fits amplitude quantities, because power is proportional to amplitude squared: 20
    /// * log10(A / Aref).
    /// </summary>
    protected override double GetFactor()
    {
      return 20;
    }  
  }

    /// <summary>
    /// Represents units that has a base unit raised to some power.
    /// </summary>
    public class ExponentUnit : Unit
    {
        protected Unit fUnit;
        protected UnitPrefix fPrefix;
        protected int fExponent;
        protected Dimension fDimension;
        protected double fFactor;
        // constructor used to create a unit from another unit
        public ExponentUnit(Unit aUnit, int anExponent, UnitPrefix aPrefix = null, double aFactor = 1)
        {
            fUnit = aUnit;
            fExponent = anExponent;
            fPrefix = aPrefix;
            fFactor = aFactor;
            // The dimension is cached, so it has to be recomputed whenever the base unit or the
            // exponent changes.
            RecreateData();
        }

        protected virtual void RecreateData()
        {
            fDimension = Physics.Dimension.Power(fUnit.Dimension, fExponent);
        }

        public int Exponent
        {
            get
            {
                return fExponent;
            }
            set
            {
                fExponent = value;
                RecreateData();
            }
        }

        public Unit Base
        {
            get
            {
                return fUnit;
            }
            set
            {
                fUnit = value;
                RecreateData();
            }
        }

        public UnitPrefix Prefix
        {
            get
            {
                return fPrefix;
            }
            set
            {
                // Prefix and factor only affect conversion and symbols, not dimension, so their
                // setters skip RecreateData.
                fPrefix = value;
            }
        }

        public double Factor
        {
            get
            {
                return fFactor;
            }
            set
            {
                fFactor = value;
            }
        }
        protected override Dimension GetDimension()
        {
            return fDimension;
        }

        /// <summary>
        /// For exponent -1 and other negative exponents this drops the sign. The caller puts the
        /// result in a denominator, so "m" with exponent -2 reads as "m" plus the exponent sign and
        /// "2".
        /// </summary>
        public static string PowerSymbol(string aPrefix, string aSymbol, int anExponent)
        {
            string result = "";
            switch (anExponent)
            {
                // Exponent 0 keeps only the prefix, because the unit raised to 0 disappears.
                case 0:
                    result = aPrefix;
                    break;
                case 1:
                    result = aPrefix + aSymbol;
                    break;
                case -1:
                    result = aPrefix + aSymbol;
                    break;
                default:
                    result = aPrefix + aSymbol + Symbols.UnitExponentSign + Math.Abs(anExponent).ToString();
                    break;
            }
            return result;
        }

        public static string UnitSymbol(string aPrefix, string aSymbol, int anExponent)
        {
            string result = "";
            switch (anExponent)
            {
                case 0:
                    result = aPrefix;
                    break;
                case 1:
                    result = aPrefix + aSymbol;
                    break;
                case -1:
                    // A negative exponent is shown as a fraction, for example 1 over m for m with
                    // exponent -1.
                    result = "1" + Symbols.UnitFractionSign + aPrefix + aSymbol;
                    break;
                default:
                    string x = aPrefix + aSymbol + Symbols.UnitExponentSign + Math.Abs(anExponent).ToString();
                    if (anExponent > 0)
                        result = x;
                    else
                        result = "1" + Symbols.UnitFractionSign + x;
                    break;
            }
            return result;
        }

        public string PowerSymbol()
        {
            string pre = "";
            if (fPrefix != null)
                pre = fPrefix.Prefix();
            string f = "";
            // A factor other than 1 goes before the symbol, separated by a space. Trim takes out
            // extra spaces when the prefix or symbol is empty.
            if (fFactor != 1)
              f = fFactor.ToString() + " ";
            return (f + PowerSymbol(pre, fUnit.Symbol, fExponent)).Trim();
        }

        protected override string GetSymbol()
        {
            string pre = "";
            if (fPrefix != null)
                pre = fPrefix.Prefix();
            string f = "";
            if (fFactor != 1)
              f = fFactor.ToString() + " ";
            return (f + UnitSymbol(pre, fUnit.Symbol, fExponent)).Trim();
        }

        protected override string GetName()
        {
            return GetSymbol();
        }

        protected override string GetPlural()
        {
            return GetSymbol();
        }

        protected void SetFactor(double aFactor)
        {
            // A zero factor is ignored, because Inverse divides by fFactor.
            if (aFactor != 0)
                this.fFactor = aFactor;
        }

        protected void SetPrefix(UnitPrefix aPrefix)
        {
            this.fPrefix = aPrefix;
        }
        public override double Direct(double value)
        {
            // The value is taken to the 1/n root to get back to the base unit, converted there,
            // and then raised to n again. This also applies base units with an offset. The sign is
            // kept separately so that negative values survive roots with an even exponent.
            if (fExponent != 0)
            {
                double pre;
                if (this.fPrefix != null)
                    pre = fPrefix.Value();
                else
                    pre = 1;
                // The prefix applies to the base unit before the power. For example, with km and n
                // = 2, value * 1000^2 gives the square root of the value in base units.
                pre = Math.Pow(pre, fExponent);
                double rs = System.Math.Sign(value);
                double result;
                if (value == 0)
                    result = 0;
                else
                    result = rs * Math.Pow(System.Math.Abs(value * pre), 1.0 / fExponent);
                result = fUnit.Direct(result);
                rs = System.Math.Sign(result);
                if (result != 0)
                    result = fFactor * rs * Math.Pow(System.Math.Abs(result), fExponent);
                return result;
            }
            else
                return value * fFactor;
        }
        public override double Inverse(double __base)
        {
            if (fExponent != 0)
            {
                double pre;
                __base = __base / fFactor;
                double rs = System.Math.Sign(__base);
                double result;
                if (__base == 0)
                    result = 0;
                else
                    result = rs * Math.Pow(System.Math.Abs(__base), 1.0 / fExponent);
                result = fUnit.Inverse(result);
                rs = System.Math.Sign(result);
                if (result != 0)
                    result = rs * Math.Pow(System.Math.Abs(result), fExponent);
                // The inverse reverses each step in opposite order: divide out the factor, root,
                // base-unit inverse, power, and finally divide out the prefix^n.
                if (this.fPrefix != null)
                    pre = 1 / fPrefix.Value();
                else
                    pre = 1;
                pre = Math.Pow(pre, fExponent);
                result = result * pre;
                return result;
            }
            else
                return __base / fFactor;
        }
        public override double DirectScale()
        {
            if (fExponent != 0)
            {
                double pre;
                if (fPrefix != null)
                    pre = fPrefix.Value();
                else
                    pre = 1;
                // Scale = factor * (prefix * base scale)^n. For example, cm with n = 3 gives
                // (0.01)^3 = 1e-6.
                double result = fFactor * Math.Pow(pre * fUnit.DirectScale(), fExponent);
                return result;
            }
            else
                return fFactor;
        }
        public override double InverseScale()
        {
            // An ExponentUnit with a zero factor here gives infinity; the constructor does not
            // guard against that.
            return 1 / DirectScale();
        }
        public sealed override bool IsZeroBased()
        {
            // Exponent 0 turns the unit into a pure number, so it counts as zero-based and
            // scalable whatever the base unit is.
            if (fExponent == 0 || fUnit == null) 
                return true;
            else
                return fUnit != null && fUnit.IsZeroBased();
        }
        public override bool IsScalable()
        {
            if (fExponent == 0 || fUnit == null) 
                return true;
            else
                return fUnit.IsScalable();
        }
    }
}
