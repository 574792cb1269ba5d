/*
 * Recognizes fraction literals in parsed text and turns them into Fraction values. The text is
 * split at the first divide symbol. Both sides must parse as long integers, and the denominator
 * must not be zero. EvaluateFraction wraps this test for the parser and returns the value with its
 * runtime type, or null with a null type.
 */
using System;

using Mathematics.Fractions;

namespace Analytics.Fractions
{
    public static class FractionLiterals
    {
        /// <summary>
        /// This is shared with FractionVariable, so literal results and variables report the same
        /// type.
        /// </summary>
        public static readonly Type FractionType = (new Fraction(0)).GetType();

        public static bool IsFraction(string value, out Fraction f)
        {
            // Callers get NaN whenever the text is rejected.
            f = Fraction.NaN;

            int index = value.IndexOf(Analytics.Symbols.DivideOperator);

            if (index < 0)
            {
                // no es División.  
                return false;
            }
            else
            {
                // dividir los integers
                string sNumerator = value.Substring(0, index);
                long num =0;

                if (long.TryParse(sNumerator, out num) == false)
                {
                    return false;
                }
                else
                {
                    // This takes everything after the first divide symbol, so a second divide
                    // symbol ends up here and makes the parse fail.
                    string sDenominator = value.Substring(index + 1, value.Length - index - 1);

                    long den = 0;

                    // A zero denominator is rejected, so the text is not treated as a fraction
                    // literal.
                    if (long.TryParse(sDenominator, out den) == false || den == 0)
                    {
                        return false;
                    }
                    else
                    {
                        f = new Fraction(num, den);

                        return true;
                    }
                }
            }
        }

        public static bool IsFraction(string value)
        {
            Fraction f; // dummy

            return IsFraction(value, out f);
        }

        public static object EvaluateFraction(string value, out Type t)
        {
            t = null;

            Fraction f; // result

            if (IsFraction(value, out f))
            {
                t = FractionType;

                return f;
            }

            return null;
        }
    }
}
