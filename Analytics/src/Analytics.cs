using System;
using System.Collections.Generic;
using System.Globalization;
using System.Numerics;
using Analytics.Syntactic;

namespace Analytics
{
    /// <summary>
    /// Names of the functions the core and the derivative rules refer to; the function classes register under these names.
    /// </summary>
    public static class Names
    {
        public const string Sine = "sin", Cosine = "cos", Tangent = "tan";
        public const string Arcsine = "arcsin", Arccosine = "arccos", Arctangent = "arctan";
        public const string HyperbolicSine = "sinh", HyperbolicCosine = "cosh", HyperbolicTangent = "tanh";
        public const string Logarithm = "log", SquareRoot = "sqrt", Root = "root", Power = "pow";
        public const string Exponent = Symbols.Exponent, NaturalLogarithm = Symbols.NaturalLogarithm;
        public const string Modulus = "abs", Signum = "sgn", If = "if";
    }

    /// <summary>
    /// Characters and strings of the formula syntax.
    /// </summary>
    public static class Symbols
    {
        public const char PiSymbol = 'π', EulerSymbol = 'e', FunctionLeftBracket = '(', FunctionRightBracket = ')';
        public const char MinusOperator = '-', QuestionOperator = '?', NumberOperator = '#', FactorialOperator = '!';
        public const char ApostropheOperator = '\'', AccentOperator = '`', GreaterOperator = '>', LessOperator = '<';
        public const char AddOperator = '+', SubtractOperator = '-', MultiplyOperator = '*', DivideOperator = '/', PowerOperator = '^';
        public const char TildeOperator = '~', RadicalOperator = '√', CrossOperator = '×', DotOperator = '•', ApproximatelyOperator = '≈';
        public const char ParameterLeftBracket = '{', ParameterRightBracket = '}', IndexLeftBracket = '[', IndexRightBracket = ']';
        public const char ArgumentSeparator = ',', EmptyIndex = ':';
        /// <summary>Stands for the function sign of a FunctionExpression that has none.</summary>
        public const char NotDefinedSign = '\0';
        /// <summary>Placeholder the editors insert between brackets, selected so the next keystroke replaces it.</summary>
        public const string ReplacerSign = "□";
        public const string NaturalLogarithm = "ln", Exponent = "exp", NullValue = "null";
        /// <summary>Uppercase Α..Ω (0-23), then lowercase α..ω without ς (24-47).</summary>
        public const string GreekLetterrs = "ΑΒΓΔΕΖΗΘΙΚΛΜΝΞΟΠΡΣΤΥΦΧΨΩαβγδεζηθικλμνξοπρστυφχψω";
        public const string SubscriptDigits = "₀₁₂₃₄₅₆₇₈₉";
    }

    /// <summary>
    /// The value types the core knows.
    /// </summary>
    public static class Types
    {
        public static readonly Type RealType = typeof(double), BooleanType = typeof(bool), ComplexType = typeof(Complex);
        public static readonly Type RealArrayType = typeof(double[]), RealMatrixType = typeof(double[,]);
        public static readonly Type ComplexArrayType = typeof(Complex[]), ComplexMatrixType = typeof(Complex[,]);
    }

    /// <summary>
    /// Converts a value to text.
    /// </summary>
    public delegate string ValueToString(object value);

    /// <summary>
    /// A value-to-text converter for one type, registered with <see cref="Utilities.RegisterConverter"/>.
    /// </summary>
    public struct Converter
    {
        public Type TargetType;
        public ValueToString Convert;
    }

    /// <summary>
    /// Base of the errors the formula library reports.
    /// </summary>
    public class AnalyticsException : Exception
    {
        /// <summary>Creates the exception with its message.</summary>
        public AnalyticsException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Where a syntax error is: one caret position (Position2 &lt; 0) or the range Position1..Position2.
    /// </summary>
    public class SyntaxError
    {
        public int Position1 { get; }
        public int Position2 { get; }

        /// <summary>Creates the error position.</summary>
        public SyntaxError(int position1, int position2 = -1)
        {
            Position1 = position1;
            Position2 = position2;
        }
    }

    /// <summary>
    /// A formula that cannot be parsed.
    /// </summary>
    public class SyntaxException : AnalyticsException
    {
        /// <summary>The error position.</summary>
        public SyntaxError Error { get; }

        /// <summary>Creates the exception for the error at the position.</summary>
        public SyntaxException(string message, int position1, int position2 = -1)
            : base(message + " (position " + position1 + ")")
        {
            Error = new SyntaxError(position1, position2);
        }
    }

    /// <summary>
    /// A value whose type does not fit the expected one.
    /// </summary>
    public class ArgumentTypeException : AnalyticsException
    {
        /// <summary>Creates the exception naming both types.</summary>
        public ArgumentTypeException(Type expected, Type actual)
            : base("Type " + Utilities.GetTypeName(actual) + " given where " + Utilities.GetTypeName(expected) + " is expected")
        {
        }
    }

    /// <summary>
    /// Helpers shared by the core, the plug-ins and the converters.
    /// </summary>
    public static class Utilities
    {
        private static readonly Dictionary<Type, ValueToString> converters = new Dictionary<Type, ValueToString>();

