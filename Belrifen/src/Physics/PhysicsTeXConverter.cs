/*
 * Renders a parsed unit as TeX. ConvertData dispatches on unit type: named units become their
 * converted symbol, ExponentUnit goes through ConvertExponent, and ConstructedUnit goes through
 * ConvertConstructed, which calls ConvertExponent per element, which in turn calls ConvertData on
 * the element's base. MakeElemInConstructed decides where extra braces go. PlainUnits chooses
 * signed exponents in one row or a \frac with negative exponents below, and MultiplyUnits chooses
 * \cdot or a thin space between units.
 */
using System;
using Physics;
using Physics.Units;

namespace Belrifen.Physics
{
    /**************************************************************
    *                                                            *
    * class PhysicsTeXConverter                                  *
    *                                                            *
    *************************************************************/
    public class PhysicsTeXConverter : PhysicsConverter
    {
        public override string FormatTo()
        {
            return "TeX";
        }

        protected string ConvertName(string name)
        {
            return TeX.TeXConvertName(name);
        }

        protected string ConvertPrefix(UnitPrefix px)
        {
            return ConvertName(px.Prefix());
        }

        protected string ConvertExponent(ExponentUnit eu, bool plain, bool positive)
        {
            // The | is a non-short-circuit OR of two bools. The sign is kept only when plain is
            // true and positive is false; otherwise a negative exponent is made positive for use
            // under a \frac or in a denominator.
            int n = eu.Exponent;
            if (!plain | positive)
                if (n < 0)
                    n = -n;

            string s = "";
            // braced records that s is a compound, such as prefix plus base or a power, which
            // needs its own group before a factor or \frac is put in front of it.
            bool braced = false;
            if (n != 0)
            {
                if (eu.Prefix != null)
                    s = ConvertPrefix(eu.Prefix);

                if (eu.Base != null)
                {
                    // ConvertData returns named units already braced, so a prefix rendered as k
                    // and base m give k{m}.
                    string u = ConvertData(eu.Base);
                    if (s != "")
                    {
                        s = s + u;
                        braced = true;
                        // With an exponent, the prefixed unit is grouped first, so k{m} squared
                        // becomes {k{m}}^{2} and the power covers the prefix too.
                        if (n != 1)
                        {
                            s = "{" + s + "}";
                            braced = false;
                        }
                    }
                    else
                        s = u;
                }

                if (n != 1)
                {
                    s = s + "^" + "{" + n + "}";
                    braced = true;
                }
            }

            // A positive, zero or plain exponent shows a factor other than 1 as f\cdot s. A
            // negative exponent in non-plain mode becomes \frac{f} over s: factor 1 and exponent
            // -2 on {s} give \frac{1}{{s}^{2}}.
            if (plain || eu.Exponent >= 0)
            {
                if (eu.Factor != 1)
                {
                    string f = eu.Factor.ToString();
                    if (s != "")
                    {
                        if (braced)
                            s = "{" + s + "}";

                        s = f + @"\cdot" + s;
                    }
                    else
                        s = f;
                }
            }
            else
            {
                string f = eu.Factor.ToString();
                if (braced)
                    s = "{" + s + "}";

                s = @"\frac{" + f + "}" + s;
            }

            return s;
        }

