/*
 * Turns formula text into expression trees and supplies the text helpers around that syntax. The
 * helpers wrap, strip and split text by bracket depth, test numbers and names, and format complex
 * numbers. A shared registry of extension-literal checks and evaluators is consulted by the Reader
 * when a number is followed by the divide sign and digits. The Reader is a recursive-descent
 * parser in which every level reads through one shared cursor. Binding runs from loosest to
 * tightest as ≈, then + and -, then the product signs, then prefix signs, power chains, postfix
 * apostrophes and primaries. Syntax.Check only runs the Reader to provoke its SyntaxException, and
 * ExpressionBuilder.Surround asks RemoveSurrounders whether wrapping is needed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Numerics;
using Analytics.Variables;

namespace Analytics.Syntactic
{
    /// <summary>
    /// Tells whether a text is a literal of an extension type.
    /// </summary>
    public delegate bool LiteralCheck(string text);

    /// <summary>
    /// Evaluates a literal of an extension type; type is its static type, null when the text is none.
    /// </summary>
    public delegate object LiteralEvaluator(string text, out Type type);

    /// <summary>
    /// A pair of brackets.
    /// </summary>
    public struct SymbolPair
    {
        /// <summary>Creates the pair.</summary>
        public SymbolPair(char left, char right)
        {
            Left = left;
            Right = right;
        }

        public char Left { get; }
        public char Right { get; }
    }

    /// <summary>
    /// The operator signs and brackets of the syntax, for editors and converters.
    /// </summary>
    public static class Elements
    {
        /// <summary>
        /// Plain lists for editors and converters; the Reader below does not read them and uses its
        /// own sign strings and Symbols constants instead.
        /// </summary>
        public static readonly List<string> Operators = new List<string> { "+", "-", "*", "/", "^", "√", "#", "~", "'", "×", "•", "≈" };
        public static readonly List<string> AuxiliarySymbols = new List<string> { "()", "[]", "{}", ",", ":", Symbols.PiSymbol.ToString() };
        public static readonly SymbolPair FunctionBrackets = new SymbolPair(Symbols.FunctionLeftBracket, Symbols.FunctionRightBracket);
        public static readonly SymbolPair IndexBrackets = new SymbolPair(Symbols.IndexLeftBracket, Symbols.IndexRightBracket);
        public static readonly SymbolPair ParameterBrackets = new SymbolPair(Symbols.ParameterLeftBracket, Symbols.ParameterRightBracket);
        /// <summary>
        /// Holds only the function and index pairs; SplitMultilevel falls back to this list when
        /// given null, so a separator inside parameter brackets is still a split point unless the
        /// caller passes a list that includes ParameterBrackets.
        /// </summary>
        public static readonly List<SymbolPair> Brackets = new List<SymbolPair> { FunctionBrackets, IndexBrackets };
        public static readonly List<SymbolPair> SpecialPairs = new List<SymbolPair> { ParameterBrackets };
    }

    /// <summary>
    /// Builds formula text.
    /// </summary>
    public class ExpressionBuilder
    {
        /// <summary>
        /// Puts the text between the pair; with onlyIfNeeded a text already enclosed by the pair is left as it is.
        /// </summary>
        public static string Surround(string text, SymbolPair pair, bool onlyIfNeeded)
        {
            // RemoveSurrounders returns a different string only when the pair encloses the whole
            // text, so inequality means the text is already wrapped; with a pair of '(' and ')',
            // "(a)" comes back unchanged while "(a)+(b)" becomes "((a)+(b))".
            if (onlyIfNeeded && Parser.RemoveSurrounders(text, pair, null) != text) return text;
            return pair.Left + text + pair.Right;
        }

        /// <summary>
        /// The pair around the replacer sign.
        /// </summary>
        public static string Surround(string replacer, SymbolPair pair)
        {
            return Surround(replacer, pair, false);
        }
    }

    /// <summary>
    /// Builds formula and value text.
    /// </summary>
    public class Builder : ExpressionBuilder
    {
        /// <summary>
        /// Header of an array value: its sizes in index brackets, e.g. [2, 3].
        /// </summary>
        public static string BuildArrayIndexes(List<string> sizes)
        {
            // Always wraps, even an empty list, which gives just the two index brackets.
            return Surround(string.Join(", ", sizes), Elements.IndexBrackets, false);
        }
    }

    /// <summary>
    /// Checks formula syntax.
    /// </summary>
    public static class Syntax
    {
        /// <summary>
        /// True for a well-formed formula; throws SyntaxException with the error position otherwise.
        /// </summary>
        public static bool Check(string text)
        {
            // The tree is discarded and no variable or function is looked up, so only the grammar
            // is checked; the method either returns true or throws.
            new Parser.Reader(text).ReadAll();
            return true;
        }
    }

    /// <summary>
    /// What parsing and evaluation need: the translator's variables and the operations.
    /// </summary>
    public class ParsingContext
    {
        /// <summary>
        /// May be null, in which case GetVariable reports every name as unknown.
        /// </summary>
        private readonly Translator translator;

        internal ParsingContext(Translator translator)
        {
            this.translator = translator;
        }

        internal OperationSet Operations
        {
            // Always the shared set, returned without calling Update; operator and function
            // lookups on it call Update themselves.
            get { return OperationSet.Default; }
        }

        internal Variable GetVariable(string name)
        {
            // An unknown name throws here rather than yielding null, so evaluation stops at the
            // first undefined variable.
            Variable v = translator == null ? null : translator.Find(name);
            if (v == null) throw new AnalyticsException("Unknown variable " + name);
            return v;
        }
    }

    /// <summary>
    /// Text utilities of the syntax, and the parser of formulas.
    /// </summary>
    public static class Parser
    {
        /// <summary>
        /// Shared by all threads and guarded by locking the list itself; registration order is
        /// priority, because EvaluateLiteral uses the first check that accepts the text.
        /// </summary>
        private static readonly List<KeyValuePair<LiteralCheck, LiteralEvaluator>> evaluators = new List<KeyValuePair<LiteralCheck, LiteralEvaluator>>();

        /// <summary>
        /// True for a real number in invariant notation.
        /// </summary>
        public static bool IsReal(string s)
        {
            double x;
            return IsReal(s, out x);
        }

        /// <summary>
        /// True for a real number in invariant notation, given in x.
        /// </summary>
        public static bool IsReal(string s, out double x)
        {
            // NumberStyles.Float allows surrounding whitespace, a leading sign, a decimal point
            // and an exponent, but no thousands separators; under the invariant culture "1.5"
            // parses and "1,5" does not.
            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out x);
        }

        /// <summary>
        /// True for a name: a letter, then letters, digits or subscript digits.
        /// </summary>
        public static bool IsValidName(string s)
        {
            // Only the first character must be a letter; underscore, digits and subscript digits
            // are accepted after it, and null or empty gives false.
            if (string.IsNullOrEmpty(s) || !char.IsLetter(s[0])) return false;
            foreach (char c in s)
            {
                if (!IsNameChar(c)) return false;
            }
            return true;
        }

        internal static bool IsNameChar(char c)
        {
            // Primary scans formula names with this same test, so names read from formulas follow
            // the same rule.
            return char.IsLetterOrDigit(c) || c == '_' || Symbols.SubscriptDigits.IndexOf(c) >= 0;
        }

        /// <summary>
        /// A complex number as re+imi (invariant culture).
        /// </summary>
        public static string ComplexToString(Complex c)
        {
            // The real part is always printed, so Complex(0, 2) gives "0+2i", Complex(1.5, -2)
            // gives "1.5-2i" and a zero imaginary part gives just "1.5".
            string re = c.Real.ToString(CultureInfo.InvariantCulture);
            if (c.Imaginary == 0) return re;
            return re + (c.Imaginary < 0 ? "-" : "+") + Math.Abs(c.Imaginary).ToString(CultureInfo.InvariantCulture) + "i";
        }

        /// <summary>
        /// Registers an evaluator of extension literals (e.g. fractions "3/4").
        /// </summary>
        public static void RegisterLiteralEvaluator(LiteralCheck check, LiteralEvaluator evaluate)
        {
            // Appends without removing duplicates; a later pair only takes effect for texts that
            // every earlier check rejects.
            lock (evaluators)
            {
                evaluators.Add(new KeyValuePair<LiteralCheck, LiteralEvaluator>(check, evaluate));
            }
        }

        internal static bool IsLiteral(string text)
        {
            lock (evaluators)
            {
                // Exists stops at the first check that accepts.
                return evaluators.Exists(p => p.Key(text));
            }
        }

        internal static object EvaluateLiteral(string text, out Type type)
        {
            // Stays null when no check accepts, matching the null result below.
            type = null;
            lock (evaluators)
            {
                foreach (KeyValuePair<LiteralCheck, LiteralEvaluator> p in evaluators)
                {
                    // The first accepting pair decides, and its evaluator sets the static type.
                    if (p.Key(text)) return p.Value(text, out type);
                }
            }
            return null;
        }

        /// <summary>
        /// The text without the outer pair when the pair encloses all of it; otherwise the text itself.
        /// </summary>
        public static string RemoveSurrounders(string s, SymbolPair pair, List<SymbolPair> brackets)
        {
            // The trimmed copy is used only for the test: an unenclosed text is returned as given,
            // untrimmed, while an enclosed one has its inside trimmed.
            string t = s.Trim();
            if (t.Length < 2 || t[0] != pair.Left || t[t.Length - 1] != pair.Right) return s;
            int depth = 0;
            for (int i = 0; i < t.Length; i++)
            {
                // When both signs of the pair are the same character, it opens only at depth 0 so
                // its next occurrence closes; with '(' and ')', "(a)(b)" returns to depth 0 after
                // "(a)" while "((a)(b))" reaches 0 only at its last character.
                if (t[i] == pair.Left && (pair.Left != pair.Right || depth == 0)) depth++;
                else if (t[i] == pair.Right) depth--;
                // Reaching depth 0 before the last character means the first bracket closes early,
                // so the pair does not enclose everything.
                if (depth == 0 && i < t.Length - 1) return s;
            }
            return t.Substring(1, t.Length - 2).Trim();
        }

        /// <summary>
        /// Splits the text at the separator where no bracket of the list is open.
        /// </summary>
        public static List<string> SplitMultilevel(string s, char separator, List<SymbolPair> brackets, bool removeEmpty)
        {
            brackets = brackets ?? Elements.Brackets;
            List<string> r = new List<string>();
            int depth = 0, start = 0;
            // The loop runs one step past the end so the part after the last separator is flushed;
            // with ',' and a bracket list holding '(' and ')', "a,f(b,c),d" gives "a", "f(b,c)"
            // and "d". Depth is not clamped, so a stray closing sign makes it negative and
            // suppresses splits until it is balanced again.
            for (int i = 0; i <= s.Length; i++)
            {
                if (i == s.Length || (s[i] == separator && depth == 0))
                {
                    // Parts keep their spaces; removeEmpty only drops parts that are empty or
                    // whitespace-only, and an empty input gives one empty part without it.
                    string part = s.Substring(start, i - start);
                    if (!removeEmpty || part.Trim().Length > 0) r.Add(part);
                    start = i + 1;
                }
                else if (brackets.Exists(p => p.Left == s[i])) depth++;
                else if (brackets.Exists(p => p.Right == s[i])) depth--;
            }
            return r;
        }

        /// <summary>
        /// Recursive-descent reader of one formula.
        /// </summary>
        internal class Reader
        {
            /// <summary>
            /// Signs accepted before an operand; each is mapped to its unary operator type by
            /// Utilities.GetOperatorType.
            /// </summary>
            private const string PrefixSigns = "-√#~";
            private readonly string s;
            /// <summary>
            /// The single cursor shared by all parse methods; each one leaves it just past the text
            /// it consumed.
            /// </summary>
            private int pos;

            internal Reader(string text)
            {
                // Null is read as empty text, so ReadAll reports it as an empty formula.
                s = text ?? "";
            }

            internal BaseExpression ReadAll()
            {
                Skip();
                // Whitespace-only text counts as empty, reported at position 0.
                if (pos >= s.Length) throw new SyntaxException("Empty formula", 0);
                BaseExpression e = Relational();
                Skip();
                // Text left after a complete expression is an error; for "a b" the error points at
                // 'b', position 2.
                if (pos < s.Length) throw Unexpected();
                return e;
            }

            private void Skip()
            {
                while (pos < s.Length && char.IsWhiteSpace(s[pos])) pos++;
            }

            /// <summary>
            /// Skips whitespace as a side effect but does not consume c, so callers advance pos
            /// themselves.
            /// </summary>
            private bool Next(char c)
            {
                Skip();
                return pos < s.Length && s[pos] == c;
            }

            private void Expect(char c)
            {
                // At the end of the text the message names the missing character; elsewhere it
                // names the character found instead.
                if (!Next(c)) throw pos < s.Length ? Unexpected() : new SyntaxException("'" + c + "' expected", pos);
                pos++;
            }

            private SyntaxException Unexpected()
            {
                // At the end of the text the error is a missing operand rather than a bad
                // character.
                return pos < s.Length ? new SyntaxException("Unexpected '" + s[pos] + "'", pos) : new SyntaxException("Operand expected", pos);
            }

            /// <summary>
            /// Builds one flat node holding every operand and the signs between them instead of
            /// nested binary nodes; "a-b+c" gives operands a, b, c and signs "-", "+". Grouping is
            /// left to the node classes, and a lone operand is returned bare so no wrapper node is
            /// added.
            /// </summary>
            private BaseExpression Chain(Func<BaseExpression> next, string signs, Func<List<BaseExpression>, List<string>, BaseExpression> make)
            {
                List<BaseExpression> operands = new List<BaseExpression> { next() };
                List<string> operators = new List<string>();
                while (true)
                {
                    Skip();
                    // Signs are single characters, so an operator made of several characters
                    // cannot be chained here.
                    if (pos >= s.Length || signs.IndexOf(s[pos]) < 0) break;
                    operators.Add(s[pos++].ToString());
                    operands.Add(next());
                }
                return operators.Count == 0 ? operands[0] : make(operands, operators);
            }

            private BaseExpression Relational()
            {
                // The loosest level; "a≈b≈c" becomes one node with three operands.
                return Chain(Sum, "≈", (a, o) => new RelationalExpression(a, o));
            }

            private BaseExpression Sum()
            {
                return Chain(Product, "+-", (a, o) => new SumExpression(a, o));
            }

            private BaseExpression Product()
            {
                // A digit run, the divide sign and more digits may already have been taken by
                // Number as one extension literal and never reach this level.
                return Chain(Unary, "*/×•", (a, o) => new ProductExpression(a, o));
            }

            private BaseExpression Unary()
            {
                Skip();
                // A prefix sign governs a whole Unary, power chain included, so "-a^2" is the
                // negation of a^2, "--a" nests, and "-a*b" multiplies -a by b.
                if (pos < s.Length && PrefixSigns.IndexOf(s[pos]) >= 0)
                {
                    OperatorType t = Utilities.GetOperatorType(s[pos++].ToString(), OperatorArity.Unary);
                    return new UnaryOperatorExpression(t, Unary());
                }
                List<BaseExpression> operands = new List<BaseExpression> { Postfix(false) };
                List<string> operators = new List<string>();
                // The power chain is a flat list; its right-hand operands come from PowerOperand,
                // which allows a sign there and rules out fraction literals.
                while (Next(Symbols.PowerOperator))
                {
                    operators.Add(s[pos++].ToString());
                    operands.Add(PowerOperand());
                }
                return operators.Count == 0 ? operands[0] : new PowerExpression(operands, operators);
            }

            private BaseExpression PowerOperand()
            {
                Skip();
                // A sign in an exponent covers only the next postfix operand, so "a^-b^c" yields
                // one power node with operands a, -b and c.
                if (pos < s.Length && PrefixSigns.IndexOf(s[pos]) >= 0)
                {
                    OperatorType t = Utilities.GetOperatorType(s[pos++].ToString(), OperatorArity.Unary);
                    return new UnaryOperatorExpression(t, PowerOperand());
                }
                return Postfix(true);
            }

            private BaseExpression Postfix(bool exponent)
            {
                BaseExpression e = Primary(exponent);
                // Apostrophes bind tighter than ^ and stack: "a''" is Apostrophe(Apostrophe(a)),
                // and "a'^2" raises a' to 2.
                while (Next(Symbols.ApostropheOperator))
                {
                    pos++;
                    e = new UnaryOperatorExpression(OperatorType.Apostrophe, e);
                }
                return e;
            }

            private BaseExpression Primary(bool exponent)
            {
                Skip();
                if (pos >= s.Length) throw Unexpected();
                char c = s[pos];
                // ".5" starts a number, but a lone '.' falls through to the letter test and is
                // rejected.
                if (char.IsDigit(c) || (c == '.' && pos + 1 < s.Length && char.IsDigit(s[pos + 1]))) return Number(exponent);
                if (c == Symbols.FunctionLeftBracket)
                {
                    pos++;
                    BaseExpression e = Relational();
                    Expect(Symbols.FunctionRightBracket);
                    return e;
                }
                // Stray closing brackets, separators and binary signs in operand position all end
                // up here.
                if (!char.IsLetter(c)) throw Unexpected();
                int start = pos;
                while (pos < s.Length && IsNameChar(s[pos])) pos++;
                string name = s.Substring(start, pos - start);
                // Only a name equal to the whole symbol becomes a literal; a longer name that
                // starts with it remains an ordinary name.
                if (name == Symbols.PiSymbol.ToString()) return new LiteralExpression(name);
                // Next skips spaces, so "f (x)" is still a call; parameters are optional but must
                // come before the argument list, and a name followed by parameter brackets without
                // an argument list fails in Expect.
                if (Next(Symbols.ParameterLeftBracket) || Next(Symbols.FunctionLeftBracket))
                {
                    List<BaseExpression> parameters = new List<BaseExpression>();
                    if (Next(Symbols.ParameterLeftBracket))
                    {
                        pos++;
                        parameters = List(Symbols.ParameterRightBracket, false);
                    }
                    Expect(Symbols.FunctionLeftBracket);
                    return new FunctionExpression(Symbols.NotDefinedSign, name, parameters, List(Symbols.FunctionRightBracket, false));
                }
                if (Next(Symbols.IndexLeftBracket))
                {
                    pos++;
                    // Index lists allow empty slots, stored as null entries.
                    return new IndexingExpression(name, List(Symbols.IndexRightBracket, true));
                }
                // The name is not looked up while parsing, which is why syntax checks pass with
                // undefined names.
                return new VariableExpression(name);
            }

            private List<BaseExpression> List(char close, bool emptySlots)
            {
                List<BaseExpression> r = new List<BaseExpression>();
                // Without empty slots, "f()" gives an empty list; with them, "a[]" goes into the
                // loop and gives one null slot.
                if (Next(close) && !emptySlots)
                {
                    pos++;
                    return r;
                }
                while (true)
                {
                    // A separator or the closing bracket where an item should be, optionally after
                    // the empty-index sign, yields a null slot, so two separators in a row leave a
                    // null between their neighbours.
                    if (emptySlots && Next(Symbols.EmptyIndex)) pos++;
                    if (emptySlots && (Next(Symbols.ArgumentSeparator) || Next(close))) r.Add(null);
                    else r.Add(Relational());
                    if (Next(close))
                    {
                        pos++;
                        return r;
                    }
                    // After each item only the separator or the closing bracket is accepted.
                    Expect(Symbols.ArgumentSeparator);
                }
            }

            /// <summary>
            /// Reads digits, at most one '.', more digits, then an exponent only if digits follow
            /// the e and optional sign; in "2e" the e is left unread and ReadAll then rejects it.
            /// </summary>
            private BaseExpression Number(bool exponent)
            {
                int start = pos;
                while (pos < s.Length && char.IsDigit(s[pos])) pos++;
                if (pos < s.Length && s[pos] == '.') pos++;
                while (pos < s.Length && char.IsDigit(s[pos])) pos++;
                if (pos < s.Length && (s[pos] == 'e' || s[pos] == 'E'))
                {
                    int k = pos + 1;
                    if (k < s.Length && (s[k] == '+' || s[k] == '-')) k++;
                    if (k < s.Length && char.IsDigit(s[k]))
                    {
                        pos = k;
                        while (pos < s.Length && char.IsDigit(s[pos])) pos++;
                    }
                }
                string text = s.Substring(start, pos - start);
                // Outside exponents, a divide sign directly followed by a digit may start an
                // extension literal; "3/4" becomes one literal when a registered check accepts it,
                // while "3/4.5", "3/4^2" or a rejected text fall back to an ordinary number and
                // division.
                if (!exponent && pos + 1 < s.Length && s[pos] == Symbols.DivideOperator && char.IsDigit(s[pos + 1]))
                {
                    int k = pos + 1;
                    while (k < s.Length && char.IsDigit(s[k])) k++;
                    string literal = s.Substring(start, k - start);
                    if ((k >= s.Length || ".eE^".IndexOf(s[k]) < 0) && IsLiteral(literal))
                    {
                        pos = k;
                        return new LiteralExpression(literal);
                    }
                }
                // The error spans from the first to the last character read.
                if (!IsReal(text)) throw new SyntaxException("Bad number " + text, start, pos - 1);
                return new LiteralExpression(text);
            }
        }
    }
}