        private static readonly Dictionary<OperatorType, string> signs = new Dictionary<OperatorType, string>
        {
            { OperatorType.Minus, "-" }, { OperatorType.Radical, "√" }, { OperatorType.Number, "#" }, { OperatorType.Tilde, "~" },
            { OperatorType.Apostrophe, "'" }, { OperatorType.Add, "+" }, { OperatorType.Subtract, "-" }, { OperatorType.Multiply, "*" },
            { OperatorType.Divide, "/" }, { OperatorType.Power, "^" }, { OperatorType.Cross, "×" }, { OperatorType.Implicit, "•" },
            { OperatorType.Approximate, "≈" }, { OperatorType.Negate, "¬" }, { OperatorType.Question, "?" }, { OperatorType.Factorial, "!" },
            { OperatorType.Accent, "`" }, { OperatorType.Delta, "Δ" }, { OperatorType.Sigma, "Σ" }, { OperatorType.Product, "Π" },
            { OperatorType.Absolute, "|" }, { OperatorType.Norm, "‖" }, { OperatorType.LogicalAnd, "&" }, { OperatorType.LogicalOr, "∨" },
            { OperatorType.Congruent, "≡" }, { OperatorType.NotEqual, "≠" }, { OperatorType.Greater, ">" }, { OperatorType.Less, "<" },
            { OperatorType.GreaterEqual, "≥" }, { OperatorType.LessEqual, "≤" }, { OperatorType.Left, "←" },
            { OperatorType.Right, "→" }, { OperatorType.Up, "↑" }, { OperatorType.Down, "↓" }, { OperatorType.Around, "↔" },
            { OperatorType.Angular, "∠" }
        };

        private static readonly OperatorType[] unaryTypes =
        {
            OperatorType.Minus, OperatorType.Radical, OperatorType.Number, OperatorType.Tilde, OperatorType.Apostrophe, OperatorType.Negate,
            OperatorType.Question, OperatorType.Factorial, OperatorType.Accent, OperatorType.Delta, OperatorType.Sigma, OperatorType.Product,
            OperatorType.Absolute, OperatorType.Norm
        };

        /// <summary>
        /// Text of a value: null gives Symbols.NullValue; a type with a registered converter uses it; arrays print as [v1 \tv2 …],
        /// one bracketed line per matrix row; complex numbers as re+imi; the rest through ToString (invariant culture).
        /// </summary>
        public static string SafeToString(object value)
        {
            if (value == null) return Symbols.NullValue;
            ValueToString c;
            lock (converters)
            {
                converters.TryGetValue(value.GetType(), out c);
            }
            if (c != null) return c(value);
            if (value is Complex) return Parser.ComplexToString((Complex)value);
            Array a = value as Array;
            if (a != null && a.Rank == 1)
            {
                List<string> items = new List<string>();
                foreach (object o in a) items.Add(SafeToString(o));
                return ExpressionBuilder.Surround(string.Join(" \t", items), Elements.IndexBrackets, false);
            }
            if (a != null && a.Rank == 2)
            {
                List<string> rows = new List<string>();
                for (int i = 0; i < a.GetLength(0); i++)
                {
                    List<string> items = new List<string>();
                    for (int j = 0; j < a.GetLength(1); j++) items.Add(SafeToString(a.GetValue(i, j)));
                    rows.Add(ExpressionBuilder.Surround(string.Join(" \t", items), Elements.IndexBrackets, false));
                }
                return string.Join(Environment.NewLine, rows);
            }
            IFormattable f = value as IFormattable;
            return f != null ? f.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
        }

        /// <summary>
        /// Registers the value-to-text converter of converter.TargetType, used by SafeToString.
        /// </summary>
        public static void RegisterConverter(Converter converter)
        {
            lock (converters)
            {
                converters[converter.TargetType] = converter.Convert;
            }
        }

        /// <summary>
        /// The operator type of an operator sign for the arity.
        /// </summary>
        public static OperatorType GetOperatorType(string sign, OperatorArity arity)
        {
            foreach (KeyValuePair<OperatorType, string> p in signs)
            {
                if (p.Value == sign && (Array.IndexOf(unaryTypes, p.Key) >= 0) == (arity == OperatorArity.Unary)) return p.Key;
            }
            throw new AnalyticsException("Unknown operator " + sign);
        }

        /// <summary>
        /// The sign of an operator type.
        /// </summary>
        public static string GetOperatorSign(OperatorType type)
        {
            string s;
            return signs.TryGetValue(type, out s) ? s : type.ToString();
        }

        /// <summary>
        /// Length of an array, 0 for null.
        /// </summary>
        public static int SafeArrayLength(Array a)
        {
            return a == null ? 0 : a.Length;
        }

        /// <summary>
        /// Throws unless x is a whole number, allowing floating noise (2.9999999 passes).
        /// </summary>
        public static void CheckIntegerArgument(double x, string name)
        {
            if (double.IsNaN(x) || double.IsInfinity(x) || Math.Abs(x - Math.Round(x)) > 1e-6 * Math.Max(1.0, Math.Abs(x)))
                throw new AnalyticsException("The argument of " + name + " must be a whole number: " + SafeToString(x));
        }

        /// <summary>
        /// Throws when x is negative.
        /// </summary>
        public static void CheckNonnegativeArgument(double x, string name)
        {
            if (x < 0) throw new AnalyticsException("The argument of " + name + " must not be negative: " + SafeToString(x));
        }

        /// <summary>
        /// True when a value of the actual type can be stored where the target type is expected (subclasses pass).
        /// </summary>
        public static bool TypeCompatible(Type target, Type actual)
        {
            return target == null || actual == null || target.IsAssignableFrom(actual);
        }

        /// <summary>
        /// Display name of a type; "none" for null.
        /// </summary>
        public static string GetTypeName(Type t)
        {
            if (t == null) return "none";
            if (t == Types.RealType) return "real";
            if (t == Types.BooleanType) return "boolean";
            if (t == Types.ComplexType) return "complex";
            if (t.IsArray) return GetTypeName(t.GetElementType()) + (t.GetArrayRank() == 1 ? " array" : " matrix");
            return t.Name;
        }
    }
}