        protected string ConvertConstructed(ConstructedUnit cu, bool plain,
            bool multiply)
        {
            string res = "";

            // Count 
            int count = cu.UnitCount;
            // An empty constructed unit yields an empty string, which ConvertData leaves unbraced.
            if (count == 0)
                return res;

            // Plain layout writes all elements in one row with signed exponents. Dimensionless
            // elements are skipped in both layouts.
            if (plain)
            {
                // First check whether there is more than one elem.
                int counter = 0;
                for (int i = 0; i < count; i++)
                {
                    ExponentUnit eu = cu[i];
                    if (!(eu.Base is Dimensionless))
                        counter++;
                }

                int nonFirst = 0;
                for (int i = 0; i < count; i++)
                {
                    ExponentUnit eu = cu[i];
                    if (!(eu.Base is Dimensionless))
                    {
                        if (nonFirst > 0)
                        {
                            if (multiply)
                                res += @"\cdot";
                            else
                                // Small space between units.
                                res += "{" + @"\," + "}";
                        }

                        string s = ConvertExponent(eu, true, false);
                        // Braces are added only when more than one visible element exists. With
                        // bases rendering as {m} and {s}, m·s^-2 gives {m}{\,}{{s}^{-2}}.
                        if (counter > 1)
                            if (MakeElemInConstructed(eu, false))
                                s = "{" + s + "}";

                        res += s;
                        nonFirst++;
                    }
                }
            }
            else
            {
                // First check whether there is more than one elem in 
                // nominator and more interesting in nominator, denominator.
                int cnom = 0;
                int cdenom = 0;
                for (int i = 0; i < count; i++)
                {
                    ExponentUnit eu = cu[i];
                    if (!(eu.Base is Dimensionless))
                    {
                        int ex = eu.Exponent;
                        if (ex > 0)
                            cnom++;
                        else
                            if (ex < 0)
                                cdenom++;
                    }
                }

                // Nominator, denominator and counters.
                string res11 = "";
                string res12 = "";
                int nonFirst11 = 0;
                int nonFirst12 = 0;
                for (int i = 0; i < count; i++)
                {
                    ExponentUnit eu = cu[i];
                    if (!(eu.Base is Dimensionless))
                    {
                        int ex = eu.Exponent;
                        if (ex != 0)
                        {
                            // plain true avoids a nested \frac, and positive true drops the minus
                            // sign, since being placed in res12 already expresses it.
                            string s = ConvertExponent(eu, true, true);
                            if (ex > 0)
                            {
                                // A lone numerator element that needs grouping is still braced
                                // when a denominator exists, because it becomes the first argument
                                // of \frac.
                                if (MakeElemInConstructed(eu, true))
                                    if (cnom > 1 || (cnom == 1 && cdenom > 0))
                                        s = "{" + s + "}";

                                if (nonFirst11 > 0)
                                {
                                    if (multiply)
                                        res11 += @"\cdot";
                                    else
                                        // Small space between units.
                                        res11 += "{" + @"\," + "}";
                                }

                                res11 += s;
                                nonFirst11++;
                            }
                            else
                            {
                                // Denominator elements are braced whenever they need grouping,
                                // however many there are.
                                if (MakeElemInConstructed(eu, true))
                                    s = "{" + s + "}";

                                if (nonFirst12 > 0)
                                {
                                    if (multiply)
                                        res12 += @"\cdot";
                                    else
                                        // Small space between units.
                                        res12 += "{" + @"\," + "}";
                                }

                                res12 += s;
                                nonFirst12++;
                            }
                        }
                    }
                }

                // Reached when every element is dimensionless or has a zero exponent.
                if (res11 == "" && res12 == "")
                    return res;

                if (res12 == "")
                    res = res11;
                else
                {
                    // With only negative exponents the numerator becomes {1}, and several
                    // numerator or denominator elements are grouped so each side forms one \frac
                    // argument. With bases rendering as {m} and {s}, m·s^-2 gives
                    // \frac{m}{{s}^{2}}.
                    if (res11 == "")
                        res11 = "{" + "1" + "}";
                    else
                        if (cnom > 1)
                            res11 = "{" + res11 + "}";

                    if (cdenom > 1)
                        res12 = "{" + res12 + "}";

                    res = @"\frac" + res11 + res12;
                }
            }

            return res;
        }

        /// <summary>
        /// True when an element is compound and needs grouping: it has a prefix, a factor other
        /// than 1, or an exponent beyond ±1, or, when signs are kept (positive false), any negative
        /// exponent.
        /// </summary>
        protected bool MakeElemInConstructed(ExponentUnit eu, bool positive)
        {
            int n = eu.Exponent;
            return eu.Prefix != null || eu.Factor != 1 || Math.Abs(n) > 1 ||
                (!positive && n < 0);
        }

        public override string ConvertData(Unit intern)
        {
            string res = "";
            if (intern == null)
                return res;

            bool bracketIt = true;
            // The checks form an else chain, so the first matching type wins if a unit matches
            // more than one of them.
            if ((intern is BaseUnit) || (intern is SpecialUnit) || (intern is LinearSubunit))
                res = ConvertName(intern.Symbol);
            else
                if (intern is DerivedUnit)
                {
                    DerivedUnit du = intern as DerivedUnit;
                    res = ConvertName(du.Symbol);
                }
                else
                    if (intern is ExponentUnit)
                    {
                        ExponentUnit eu = intern as ExponentUnit;
                        // An exponent unit is braced only when MakeElemInConstructed says so. In
                        // non-plain mode, s^-1 with factor 1 renders as \frac{1}{s}, and because
                        // the exponent is negative it is wrapped as {\frac{1}{s}}.
                        res = ConvertExponent(eu, PlainUnits, false);
                        bracketIt = MakeElemInConstructed(eu, false);
                    }
                    else
                        if (intern is ConstructedUnit)
                        {
                            ConstructedUnit cu = intern as ConstructedUnit;
                            res = ConvertConstructed(cu, PlainUnits, MultiplyUnits);
                        }
                        else
                            throw new ArgumentException("Unit type not supported for " + FormatTo() + " format: "
                                + intern.GetType().Name);

            if (res != "")
                if (bracketIt)
                    res = "{" + res + "}";

            return res;
        }
    }

}
