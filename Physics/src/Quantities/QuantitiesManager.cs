/*
 * Builds a name-keyed table of physical quantity objects at construction time. FundamentalQuantity
 * and DerivedQuantity descendants found by ClassFinder are registered into a fresh ClassAssembly,
 * then each registered PhysicalQuantity descendant is instantiated and stored under its register
 * name. Queries look a quantity up by that name, gather the converter's unit types that are
 * compatible with it, optionally add a standard unit from the measurement system, and render unit
 * symbols through the converter. The localized subclass swaps the register name for a culture
 * resource string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NRTE;
using Physics.Units;
using System.Globalization;

namespace Physics.Quantities
{
  ///<summary>
  ///Manages a set of physical quantities
  ///</summary>
  public class QuantitiesManager 
  {
    #region fields
    ///<summary>
    ///Class assembly in which the physical quantities are registered
    ///</summary>
    protected ClassAssembly fQuantityAssembly;

    ///<summary>
    ///Set of instantiated physical quantities
    ///</summary>
    protected Dictionary<string, PhysicalQuantity> fQuantities;

    /// <summary>
    /// The converter supplies the unit assembly searched for compatible units and renders unit
    /// symbols; the system is optional and only adds standard units for non-base dimensions.
    /// </summary>
    protected UnitConverter fConverter;
    protected MeasurementSystem fSystem;

    #endregion //fields

    #region properties

    public ClassAssembly QuantityAssembly
    {
      get { return fQuantityAssembly; }
    }

    #endregion //properties
    #region methods

    //constructor
    public QuantitiesManager()
    {
      // RecreateData must run first: registration needs the new assembly, instantiation needs the
      // dictionary, and with no converter set it creates a default one.
      RecreateData();

      FindAndRegisterQuantities();
      InstantiateQuantities();
    }

    public QuantitiesManager(UnitConverter aConverter)
    {
      // Assigned before RecreateData so the given converter is kept; RecreateData creates a
      // default one only when this field is still null.
      fConverter = aConverter;
      RecreateData();

      FindAndRegisterQuantities();
      InstantiateQuantities();
    }

    public MeasurementSystem System
    {
      get { return fSystem; }
      set { fSystem = value; }
    }

    protected void FindAndRegisterQuantities()
    {
      if (QuantityAssembly == null)
        return;
      QuantityAssembly.BeginClassHierarchy(typeof(FundamentalQuantity));
      QuantityAssembly.BeginClassHierarchy(typeof(DerivedQuantity));

      FindAndRegisterDescendants(typeof(FundamentalQuantity));
      FindAndRegisterDescendants(typeof(DerivedQuantity));
    }

    /// <summary>
    /// Hook for the dictionary key of each quantity; the base version uses the quantity's Name.
    /// </summary>
    protected virtual string GetQuantityRegisterName(PhysicalQuantity q)
    {
      return q.Name; 
    }   

    /// <summary>
    /// Instantiates all the quantities into fQuantities
    /// </summary>
    protected void InstantiateQuantities()
    {
      if (QuantityAssembly == null || fQuantities == null)
        return;

      // Dictionary.Add throws on a repeated key, so two quantities with the same register name
      // abort construction.
      List<Type> quantitytypes = QuantityAssembly.GetDescendants(typeof(PhysicalQuantity));

      for (int i = 0; i < quantitytypes.Count; i++)
      {
        PhysicalQuantity q = (PhysicalQuantity)ClassFinder.InstantiateClass(quantitytypes[i]);
        string nm = GetQuantityRegisterName(q);
        fQuantities.Add(nm, q);
      }
    }

    //register all descendants of a base class
    protected void FindAndRegisterDescendants(Type BaseClass)
    {
      // Registration is skipped when nothing is found, so an empty or null result leaves the
      // assembly unchanged.
      List<Type> desc = ClassFinder.FindAllDescendants(BaseClass);
      if (desc != null && desc.Count > 0)
      {
        QuantityAssembly.RegisterClasses(desc.ToArray());
      }
    }

    protected void RecreateData()
    {
      // Any earlier assembly and quantity table are discarded; an existing converter is kept.
      fQuantityAssembly = new ClassAssembly();
      fQuantities = new Dictionary<string, PhysicalQuantity>();
      if (fConverter == null)
        fConverter = new UnitConverter();

    }
    
    /// <summary>
    /// Null input gives null; otherwise the output has one symbol per unit in the same order. A
    /// unit whose ConvertToString throws falls back to its Symbol.
    /// </summary>
    protected List<string> GetUnitSymbols(List<Unit> units)
    {
      if (units == null)      
        return null;
      List<string> symbs = new List<string>();
      if (fConverter != null)
      {
        for (int i = 0; i < units.Count; i++)
        {
          string s = units[i].Symbol;
          try
          {
            s = fConverter.ConvertToString(units[i]);
          }
          catch (Exception)
          {
          }
          symbs.Add(s);
        }
      }
      else
      {
        for (int i = 0; i < units.Count; i++)
        {
          symbs.Add(units[i].Symbol);
        }
      }
      return symbs;
    }

    ///<summary>
    ///Returns the compatible units for a given physical quantity
    ///</summary>
    public List<Unit> GetCompatibleUnits(PhysicalQuantity aQuantity)
    {
      // With no converter, the list starts empty. A null quantity matches every unit, so each
      // non-abstract unit type is returned.
      List<Unit> units = new List<Unit>();
      if (fConverter != null)
      {
        List<Type> types = fConverter.UnitAssembly.GetDescendants(typeof(Unit));
        for (int i = 0; i < types.Count; i++)
        {
          Type unitType = types[i];
          if (unitType.IsAbstract == false) //skip abstract classes!
          {
            Unit u = (Unit)ClassFinder.InstantiateClass(unitType);
            if (aQuantity == null || (PhysicalQuantity.Compatible(aQuantity, u)))
            {
              units.Add(u);
            }
          }
        }
      }

      //add standard units if any!
      if (System != null && aQuantity != null && !Dimension.IsBaseDimension(aQuantity.Dimension))
      {
        // A null standard unit is skipped, so the result never holds null entries from this step.
        Unit su = System.CreateStandardUnit(aQuantity.Dimension);
        if (su != null)
        {
          units.Add(su);
        }
      }
      return units;
    }

    /// <summary>
    /// The caller's list is cleared and refilled. An unknown name leaves the quantity null, so,
    /// with a converter set, units receives every non-abstract unit and the method returns null.
    /// </summary>
    public PhysicalQuantity GetCompatibleUnits(string aQuantityName, List<Unit> units)
    {
      PhysicalQuantity quantity = null;
      units.Clear();

      if (fQuantities != null && fQuantities.ContainsKey(aQuantityName))
      {
        quantity = fQuantities[aQuantityName];
      }
      List<Unit> units1 = GetCompatibleUnits(quantity);
      if (units1 != null)
      {
        units.AddRange(units1);
      }
      return quantity;
    }

    /// <summary>
    /// On return, symbols runs parallel to units: symbols[i] is the rendered symbol of units[i].
    /// </summary>
    public PhysicalQuantity GetCompatibleUnitSymbols(string aQuantityName, List<Unit> units, List<string> symbols)
    {
      PhysicalQuantity quantity = GetCompatibleUnits(aQuantityName, units);
      List<string> symbs = GetUnitSymbols(units);
      symbols.Clear();
      if (symbs != null)
      {
        symbols.AddRange(symbs);
      }
      return quantity;
    }

    public List<string> GetQuantityNames()
    {
      List<string> names = new List<string>(fQuantities.Keys);
      return names;
    }

    public List<string> GetQuantitySymbols()
    {
      List<string> symbols = new List<string>();
      // Dictionary Keys and Values enumerate in matching order, so the symbols line up index by
      // index with GetQuantityNames.
      List<PhysicalQuantity> quantities = new List<PhysicalQuantity>(fQuantities.Values);
      for (int i = 0; i < fQuantities.Count; i++)
      {
        symbols.Add(quantities[i].Symbol);
      }
      return symbols;
    }


    /// <summary>
    /// Unlike GetCompatibleUnits, an unknown name here throws KeyNotFoundException.
    /// </summary>
    public PhysicalQuantity this[string index]
    {
      get { return fQuantities[index]; }
    }

    #endregion //methods
  }

  ///<summary>
  ///Class that manages a set of physical quantities  with built-in resource localization
  ///</summary>
  public class LocalizedResourceQuantitiesManager : QuantitiesManager
  {
    /// <summary>
    /// Looks up the "Name" resource of the quantity's type using the converter's culture and
    /// resource manager. It falls back to the base name when the converter isn't localized, the
    /// culture or manager is null, or the resource is empty.
    /// </summary>
    protected override string GetQuantityRegisterName(PhysicalQuantity q)
    {
      LocalizedResourceUnitConverter c = fConverter as LocalizedResourceUnitConverter;
      if (c != null)
      {
        CultureInfo C = c.Culture;
        global::System.Resources.ResourceManager manager = c.Manager;
        if (C != null && manager != null)
        {
          string name = TypeRecource.GetTypeValueResource(manager, C, q.GetType(), "Name");
          if (!string.IsNullOrEmpty(name))
          {
            return name;
          }
        }
      }
      return base.GetQuantityRegisterName(q);
    }

    /// <summary>
    /// The implicit base constructor builds the table with a default UnitConverter, so every key
    /// falls back to the quantity's plain Name.
    /// </summary>
    public LocalizedResourceQuantitiesManager()
    {
    }

    /// <summary>
    /// The implicit base constructor has already built a table with a default converter; this
    /// replaces the converter and rebuilds everything so localized names are used as keys.
    /// </summary>
    public LocalizedResourceQuantitiesManager(UnitConverter aConverter)
    {
      fConverter = aConverter;
      RecreateData();

      FindAndRegisterQuantities();
      InstantiateQuantities();
    }
  }
}
