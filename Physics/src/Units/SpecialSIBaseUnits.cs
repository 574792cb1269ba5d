/*
 * Declares concrete units as sealed classes, each answering the hook methods of its abstract
 * parent with a fixed factor, name, plural and symbol. The parents are TemperatureUnit,
 * ElectricUnit, AmountUnit and LuminousIntensityUnit, plus three abstract classes declared here.
 * Those three extend BaseZeroUnit and fix only the PhysicalDimension returned by GetBaseDimension,
 * leaving everything else to their sealed subclasses. Every concrete unit here returns a factor of
 * 1.
 */
namespace Physics.Units 
{
  // base physical units
  
  public sealed class Kelvin : TemperatureUnit 
  {
    /// <summary>
    /// Kelvin is the only class in this file that overrides GetDelta; it returns 0 alongside its
    /// factor of 1.
    /// </summary>
    protected override double GetDelta()
    {
      return 0;
    }  
    protected override double GetFactor()
    {
      return 1;
    }  
    protected override string GetName()
    {
      return "Kelvin";
    }  
    protected override string GetPlural()
    {
      return "Kelvins";
    }  
    protected override string GetSymbol()
    {
      // The SI symbol is a plain "K", without a degree sign.
      return "K";
    }  
  }


  public sealed class Ampere : ElectricUnit
  {
    protected override double GetFactor()
    {
      return 1;
    }  
    protected override string GetName()
    {
      return "Ampere";
    }  
    protected override string GetPlural()
    {
      return "Amperes";
    }  
    protected override string GetSymbol()
    {
      return "A";
    }  
  }
 
 
  public sealed class Mole : AmountUnit
  {
    protected override double GetFactor()
    {
      return 1;
    }  
    protected override string GetName()
    {
      return "Mole";
    }  
    protected override string GetPlural()
    {
      return "Moles";
    }  
    protected override string GetSymbol()
    {
      return "mol";
    }  
  }

  
  public sealed class Candela : LuminousIntensityUnit
  {
    protected override double GetFactor()
    {
      return 1;
    }  
    protected override string GetName()
    {
      return "Candela";
    }  
    protected override string GetPlural()
    {
      return "Candelas";
    }  
    protected override string GetSymbol()
    {
      return "cd";
    }  
  }

  
  /// <summary>
  /// Supplies only the Information dimension; a subclass such as Bit must still give the factor,
  /// name, plural and symbol.
  /// </summary>
  public abstract class InformationUnit : BaseZeroUnit
  {
    protected override PhysicalDimension GetBaseDimension()
    {
      return PhysicalDimension.Information;
    }  
  }

  
  // derived and special units
  
  public sealed class Bit : InformationUnit
  {
    protected override double GetFactor()
    {
      return 1;
    }  
    protected override string GetName()
    {
      return "Bit";
    }  
    protected override string GetPlural()
    {
      return "Bits";
    }  
    protected override string GetSymbol()
    {
      // The symbol is a lowercase "b", which sets it apart from any unit that uses an uppercase
      // "B".
      return "b";
    }  
  }
  // end of special units
  
  public abstract class PlaneAngleUnit : BaseZeroUnit
  {
    /// <summary>
    /// Works like InformationUnit, but fixes the PlaneAngle dimension for Radian.
    /// </summary>
    protected override PhysicalDimension GetBaseDimension()
    {
      return PhysicalDimension.PlaneAngle;
    }  
  }

  
  public sealed class Radian : PlaneAngleUnit
  {
    protected override double GetFactor()
    {
      return 1;
    }  
    protected override string GetName()
    {
      return "Radian";
    }  
    protected override string GetPlural()
    {
      return "Radians";
    }  
    protected override string GetSymbol()
    {
      return "rad";
    }  
  }

  
  /// <summary>
  /// Fixes the SolidAngle dimension for Steradian, the same way PlaneAngleUnit does for Radian.
  /// </summary>
  public abstract class SolidAngleUnit : BaseZeroUnit
  {
    protected override PhysicalDimension GetBaseDimension()
    {
      return PhysicalDimension.SolidAngle;
    }  
  }

  
  public sealed class Steradian : SolidAngleUnit
  {
    protected override double GetFactor()
    {
      return 1;
    }  
    protected override string GetName()
    {
      return "Steradian";
    }  
    protected override string GetPlural()
    {
      return "Steradians";
    }  
    protected override string GetSymbol()
    {
      return "sr";
    }  
  }

}
