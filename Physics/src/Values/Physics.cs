/*
 * ScalarValue pairs one double with a Unit and overloads arithmetic and comparison operators so
 * that values in compatible units combine after conversion. TryParse reads text as a number, then
 * optionally a space and a unit string resolved by StrToUnit; Parse wraps it and throws
 * ValueConversionException with the collected message on failure. Addition and subtraction keep
 * the left operand's unit, while multiplication, division and powers build a new unit from the
 * operands' units. Comparisons map both sides through Unit.Direct before comparing numbers. A
 * separate exception type for unit exponentiation errors is also declared.
 */
using System;
using System.Text;
using System.Globalization;
using NRTE;

namespace Physics.Values
{
using Physics.Units;

public sealed class ScalarValue : PhysicalValue
{
  private double fValue;

  /// <summary>
  /// Rewrites the stored number in place so it expresses the same quantity in _to instead of _from;
  /// the unit itself is not touched here.
  /// </summary>
  protected override void ConvertValue(Unit _from, Unit _to)
  {
    fValue = Unit.Convert(_from, _to, fValue);
  }

  /// <summary>
  /// Formats only the number, using the culture's decimal separator.
  /// </summary>
  protected override string ValueToString(CultureInfo culture)
  {
    return fValue.ToString(culture);
  }

  public ScalarValue(Unit aUnit, double aValue) : base(aUnit)
  {
    fValue = aValue;
  }

  public double Value
  {
    get { return fValue; }
    set { fValue = value; }
  }

  public static bool TryParse(string str, CultureInfo culture, out ScalarValue value, out string error)
  {
    error = null;
    value = null;
    if( String.IsNullOrEmpty(str) )
    {
      error = Messages.ValueParsingError + ": empty string";
      return false;
    }
    
    string val_str = "";
    string unit_str = "";

    // Only the first space splits, so "12.5 m / s" yields "12.5" and "m / s", with any later
    // spaces kept in the unit text.
    int first_space = str.IndexOf(' ');
    if( first_space < 0 )
    {
      // default: unitless
      val_str = str;
    }
    else
    {
      val_str = str.Substring(0, first_space);
      unit_str = str.Substring(first_space + 1, str.Length - first_space - 1);
    }

    // A bad number makes double.Parse throw, and its message becomes the error; an unknown unit
    // returns null from StrToUnit, which has already filled error.
    try
    {
      double val = double.Parse(val_str, culture);
      Unit unit = StrToUnit(unit_str, out error);
      if( unit != null )
      {
        // All parsed
        value = new ScalarValue(unit, val);
        return true;
      }
      // Unit not found, error is in out-param
    }
    catch( Exception ex )
    {
      error = ex.Message;
    }
    return false;
  }

  public static bool TryParse(string str, out ScalarValue value, out string error)
  {
    return TryParse(str, CultureInfo.CurrentCulture, out value, out error);
  }

  public static ScalarValue Parse(string str, CultureInfo culture)
  {
    ScalarValue value = null;
    string error = null;
    if( TryParse(str, culture, out value, out error) )
    {
      return value;
    }
    throw new ValueConversionException(error);
  }

  public static ScalarValue Parse(string str)
  {
    return Parse(str, CultureInfo.CurrentCulture);
  }

  /// <summary>
  /// The result is in x's unit, with y converted into it first; if the units are not convertible
  /// the result is null rather than an exception.
  /// </summary>
  public static ScalarValue operator +(ScalarValue x, ScalarValue y)
  {
    ScalarValue result = null;
    if( Unit.Convertible(x.Unit, y.Unit) )
    {
      Unit unit = x.Unit;
      double a = x.Value;
      double b = Unit.Convert(y.Unit, unit, y.Value);
      result = new ScalarValue(unit, a + b);
    }
    return result;
  }

  public static ScalarValue operator -(ScalarValue x, ScalarValue y)
  {
    ScalarValue result = null;
    if( Unit.Convertible(x.Unit, y.Unit) )
    {
      Unit unit = x.Unit;
      double a = x.Value;
      double b = Unit.Convert(y.Unit, unit, y.Value);
      result = new ScalarValue(unit, a - b);
    }
    return result;
  }
  
  /// <summary>
  /// Only the sign changes, so the unit is kept as is.
  /// </summary>
  public static ScalarValue operator -(ScalarValue x)
  {
    ScalarValue result = new ScalarValue(x.Unit, -x.Value);
    return result;
  }

  /// <summary>
  /// Both the numbers and the units multiply, so, for example, metres times seconds yields a
  /// combined unit from Unit's own * operator.
  /// </summary>
  public static ScalarValue operator *(ScalarValue x, ScalarValue y)
  {
    Unit unit = x.Unit * y.Unit;
    ScalarValue result = new ScalarValue(unit, x.Value * y.Value);
    return result;
  }

  public static ScalarValue operator *(ScalarValue x, double y)
  {
    ScalarValue result = new ScalarValue(x.Unit, x.Value * y);
    return result;
  }

  public static ScalarValue operator *(double x, ScalarValue y)
  {
    ScalarValue result = new ScalarValue(y.Unit, x * y.Value);
    return result;
  }

