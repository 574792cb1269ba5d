/*
 * Formats units with culture-specific symbols and prefixes taken from a ResourceManager. The
 * RegisterSymbol and RegisterPrefix overrides look up a localized resource string for each unit or
 * prefix type. A non-empty string is added as an extra lookup key in the registered dictionaries
 * and recorded in a map from original to localized text. ConvertToString reads those maps to swap
 * localized strings into the output. Both constructors set culture and manager before calling
 * RecreateData, because registration reads them; changing Culture or Manager calls
 * UpdateRegisteredSymbols.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using NRTE;

namespace Physics.Units
{
    /// <summary>
    /// Converts specific unit to its resource string using CultureInfo
    /// </summary>
    public class LocalizedResourceUnitConverter : UnitConverter
    {
        /// <summary>
        /// Culture information
        /// </summary>
        protected CultureInfo culture;

        /// <summary>
        /// Resource manager
        /// </summary>
        protected ResourceManager manager;

        /// <summary>
        /// Culture prefixes
        /// </summary>
        protected Dictionary<string, string> fCulturePrefixes;

        /// <summary>
        /// Culture symbols
        /// </summary>
        protected Dictionary<string, string> fCultureSymbols;

        /// <summary>
        /// Clears prefix dictionary
        /// </summary>
        protected override void ClearPrefixes()
        {
            base.ClearPrefixes();
            // fCulturePrefixes stays null until RecreateData assigns it, so the guard lets a clear
            // run before then without failing.
            if (fCulturePrefixes != null)
            {
                fCulturePrefixes.Clear();
            }
        }

        /// <summary>
        /// Clears symbol dictionary
        /// </summary>
        protected override void ClearSymbols()
        {
            base.ClearSymbols();
            // Same guard as for prefixes: fCultureSymbols is null until RecreateData creates it.
            if (fCultureSymbols != null)
            {
                fCultureSymbols.Clear();
            }
        }

        /// <summary>
        /// Registers specific symbol based on Resources/CultureInfo
        /// </summary>
        /// <param name="u">Symbol</param>
        protected override void RegisterSymbol(Unit u)
        {
            // The unit's own symbol is always registered. Dictionary.Add throws ArgumentException
            // on a duplicate key, so a symbol already registered makes registration fail. So does
            // a localized symbol that equals an existing key.
            fRegisteredSymbols.Add(u.Symbol, u);
            string tCultureSymbol = TypeRecource.GetTypeValueResource(manager, culture, u.GetType(), "Symbol");
            // A missing or empty resource gives no alias, and the unit is then known only by its
            // own symbol.
            if (!string.IsNullOrEmpty(tCultureSymbol))
            {
                fRegisteredSymbols.Add(tCultureSymbol, u);
                // Maps original to localized symbol so ConvertToString can print the culture's
                // form while parsing accepts both.
                fCultureSymbols.Add(u.Symbol, tCultureSymbol);
            } 
        }

        /// <summary>
        /// Registers specific prefix based on Resources/CultureInfo
        /// </summary>
        /// <param name="prefix">Prefix</param>
        protected override void RegisterPrefix(UnitPrefix prefix)
        {
            // Mirrors RegisterSymbol: the prefix's own text is always a key, and a localized alias
            // is added only when the resource is non-empty.
            fRegisteredPrefixes.Add(prefix.Prefix(), prefix);
            string tCulturePrefix = TypeRecource.GetTypeValueResource(manager, culture, prefix.GetType(), "Prefix");
            if (!string.IsNullOrEmpty(tCulturePrefix))
            {
                fRegisteredPrefixes.Add(tCulturePrefix, prefix);
                fCulturePrefixes.Add(prefix.Prefix(), tCulturePrefix);
            }
        }

        /// <summary>
        /// Resets dictionaries
        /// </summary>
        protected override void RecreateData()
        {
            // The maps are created before base.RecreateData runs, so any RegisterSymbol or
            // RegisterPrefix call made from it finds them ready to fill.
            fCulturePrefixes = new Dictionary<string, string>();
            fCultureSymbols = new Dictionary<string, string>();
            base.RecreateData();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="aCulture">CultureInfo instance</param>
        public LocalizedResourceUnitConverter(CultureInfo aCulture)
        {
            culture = aCulture;
            // This manager looks up resources named after Unit's full type name in Unit's
            // assembly.
            manager = new ResourceManager(typeof(Unit));
            // culture and manager are already assigned here, since the registration overrides read
            // both.
            RecreateData();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="aCulture">CultureInfo instance</param>
        /// <param name="aManager">Resource manager</param>
        public LocalizedResourceUnitConverter(CultureInfo aCulture, ResourceManager aManager)
        {
            culture = aCulture;
            manager = aManager;
            RecreateData();
        }

        /// <summary>
        /// Converts exponent unit to string
        /// </summary>
        /// <param name="eu">Exponent unit</param>
        /// <param name="asUnit">Should representation include the unit symbol?</param>
        /// <returns>String representation</returns>
        private string ConvertExponentUnitToString(ExponentUnit eu, bool asUnit)
        {
            string tSymbol = eu.Base.Symbol;
            string rResult;
            // A base symbol with no localized entry is used unchanged.
            if (fCultureSymbols.ContainsKey(tSymbol))
            {
                rResult = fCultureSymbols[tSymbol];
            }
            else
            {
                rResult = tSymbol;
            }
            UnitPrefix tPrefix = eu.Prefix;
            string tPrefixSymbol = null;
            // With no prefix, tPrefixSymbol stays null when passed on to UnitSymbol or
            // PowerSymbol.
            if (tPrefix != null)
            {
                tSymbol = tPrefix.Prefix();
                if (fCulturePrefixes.ContainsKey(tSymbol))
                {
                    tPrefixSymbol = fCulturePrefixes[tSymbol];
                }
                else
                {
                    tPrefixSymbol = tSymbol;
                }
            }
            int tExponent = eu.Exponent;
            // asUnit is true when an exponent unit is printed on its own, and false for the
            // factors inside a constructed unit's fraction.
            if (asUnit)
            {
                return ExponentUnit.UnitSymbol(tPrefixSymbol, rResult, tExponent);
            }
            else
            {
                return ExponentUnit.PowerSymbol(tPrefixSymbol, rResult, tExponent);
            }
        }

        /// <summary>
        /// Converts unit to string 
        /// </summary>
        /// <param name="u">Unit</param>
        /// <returns>String representation</returns>
        public override string ConvertToString(Unit u)
        {
            if (manager == null)
            {
                // With no manager there is nothing to localize, so formatting falls back to the
                // base converter.
                return base.ConvertToString(u);
            }

            if (u == null)
            {
                throw new UnitConversionException(ConverterConstants.NullUnit);
            }
            // Base, derived and special units print as their single symbol, localized when an
            // entry exists.
            if (((u as BaseUnit) != null) || ((u as DerivedUnit) != null) || ((u as SpecialUnit) != null))
            {
                string tUnitSymbol = u.Symbol;
                if (fCultureSymbols.ContainsKey(tUnitSymbol))
                {
                    string tCultureSymbol = fCultureSymbols[tUnitSymbol];
                    return tCultureSymbol;
                }
                else
                {
                    return tUnitSymbol;
                }

            }
            else if ((u as ExponentUnit) != null)
            {
                ExponentUnit tConvertedUnit = u as ExponentUnit;
                return ConvertExponentUnitToString(tConvertedUnit, true);
            }
            else if ((u as ConstructedUnit) != null)
            {
                ConstructedUnit tConvertedUnit = u as ConstructedUnit;
                string n = "";
                string d = "";
                for (int tIndex = 0; tIndex < tConvertedUnit.UnitCount; tIndex++)
                {
                    // Negative exponents go to the denominator, positive ones to the numerator,
                    // and zero exponents are dropped. For factors m^1 and s^-2, n gets the m
                    // factor and d the s factor, each followed by a separator.
                    // ConstructDimensionFraction then trims both parts and joins them with the
                    // fraction sign.
                    if (tConvertedUnit[tIndex].Exponent < 0)
                    {
                        d = d + ConvertExponentUnitToString(tConvertedUnit[tIndex], false) + Symbols.UnitSeparationSign;
                    }
                    else if (tConvertedUnit[tIndex].Exponent > 0)
                    {
                        n = n + ConvertExponentUnitToString(tConvertedUnit[tIndex], false) + Symbols.UnitSeparationSign;
                    }
                }
                // When only a denominator exists, ConstructDimensionFraction puts the
                // dimensionless symbol in the numerator.
                return Dimension.ConstructDimensionFraction(n, d);
            }
            else if ((u as LinearSubunit) != null)
            {
                LinearSubunit tConvertedUnit = u as LinearSubunit;
                string prefix = tConvertedUnit.Prefix.Symbol();
                string unit = tConvertedUnit.BaseUnit.Symbol; 
                // The prefix and the base symbol are localized independently and then
                // concatenated, so a localized prefix can be paired with an unlocalized base
                // symbol.
                string tSymbol = tConvertedUnit.Prefix.Prefix();
                if (fCulturePrefixes.ContainsKey(tSymbol))
                {
                    prefix = fCulturePrefixes[tSymbol];
                }
                else
                {
                    prefix = tSymbol;
                }
                tSymbol = tConvertedUnit.BaseUnit.Symbol;
                if (fCultureSymbols.ContainsKey(tSymbol))
                {
                    unit = fCultureSymbols[tSymbol];
                }
                else
                {
                    unit = tSymbol;
                }
                return prefix + unit;
            }
            else
            {
                // Any other Unit subtype is rejected, and its type name is put into the message.
                throw new UnitConversionException(ConverterConstants.UnknownUnitType + " '" + u.GetType().Name + "'");
            }
        }

        /// <summary>
        /// Culture Information
        /// </summary>
        public CultureInfo Culture
        {
            get
            {
                return culture;
            }
            set
            {
                // CultureInfo is compared by reference here, so re-assigning the same instance
                // skips UpdateRegisteredSymbols.
                if ( culture != value )
                {
                    culture = value;
                    UpdateRegisteredSymbols();
                }
            }
        }

        /// <summary>
        /// Resource manager
        /// </summary>
        public ResourceManager Manager
        {
            get
            {
                return manager;
            }
            set
            {
                // Same rule as Culture: only assigning a different manager instance triggers
                // UpdateRegisteredSymbols.
                if (manager != value)
                {
                    manager = value;
                    UpdateRegisteredSymbols();
                }
            }
        }
    }
}
