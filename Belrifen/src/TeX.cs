using System;
using System.Collections.Generic;
using System.Text;

namespace Belrifen
{
    /**************************************************************
     *                                                            *
     * class TeX                                                  *
     *                                                            *
     *************************************************************/
    /// <summary>
    /// TeX helpers shared by the Analytics and Physics converters.
    /// </summary>
    public static class TeX
    {
        // Greek letters in alphabet order (lowercase final sigma after sigma).
        private const string GreekUpper = "ΑΒΓΔΕΖΗΘΙΚΛΜΝΞΟΠΡΣΤΥΦΧΨΩ";
        private const string GreekLower = "αβγδεζηθικλμνξοπρσςτυφχψω";
        private static readonly string[] GreekNames =
        {
            "alpha", "beta", "gamma", "delta", "epsilon", "zeta", "eta", "theta", "iota", "kappa", "lambda", "mu",
            "nu", "xi", "omicron", "pi", "rho", "sigma", "tau", "upsilon", "phi", "chi", "psi", "omega"
        };
        // Uppercase Greek letters that TeX writes with Latin letters.
        private const string GreekUpperLatin = "ABGDEZHTIKLMNXOPPSTYFXPO";
        private const string GreekUpperCommands = "ΓΔΘΛΞΠΣΥΦΨΩ";
        private const string SubscriptDigits = "₀₁₂₃₄₅₆₇₈₉";
        private const string SuperscriptDigits = "⁰¹²³⁴⁵⁶⁷⁸⁹";

        // Names that TeX typesets upright as operators (\sin, \ln, ...).
        private static readonly HashSet<string> OperatorNames = new HashSet<string>
        {
            "sin", "cos", "tan", "cot", "sec", "csc", "sinh", "cosh", "tanh", "coth", "arcsin", "arccos", "arctan",
            "ln", "lg", "log", "exp", "min", "max", "det", "arg", "deg", "dim", "gcd", "ker", "lim", "sup", "inf"
        };

        /// <summary>
        /// Converts a name (variable, function or unit symbol) to TeX: TeX operator names get a backslash,
        /// Greek letters become their commands, runs of subscript or superscript digits become _{..} or ^{..},
        /// TeX special characters are escaped and everything else is kept ('_' stays a subscript, as in "g_0").
        /// </summary>
        public static string TeXConvertName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return "";

            if (OperatorNames.Contains(name))
                return @"\" + name;

            StringBuilder sb = new StringBuilder();
            int i = 0;
            while (i < name.Length)
            {
                char c = name[i];
                string cmd = GreekCommand(c);
                if (cmd != null)
                {
                    sb.Append(cmd);
                    // A letter right after a command would join its name.
                    if (cmd[0] == '\\' && i + 1 < name.Length && char.IsLetter(name[i + 1]))
                        sb.Append(' ');
                    i++;
                }
                else if (SubscriptDigits.IndexOf(c) >= 0 || SuperscriptDigits.IndexOf(c) >= 0)
                {
                    string digits = SubscriptDigits.IndexOf(c) >= 0 ? SubscriptDigits : SuperscriptDigits;
                    StringBuilder run = new StringBuilder();
                    while (i < name.Length && digits.IndexOf(name[i]) >= 0)
                    {
                        run.Append((char)('0' + digits.IndexOf(name[i])));
                        i++;
                    }
                    sb.Append(digits == SubscriptDigits ? "_{" : "^{").Append(run).Append('}');
                }
                else
                {
                    switch (c)
                    {
                        case '°':
                            sb.Append(@"{^{\circ}}");
                            break;
                        case '%':
                        case '#':
                        case '&':
                        case '$':
                        case '{':
                        case '}':
                            sb.Append('\\').Append(c);
                            break;
                        default:
                            sb.Append(c);
                            break;
                    }
                    i++;
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Encloses text in scalable TeX brackets: \left(text\right).
        /// </summary>
        public static string TexEnclose(string text, string left, string right)
        {
            return @"\left" + TexBracket(left) + text + @"\right" + TexBracket(right);
        }

        // Braces must be escaped to be shown as brackets; an empty bracket is the invisible '.'.
        private static string TexBracket(string b)
        {
            if (string.IsNullOrEmpty(b))
                return ".";
            if (b == "{" || b == "}")
                return @"\" + b;
            return b;
        }

        // TeX for one Greek letter, or null when c is not Greek.
        private static string GreekCommand(char c)
        {
            if (c == 'µ')
                c = 'μ';
            int k = GreekLower.IndexOf(c);
            if (k >= 0)
            {
                if (c == 'ς')
                    return @"\varsigma";
                if (k > GreekLower.IndexOf('ς'))
                    k--;
                return GreekNames[k] == "omicron" ? "o" : @"\" + GreekNames[k];
            }

            k = GreekUpper.IndexOf(c);
            if (k < 0)
                return null;
            if (GreekUpperCommands.IndexOf(c) >= 0)
            {
                string n = GreekNames[k];
                return @"\" + char.ToUpperInvariant(n[0]) + n.Substring(1);
            }
            return GreekUpperLatin[k].ToString();
        }
    }
}
