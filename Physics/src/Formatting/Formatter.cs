/*
 * Converts between ASCII physics expressions and their display form. In the ASCII form, an
 * exponent or subscript marker from Symbols switches the following characters into a script; the
 * display form uses super and subscript characters instead. The per-character mappers cover
 * digits, plus and minus, plus e for subscripts only, and return every other character unchanged.
 * ToScripted and FromScripted walk a whole string, keeping the current script sign as state,
 * ending a run at a letter, the unit fraction sign or a space. Malformed input makes them throw
 * ArgumentException through ScriptFormatError.
 */
using System;
using System.Linq;
using Physics;

// This library contains methods to help manage WPF components created for physics
// 
// WPF components include:
//    IndexStringEditor

namespace Physics.Formatting
{
    public static class Formatter
    {
        /// <summary>
        /// These are the characters that keep the editor's typing mode alive; among the mappers,
        /// only ToSubscript gives 'e' a scripted form.
        /// </summary>
        public static bool CanBeScripted(char x)
        { return Char.IsDigit(x) || x == '+' || x == '-' || x=='e'; }

        public static char ToSuperscript(char x)
        {
            // The digit value indexes SuperscriptDigits, so its entries must run in order from 0
            // to 9; for example, '7' picks the entry at index 7.
            if (Char.IsDigit(x)) { return Symbols.SuperscriptDigits[Int32.Parse(x.ToString())]; }
            switch (x) {
                case '+': return Symbols.SuperscriptPlus;
                case '-': return Symbols.SuperscriptMinus;
            }
            return x;
        }

        public static char ToSubscript(char x)
        {
            if (Char.IsDigit(x)) { return Symbols.SubscriptDigits[Int32.Parse(x.ToString())]; }
            switch (x) {
                case '+': return Symbols.SubscriptPlus;
                case '-': return Symbols.SubscriptMinus;
                case 'e': return Symbols.SubscriptEuler;
            }
            return x;
        }

        public static char FromSuperscript(char x)
        {
            int i=Symbols.SuperscriptDigits.IndexOf(x);
            // The index found is the digit value, which inverts ToSuperscript's lookup; for
            // example, index 3 gives '3'.
            if (i>=0) { return i.ToString()[0]; }
            if (x == Symbols.SuperscriptPlus) return '+';
            if (x == Symbols.SuperscriptMinus) return '-';
            return x;
        }

        public static char FromSubscript(char x)
        {
            int i = Symbols.SubscriptDigits.IndexOf(x);
            if (i >= 0) { return i.ToString()[0]; }
            if (x == Symbols.SubscriptPlus) return '+';
            if (x == Symbols.SubscriptMinus) return '-';
            if (x == Symbols.SubscriptEuler) return 'e';
            return x;
        }

        public static int IsScriptSymbol(char x)
        {
            // These are the same signs that ToScript and FromScript take, so the result can be
            // passed straight on.
            if (x == Symbols.UnitExponentSign) return 1;
            if (x == Symbols.UnitSubscriptSign) return -1;
            return 0;
        }

        public static char ToScriptSymbol(int sign)
        {
            switch (sign) {
                case -1: return Symbols.UnitSubscriptSign;
                case 1: return Symbols.UnitExponentSign;
            }
            // we should never be here
            ScriptFormatError();
            // C# requires a return here, because it cannot tell that ScriptFormatError never
            // returns.
            return '\0';
        }

        public static int IsScript(char x)
        {
            // Subscript is tested first. Plain digits, markers and anything else in neither set
            // give 0.
            if (Symbols.SubscriptDigits.Contains(x) || 
                x==Symbols.SubscriptMinus || 
                x == Symbols.SubscriptPlus ||
                x == Symbols.SubscriptEuler ) return -1;
            if (Symbols.SuperscriptDigits.Contains(x) || 
                x == Symbols.SuperscriptMinus ||
                x == Symbols.SuperscriptPlus) return 1;
            return 0;
        }

        public static void ScriptFormatError()
        {
            throw new ArgumentException("Script format error");
        }

        // sign determines whether superscript (1) or subscript (-1) or just plain text (0)
        public static char ToScript(char x, int sign)
        {
            // Any sign other than 1 or -1 leaves the character as it is.
            switch (sign) {
                case -1: x = ToSubscript(x); break;
                case  1: x = ToSuperscript(x); break;
            }
            return x;
            
        }

        public static char FromScript(char x, int sign)
        {
            switch (sign) {
                case -1: x = FromSubscript(x); break;
                case  1: x = FromSuperscript(x); break;
            }
            return x; 
        }


        // convert an ascii physics string to a formatted string for display
        // explicit subscript and superscript characters are same in string and displayed format
        public static string ToScripted(string value)
        {
            // Null and empty input both give an empty string.
            if (String.IsNullOrEmpty(value)) return String.Empty;
            string result = String.Empty;
            int sign = 0;
            for (int i = 0; i < value.Length; i++) {
                char x = value[i];
                 // Markers are consumed, not copied: they only set the sign for the characters
                 // that follow.
                 int y = IsScriptSymbol(x);
                if (y != 0) {
                    if (sign != 0 && y==sign) ScriptFormatError(); // can't have consecutive exponent or subscript symbols
                    // Going straight from one marker to the other is allowed and simply flips the
                    // sign.
                    sign = y;
                }
                else {
                    // turn off implicit scripting
                    if (Char.IsLetter(x) || x==Symbols.UnitFractionSign || x==' ') sign = 0;
                    // For example, m, exponent marker, 2, s, subscript marker, 1 gives m,
                    // superscript 2, s, subscript 1; the letter s ends the first run before the
                    // second marker starts a new one.
                    if (sign != 0) x = ToScript(x, sign);
                    result += x;
                }
            }
            return result;
        }

        // convert a formatted string to a physics string
        public static string FromScripted(string scripted)
        {
            if (String.IsNullOrEmpty(scripted)) return String.Empty;
            string result = String.Empty;
            int current = 0;
            for (int i = 0; i < scripted.Length; i++) {
                char x = scripted[i];
                // Display text must hold no marker characters, so one found here throws.
                if (IsScriptSymbol(x) != 0) { ScriptFormatError(); }
                int newindex = IsScript(x);
                // we only allow one output symbol per block of scripts
                if (newindex != 0) {
                    // For example, superscript 1 followed by superscript 0 yields a single
                    // exponent marker, then 1 and 0. A switch straight to a subscript character
                    // writes a subscript marker.
                    if (current == 0 || newindex != current) {
                        // Each run of scripts gets its marker written back.
                        result += ToScriptSymbol(newindex);
                    }
                    current = newindex;
                }
                // Only these characters end a run. Other plain characters keep current, and
                // FromScript returns them unchanged because they match no scripted form.
                if (Char.IsLetter(x) || x==Symbols.UnitFractionSign || x==' ') current = 0;
                if (current != 0) {
                    x = FromScript(x, current);
                }
                result += x;

            }
            return result;
        }
    }
}