  public static ScalarValue operator *(ScalarValue x, Unit y)
  {
    ScalarValue result = new ScalarValue(x.Unit * y, x.Value);
    return result;
  }

  public static ScalarValue operator *(Unit x, ScalarValue y)
  {
    ScalarValue result = new ScalarValue(x * y.Unit, y.Value);
    return result;
  }

  public static ScalarValue operator /(ScalarValue x, ScalarValue y)
  {
    Unit unit = x.Unit / y.Unit;
    ScalarValue result = new ScalarValue(unit, x.Value / y.Value);
    return result;
  }

  /// <summary>
  /// Implemented as multiplication by the reciprocal, so y = 0 gives an infinite or NaN value
  /// rather than an exception.
  /// </summary>
  public static ScalarValue operator /(ScalarValue x, double y)
  {
    ScalarValue result = x * (1.0 / y);
    return result;
  }

  /// <summary>
  /// Inverts y and then scales: 2 / (4 s) becomes (0.25 s^-1) * 2 = 0.5 s^-1.
  /// </summary>
  public static ScalarValue operator /(double x, ScalarValue y)
  {
    ScalarValue result = (y ^ -1) * x;
    return result;
  }

  public static ScalarValue operator /(ScalarValue x, Unit y)
  {
    ScalarValue result = new ScalarValue(x.Unit / y, x.Value);
    return result;
  }

  public static ScalarValue operator /(Unit x, ScalarValue y)
  {
    ScalarValue result = (y ^ -1) * x;
    return result;
  }

  /// <summary>
  /// Raises the number with Math.Pow and the unit with Unit's ^ operator, so an exponent of 0 gives
  /// the value 1.
  /// </summary>
  public static ScalarValue operator ^(ScalarValue x, int exponent)
  {
    Unit unit = x.Unit ^ exponent;
    ScalarValue result = new ScalarValue(unit, Math.Pow(x.Value, exponent));
    return result;
  }

  /// <summary>
  /// Two null references are equal and one null is unequal; after that, the direct values must
  /// match exactly, and any exception during conversion yields false.
  /// </summary>
  public static bool operator ==(ScalarValue x, ScalarValue y)
  {
    if( (object)x == null && (object)y == null )
      return true;
    else if( (object)x == null || (object)y == null )
      return false;

    bool result = false;
    try
    {
      if( Unit.Convertible(x.Unit,y.Unit) )
      {
        // convert units to directs (which don't need conversion)
        double a = x.Unit.Direct(x.Value);
        double b = y.Unit.Direct(y.Value);
        result = a == b;
      }
    }
    catch( Exception )
    {
    }
    return result;
  }

  public static bool operator !=(ScalarValue x, ScalarValue y)
  {
    return !(x == y);
  }

  public override bool Equals(object obj)
  {
    ScalarValue y = obj as ScalarValue;
    if( y == null )
      return false;
    
    bool result = false;
    try
    {
      // Unlike the == operator, equality here allows a difference of up to 1e-10 between the
      // direct values.
      if( Unit.Convertible(y.Unit, Unit) )
      {
        // convert units to directs (which don't need conversion)
        double a = y.Unit.Direct(y.Value);
        double b = Unit.Direct(Value);
        result = Math.Abs(a - b) <= 1e-10;
      }
    }
    catch( Exception )
    {
    }
    return result;
  }

  public override int GetHashCode()
  {
    // Equals compares converted values with a tolerance across convertible units,
    // so only a constant hash code stays consistent with it.
    return 0;
  }

  /// <summary>
  /// Non-convertible units give false for both &gt; and &lt;, and neither operator checks for null.
  /// </summary>
  public static bool operator >(ScalarValue x, ScalarValue y)
  {
    bool result = false;
    if( Unit.Convertible(x.Unit,y.Unit) )
    {
      // convert units to directs (which don't need conversion)
      double a = x.Unit.Direct(x.Value);
      double b = y.Unit.Direct(y.Value);
      result = a > b;
    }
    return result;
  }

  public static bool operator <(ScalarValue x, ScalarValue y)
  {
    bool result = false;
    if( Unit.Convertible(x.Unit,y.Unit) )
    {
      // convert units to directs (which don't need conversion)
      double a = x.Unit.Direct(x.Value);
      double b = y.Unit.Direct(y.Value);
      result = a < b;
    }
    return result;
  }

  /// <summary>
  /// Uses the exact == rather than Equals, so values differing by rounding are not counted as
  /// equal.
  /// </summary>
  public static bool operator >=(ScalarValue x, ScalarValue y)
  {
    return x == y || x > y;
  }

  public static bool operator <=(ScalarValue x, ScalarValue y)
  {
    return x == y || x < y;
  }
}
}

namespace Physics.Units
{
using Values;

/// <summary>
/// Carries a message, and optionally an inner exception, for failures when raising units to a
/// power.
/// </summary>
public class UnitsExponentiationException : Exception
{
  public UnitsExponentiationException(string message): base(message)
  {
  }

  public UnitsExponentiationException(string message, Exception innerException): base(message, innerException)
  {
  }
}
}
