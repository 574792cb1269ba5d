/*
 * Defines the tree of parsed formulas, in which each node reports whether it depends on a
 * variable, builds its symbolic derivative, prints itself back as formula text and evaluates
 * against a ParsingContext. Leaves are literals and variables, including indexed ones. Function
 * calls find their derivative rule through DerivativeContext and their value through
 * context.Operations. Binary nodes hold a chain of operands with the operator text between them,
 * all of one precedence level. The static Make helpers fold numeric literals and drop 0, 1, −1 and
 * double minus, and the derivative code builds its results through them to keep them small, while
 * the precedence levels decide where Reconstruct adds brackets.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Analytics.Syntactic
{
    /// <summary>
    /// Operations the tree and the operator families know.
    /// </summary>
    public enum OperatorType
    {
        Negate, Question, Number, Minus, Tilde, Radical, Delta, Sigma, Product, Factorial, Apostrophe, Accent, Absolute, Norm,
        LogicalAnd, LogicalOr, Congruent, Approximate, NotEqual, Greater, Less, GreaterEqual, LessEqual,
        Add, Subtract, Multiply, Divide, Implicit, Cross, Power, Left, Right, Up, Down, Around, Angular
    }

    /// <summary>
    /// Number of operands of an operator.
    /// </summary>
    public enum OperatorArity
    {
        /// <summary>
        /// BinaryOperationsExpression.Evaluate passes Binary, together with the stored operator
        /// text, to Utilities.GetOperatorType to turn that text back into an OperatorType.
        /// </summary>
        Unary, Binary
    }

    /// <summary>
    /// Immutable, shareable node of a parsed formula.
    /// </summary>
    public abstract class BaseExpression
    {
        /// <summary>
        /// Higher numbers bind tighter, and the MustEnclose methods compare these values. For
        /// example, a sum (3) that is an operand of a product (4) gets brackets. ArrowExpression
        /// uses 0, which is below LogicalLevel.
        /// </summary>
        internal const int LogicalLevel = 1, RelationalLevel = 2, SumLevel = 3, ProductLevel = 4, UnaryLevel = 5, PowerLevel = 6, AtomLevel = 10;

        /// <summary>
        /// Parses the text; throws SyntaxException on bad input. Names need not be defined.
        /// </summary>
        public static BaseExpression Build(ParsingContext context, string text)
        {
            // The whole text is handed to Parser.Reader, and ReadAll returns the root node.
            return new Parser.Reader(text).ReadAll();
        }

        /// <summary>
        /// Binding strength: higher binds tighter.
        /// </summary>
        public virtual int Precedence
        {
            // Atoms are never bracketed; the node kinds that can need brackets override this.
            get { return AtomLevel; }
        }

        /// <summary>
        /// True when a variable of the name occurs anywhere in the node, parameters included.
        /// </summary>
        public abstract bool DependsOn(string variableName);

        /// <summary>
        /// The derivative by the variable.
        /// </summary>
        public abstract BaseExpression Derivative(DerivativeContext context, string variableName);

        /// <summary>
        /// The node in formula syntax.
        /// </summary>
        public abstract string Reconstruct();

        /// <summary>
        /// The result is whatever the node yields: a double for numbers, an Array for vectors,
        /// matrices and slices, or the object returned by the operations or a literal evaluator.
        /// </summary>
        internal abstract object Evaluate(ParsingContext context);

        public override string ToString()
        {
            return Reconstruct();
        }

        /// <summary>
        /// Function brackets serve both for argument lists and for precedence grouping.
        /// </summary>
        internal static string Enclose(string s)
        {
            return Symbols.FunctionLeftBracket + s + Symbols.FunctionRightBracket;
        }

        /// <summary>
        /// Only literals whose Data is a double count. π counts as well, since its Data is Math.PI,
        /// so the Make helpers fold it: π + 1 becomes a literal with the numeric value of π plus
        /// one.
        /// </summary>
        internal static bool IsNumber(BaseExpression e, out double v)
        {
            LiteralExpression le = e as LiteralExpression;
            // The out value is NaN whenever the test fails.
            v = double.NaN;
            if (le == null || !(le.Data is double)) return false;
            v = (double)le.Data;
            return true;
        }

        internal static bool IsNumber(BaseExpression e, double value)
        {
            double v;
            // The test uses exact equality on the parsed double, so a literal written as 1.0
            // matches 1.
            return IsNumber(e, out v) && v == value;
        }

        internal static bool IsMinus(BaseExpression e)
        {
            UnaryOperatorExpression u = e as UnaryOperatorExpression;
            // Only a unary minus node matches. A negative literal, or a FunctionExpression whose
            // Sign is minus, does not.
            return u != null && u.Operator == OperatorType.Minus;
        }

        public static implicit operator BaseExpression(double value)
        {
            // The "R" format with the invariant culture gives text that parses back to the same
            // double, whatever the current culture is.
            return new LiteralExpression(value.ToString("R", CultureInfo.InvariantCulture));
        }

        public static BaseExpression operator -(BaseExpression a)
        {
            return UnaryOperatorExpression.Negate(a);
        }

        public static BaseExpression operator +(BaseExpression a, BaseExpression b)
        {
            return SumExpression.MakeSum(a, b);
        }

        public static BaseExpression operator -(BaseExpression a, BaseExpression b)
        {
            return SumExpression.MakeDifference(a, b);
        }

        public static BaseExpression operator *(BaseExpression a, BaseExpression b)
        {
            return ProductExpression.MakeProduct(a, b);
        }

        public static BaseExpression operator /(BaseExpression a, BaseExpression b)
        {
            return ProductExpression.MakeDivision(a, b);
        }

        /// <summary>
        /// In C#, ^ binds more loosely than + and *, so a + b ^ c in code builds (a + b)^c, and
        /// powers written in code need their own parentheses.
        /// </summary>
        public static BaseExpression operator ^(BaseExpression a, BaseExpression b)
        {
            return PowerExpression.MakePower(a, b);
        }
    }

    /// <summary>
    /// A number, π, or a literal accepted by a registered literal evaluator.
    /// </summary>
    public class LiteralExpression : BaseExpression
    {
        /// <summary>
        /// These shared instances are safe to reuse because nodes never change after construction.
        /// Derivative code returns them for the constant cases.
        /// </summary>
        public static readonly LiteralExpression Unit = new LiteralExpression("1"), Zero = new LiteralExpression("0");

        /// <summary>Creates the literal from its text.</summary>
        public LiteralExpression(string text)
        {
            // The original text is kept for Reconstruct, so the literal prints back exactly as it
            // was written.
            Value = text;
            double x;
            // The text is tried in order as a real number, then as π, then through the registered
            // literal evaluators. A null type means that no evaluator accepted it.
            if (Parser.IsReal(text, out x)) Data = x;
            else if (text == Symbols.PiSymbol.ToString()) Data = Math.PI;
            else
            {
                Type t;
                Data = Parser.EvaluateLiteral(text, out t);
                if (t == null) throw new AnalyticsException("Not a literal: " + text);
            }
        }

        /// <summary>The literal text.</summary>
        public string Value { get; }

        internal object Data { get; }

        /// <summary>True for π.</summary>
        public static bool IsPi(LiteralExpression le)
        {
            // The test compares text, not value, so a literal equal to 3.14159… is not π.
            return le != null && le.Value == Symbols.PiSymbol.ToString();
        }

        public override int Precedence
        {
            // A literal whose text starts with minus ranks as unary. As the second operand of a
            // sum made with "+", it prints as a+(-2) with function brackets, because of the
            // UnaryLevel rule in MustEnclose.
            get { return Value.Length > 0 && Value[0] == Symbols.MinusOperator ? UnaryLevel : AtomLevel; }
        }

        public override bool DependsOn(string variableName)
        {
            return false;
        }

        public override BaseExpression Derivative(DerivativeContext context, string variableName)
        {
            return Zero;
        }

        public override string Reconstruct()
        {
            return Value;
        }

        internal override object Evaluate(ParsingContext context)
        {
            return Data;
        }
    }

    /// <summary>
    /// A named value.
    /// </summary>
    public class VariableExpression : BaseExpression
    {
        /// <summary>Creates the node for the name.</summary>
        public VariableExpression(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public override bool DependsOn(string variableName)
        {
            return Name == variableName;
        }

        public override BaseExpression Derivative(DerivativeContext context, string variableName)
        {
            // A variable differentiates to 1 by its own name and to 0 by any other name.
            return Name == variableName ? LiteralExpression.Unit : LiteralExpression.Zero;
        }

        public override string Reconstruct()
        {
            return Name;
        }

        internal override object Evaluate(ParsingContext context)
        {
            // The value is whatever the context stores under the name.
            return context.GetVariable(Name).Value;
        }
    }

    /// <summary>
    /// An element, row or column of an array or matrix variable: A[i], M[i, j], M[i, :] (1-based; an empty slot takes all).
    /// </summary>
    public class IndexingExpression : VariableExpression
    {
        /// <summary>Creates the node; null indexes are empty slots.</summary>
        public IndexingExpression(string name, List<BaseExpression> indexes) : base(name)
        {
            // Null entries are kept as empty slots.
            Indexes = indexes.ToArray();
        }

        public BaseExpression[] Indexes { get; }

        public int IndexCount
        {
            get { return Indexes.Length; }
        }

        public override bool DependsOn(string variableName)
        {
            // Empty slots are skipped, so A[:] depends only on the name A.
            return base.DependsOn(variableName) || Indexes.Any(i => i != null && i.DependsOn(variableName));
        }

        public override BaseExpression Derivative(DerivativeContext context, string variableName)
        {
            // The method throws whenever the name or any index depends on the variable, and
            // returns zero otherwise. So d(A[i])/dA and d(A[x])/dx are both rejected.
            if (DependsOn(variableName)) throw new AnalyticsException("No derivative of " + Reconstruct() + " by " + variableName);
            return LiteralExpression.Zero;
        }

        public override string Reconstruct()
        {
            // An empty slot prints as Symbols.EmptyIndex.
            return Name + Symbols.IndexLeftBracket + string.Join(", ", Indexes.Select(i => i == null ? Symbols.EmptyIndex.ToString() : i.Reconstruct())) + Symbols.IndexRightBracket;
        }

        internal override object Evaluate(ParsingContext context)
        {
            // The variable's value must be an Array whose rank equals the number of slots, so a
            // matrix needs exactly two slots.
            Array a = base.Evaluate(context) as Array;
            if (a == null || a.Rank != IndexCount) throw new AnalyticsException(Name + " is not an array of " + IndexCount + " dimension(s)");
            int[] ix = new int[IndexCount];
            for (int k = 0; k < IndexCount; k++)
            {
                // −1 marks an empty slot. Such a slot is neither evaluated nor range-checked.
                if (Indexes[k] == null) { ix[k] = -1; continue; }
                object v = Indexes[k].Evaluate(context);
                // Each index must evaluate to a double. Any other value, or null, raises
                // ArgumentTypeException.
                if (!(v is double)) throw new ArgumentTypeException(Types.RealType, v == null ? null : v.GetType());
                Utilities.CheckIntegerArgument((double)v, Name);
                // After the integer check, the value is rounded and shifted to 0-based: an index
                // of 2.0 becomes 1.
                ix[k] = (int)Math.Round((double)v) - 1;
                // The range check uses the 0-based value, and the message adds 1 back so it shows
                // the index as written.
                if (ix[k] < 0 || ix[k] >= a.GetLength(k)) throw new AnalyticsException("Index " + (ix[k] + 1) + " out of range in " + Name);
            }
            // With every slot filled, the single element is returned.
            if (ix.All(i => i >= 0)) return a.GetValue(ix);
            // A[:] on a vector returns the whole array itself, not a copy.
            if (IndexCount == 1) return a;
            // free is the position of the empty slot. For a 3×4 matrix M[2, :], ix is [1, −1] and
            // free is 1. M[:, :] leaves both slots empty, so the next line returns the whole
            // matrix.
            int free = ix[0] < 0 ? 0 : 1;
            if (ix[1 - free] < 0) return a;
            // The slice keeps the matrix element type and has the length of the free dimension: 4
            // for the row M[2, :] of a 3×4 matrix.
            Array r = Array.CreateInstance(a.GetType().GetElementType(), a.GetLength(free));
            for (int k = 0; k < r.Length; k++)
            {
                ix[free] = k;
                // Only the free position changes across the loop; the fixed index stays in ix.
                r.SetValue(a.GetValue(ix), k);
            }
            return r;
        }
    }

    /// <summary>
    /// A function call name{parameters}(arguments).
    /// </summary>
    public class FunctionExpression : BaseExpression
    {
        /// <summary>
        /// Creates the call; sign is Symbols.NotDefinedSign or Symbols.MinusOperator (a negated call).
        /// </summary>
        public FunctionExpression(char sign, string name, List<BaseExpression> parameters, List<BaseExpression> arguments)
        {
            Sign = sign;
            Name = name;
            // Null lists become empty arrays, so the counts, Any and Select work without null
            // checks.
            Parameters = parameters == null ? new BaseExpression[0] : parameters.ToArray();
            Arguments = arguments == null ? new BaseExpression[0] : arguments.ToArray();
        }

        public char Sign { get; }
        public string Name { get; }
        public BaseExpression[] Parameters { get; }
        public BaseExpression[] Arguments { get; }

        public int ParameterCount
        {
            get { return Parameters.Length; }
        }

        public int ArgumentCount
        {
            get { return Arguments.Length; }
        }

        /// <summary>name(argument).</summary>
        public static FunctionExpression CreateSimple(string name, BaseExpression argument)
        {
            // NotDefinedSign marks a call with no leading sign.
            return new FunctionExpression(Symbols.NotDefinedSign, name, null, new List<BaseExpression> { argument });
        }

        /// <summary>name{parameter}(argument).</summary>
        public static FunctionExpression CreateParametric(string name, BaseExpression parameter, BaseExpression argument)
        {
            return new FunctionExpression(Symbols.NotDefinedSign, name, new List<BaseExpression> { parameter }, new List<BaseExpression> { argument });
        }

        /// <summary>name{parameter1, parameter2}(argument).</summary>
        public static FunctionExpression CreateBiparametric(string name, BaseExpression parameter1, BaseExpression parameter2, BaseExpression argument)
        {
            return new FunctionExpression(Symbols.NotDefinedSign, name, new List<BaseExpression> { parameter1, parameter2 }, new List<BaseExpression> { argument });
        }

        public override int Precedence
        {
            // A negated call binds like a unary operator, so it gets brackets in the same places a
            // unary minus would.
            get { return Sign == Symbols.MinusOperator ? UnaryLevel : AtomLevel; }
        }

        public override bool DependsOn(string variableName)
        {
            return Parameters.Any(p => p.DependsOn(variableName)) || Arguments.Any(a => a.DependsOn(variableName));
        }

        public override BaseExpression Derivative(DerivativeContext context, string variableName)
        {
            // An independent call returns zero before any rule lookup, so a constant call to a
            // function without a rule still differentiates.
            if (!DependsOn(variableName)) return LiteralExpression.Zero;
            // The rule is keyed by name, parameter count and argument count, so f(x) and f(x, y)
            // need separate rules. The fallback context serves only this lookup; the rule receives
            // the caller's context as it was passed.
            FunctionalDerivative rule = (context ?? new DerivativeContext()).Find(Name, ParameterCount, ArgumentCount);
            if (rule == null) throw new AnalyticsException("No derivative rule for " + Name + " with " + ParameterCount + " parameter(s) and " + ArgumentCount + " argument(s)");
            BaseExpression d = rule.Derivative(context, this, variableName);
            // A negated call negates the derivative, using Negate so that double minus collapses.
            return Sign == Symbols.MinusOperator ? UnaryOperatorExpression.Negate(d) : d;
        }

        public override string Reconstruct()
        {
            // The sign is printed before the name, and parameter brackets appear only when there
            // are parameters.
            string s = Sign == Symbols.NotDefinedSign ? Name : Sign + Name;
            if (ParameterCount > 0) s += Symbols.ParameterLeftBracket + string.Join(", ", Parameters.Select(p => p.Reconstruct())) + Symbols.ParameterRightBracket;
            // Arguments are always enclosed, so a call with no arguments prints as the name
            // followed by empty brackets.
            return s + Enclose(string.Join(", ", Arguments.Select(a => a.Reconstruct())));
        }

        internal override object Evaluate(ParsingContext context)
        {
            // All parameters are evaluated, then all arguments, before the function runs. The
            // minus for a negated call is applied to the result through the unary Minus operation.
            object[] p = Parameters.Select(x => x.Evaluate(context)).ToArray();
            object[] a = Arguments.Select(x => x.Evaluate(context)).ToArray();
            object r = context.Operations.CalculateFunction(Name, p, a);
            return Sign == Symbols.MinusOperator ? context.Operations.CalculateUnary(OperatorType.Minus, r) : r;
        }
    }

    /// <summary>
    /// A node made of sub-nodes; a degenerated one stands for its single child.
    /// </summary>
    public abstract class StructuredExpression : BaseExpression
    {
        /// <summary>
        /// A degenerated node stands for its single child. The defaults here say that a node never
        /// degenerates; binary chains and arrays override them.
        /// </summary>
        public virtual bool IsDegenerated
        {
            get { return false; }
        }

        public virtual BaseExpression Degenerated
        {
            get { return null; }
        }
    }

    /// <summary>
    /// A prefix (or, for the apostrophe, postfix) operator on one operand.
    /// </summary>
    public class UnaryOperatorExpression : StructuredExpression
    {
        /// <summary>Creates the node.</summary>
        public UnaryOperatorExpression(OperatorType op, BaseExpression operand)
        {
            // The constructor does no simplification; Negate does that for minus.
            Operator = op;
            Operand = operand;
        }

        public OperatorType Operator { get; }
        public BaseExpression Operand { get; }

        internal bool IsPostfix
        {
            // Only the apostrophe is postfix. It prints after its operand and ranks as an atom.
            get { return Operator == OperatorType.Apostrophe; }
        }

        /// <summary>The arithmetic minus of e (numbers folded, double minus dropped).</summary>
        public static BaseExpression Negate(BaseExpression e)
        {
            double v;
            // Negate folds numbers, so 3 becomes the literal −3, and it unwraps a unary minus, so
            // −(−x) becomes x. Any other node gets wrapped in a new minus node.
            if (IsNumber(e, out v)) return -v;
            return IsMinus(e) ? ((UnaryOperatorExpression)e).Operand : new UnaryOperatorExpression(OperatorType.Minus, e);
        }

        public override int Precedence
        {
            get { return IsPostfix ? AtomLevel : UnaryLevel; }
        }

        /// <summary>True when the operand needs brackets.</summary>
        public bool MustEnclose(BaseExpression operand)
        {
            // A prefix operator brackets any operand below UnaryLevel, as in −(a+b). The postfix
            // apostrophe brackets anything below an atom, as in (−x)′.
            return operand.Precedence < (IsPostfix ? AtomLevel : UnaryLevel);
        }

        public override bool DependsOn(string variableName)
        {
            return Operand.DependsOn(variableName);
        }

        public override BaseExpression Derivative(DerivativeContext context, string variableName)
        {
            if (!DependsOn(variableName)) return LiteralExpression.Zero;
            BaseExpression d = Operand.Derivative(context, variableName);
            if (Operator == OperatorType.Minus) return Negate(d);
            // This applies d√u = u′ / (2√u) and reuses this node as √u. For √(x^2), d is 2·x, so
            // the result is 2·x / (2·√(x^2)).
            if (Operator == OperatorType.Radical) return ProductExpression.MakeDivision(d, ProductExpression.MakeProduct(2, this));
            // Any operator other than minus and radical throws when the operand depends on the
            // variable.
            throw new AnalyticsException("No derivative rule for the operator " + Utilities.GetOperatorSign(Operator));
        }

        public override string Reconstruct()
        {
            string s = Operand.Reconstruct();
            if (MustEnclose(Operand)) s = Enclose(s);
            string sign = Utilities.GetOperatorSign(Operator);
            // The operator sign comes from Utilities.GetOperatorSign. Its text, spacing included,
            // is whatever that method returns.
            return IsPostfix ? s + sign : sign + s;
        }

        internal override object Evaluate(ParsingContext context)
        {
            return context.Operations.CalculateUnary(Operator, Operand.Evaluate(context));
        }
    }

    /// <summary>
    /// A chain of operands joined by operators of one precedence level, evaluated left to right.
    /// </summary>
    public abstract class BinaryOperationsExpression : StructuredExpression
    {
        /// <summary>Creates the chain: operators.Count + 1 operands.</summary>
        protected BinaryOperationsExpression(List<BaseExpression> operands, List<string> operators)
        {
            // The chain holds one more operand than operators. Operators[i] joins Operands[i] and
            // Operands[i + 1].
            Operands = operands.ToArray();
            Operators = operators.ToArray();
        }

        public BaseExpression[] Operands { get; }
        public string[] Operators { get; }

        public int OperationCount
        {
            get { return Operators.Length; }
        }

        public override bool IsDegenerated
        {
            // A chain without operators stands for its lone operand.
            get { return OperationCount == 0; }
        }

        public override BaseExpression Degenerated
        {
            get { return IsDegenerated ? Operands[0] : null; }
        }

        /// <summary>True when the operand at the index needs brackets.</summary>
        public virtual bool MustEnclose(int index, BaseExpression operand)
        {
            // An operand weaker than the chain always gets brackets. After the first position, an
            // operand of equal level is bracketed too, so a−(b+c) keeps its grouping while (a+b)+c
            // prints as a+b+c. A unary-level operand in those later positions is bracketed as
            // well, so a+(−b) never prints as a+−b.
            return operand.Precedence < Precedence || (index > 0 && (operand.Precedence == Precedence || operand.Precedence == UnaryLevel));
        }

        public override bool DependsOn(string variableName)
        {
            return Operands.Any(o => o.DependsOn(variableName));
        }

        public override BaseExpression Derivative(DerivativeContext context, string variableName)
        {
            // Logical, relational and arrow chains use this method and cannot be differentiated.
            // Sums, products and powers override it.
            throw new AnalyticsException("No derivative rule for " + Reconstruct());
        }

        public override string Reconstruct()
        {
            string s = "";
            for (int i = 0; i < Operands.Length; i++)
            {
                string o = Operands[i].Reconstruct();
                if (MustEnclose(i, Operands[i])) o = Enclose(o);
                // Operator text goes between operands exactly as stored, with nothing added around
                // it.
                s += (i > 0 ? Operators[i - 1] : "") + o;
            }
            return s;
        }

        internal override object Evaluate(ParsingContext context)
        {
            object r = Operands[0].Evaluate(context);
            for (int i = 0; i < OperationCount; i++)
            {
                // The chain folds left to right: a−b+c is computed as (a−b)+c.
                r = context.Operations.CalculateBinary(Utilities.GetOperatorType(Operators[i], OperatorArity.Binary), r, Operands[i + 1].Evaluate(context));
            }
            return r;
        }
    }

    /// <summary>Logical operations.</summary>
    public class LogicalExpression : BinaryOperationsExpression
    {
        public LogicalExpression(List<BaseExpression> operands, List<string> operators) : base(operands, operators)
        {
        }

        public override int Precedence
        {
            get { return LogicalLevel; }
        }
    }

    /// <summary>Relations such as a ≈ b.</summary>
    public class RelationalExpression : BinaryOperationsExpression
    {
        public RelationalExpression(List<BaseExpression> operands, List<string> operators) : base(operands, operators)
        {
        }

        public override int Precedence
        {
            get { return RelationalLevel; }
        }
    }

    /// <summary>Arrow operations.</summary>
    public class ArrowExpression : BinaryOperationsExpression
    {
        public ArrowExpression(List<BaseExpression> operands, List<string> operators) : base(operands, operators)
        {
        }

        public override int Precedence
        {
            // Level 0 is below every other level. A nested arrow chain, or a unary-level operand
            // after the first position, is bracketed by the shared MustEnclose rule.
            get { return 0; }
        }
    }

    /// <summary>Sums and differences.</summary>
    public class SumExpression : BinaryOperationsExpression
    {
        public SumExpression(List<BaseExpression> operands, List<string> operators) : base(operands, operators)
        {
        }

        public override int Precedence
        {
            get { return SumLevel; }
        }

        /// <summary>a + b.</summary>
        public static BaseExpression MakeSum(BaseExpression a, BaseExpression b)
        {
            double x, y;
            // Two numbers fold into one, so 2 + 3 gives the literal 5. Adding a literal 0 returns
            // the other side unchanged.
            if (IsNumber(a, out x) && IsNumber(b, out y)) return x + y;
            if (IsNumber(a, 0)) return b;
            if (IsNumber(b, 0)) return a;
            // Adding a unary minus turns into a difference: a + (−b) becomes a − b.
            if (IsMinus(b)) return MakeDifference(a, ((UnaryOperatorExpression)b).Operand);
            return new SumExpression(new List<BaseExpression> { a, b }, new List<string> { Symbols.AddOperator.ToString() });
        }

        /// <summary>a - b.</summary>
        public static BaseExpression MakeDifference(BaseExpression a, BaseExpression b)
        {
            double x, y;
            if (IsNumber(a, out x) && IsNumber(b, out y)) return x - y;
            // 0 − b becomes −b through Negate, and a − (−b) becomes a + b. The mutual calls end
            // because each one strips a minus node.
            if (IsNumber(a, 0)) return UnaryOperatorExpression.Negate(b);
            if (IsNumber(b, 0)) return a;
            if (IsMinus(b)) return MakeSum(a, ((UnaryOperatorExpression)b).Operand);
            return new SumExpression(new List<BaseExpression> { a, b }, new List<string> { Symbols.SubtractOperator.ToString() });
        }

        public override BaseExpression Derivative(DerivativeContext context, string variableName)
        {
            BaseExpression d = Operands[0].Derivative(context, variableName);
            for (int i = 0; i < OperationCount; i++)
            {
                BaseExpression di = Operands[i + 1].Derivative(context, variableName);
                // Each operand is differentiated on its own, and the operator text picks the sign.
                // Any operator other than subtract adds, so d(x + 3) folds to 1.
                d = Operators[i] == Symbols.SubtractOperator.ToString() ? MakeDifference(d, di) : MakeSum(d, di);
            }
            return d;
        }
    }

    /// <summary>Products, quotients and the other multiplicative operations.</summary>
    public class ProductExpression : BinaryOperationsExpression
    {
        public ProductExpression(List<BaseExpression> operands, List<string> operators) : base(operands, operators)
        {
        }

        public override int Precedence
        {
            get { return ProductLevel; }
        }

        /// <summary>a · b.</summary>
        public static BaseExpression MakeProduct(BaseExpression a, BaseExpression b)
        {
            double x, y;
            if (IsNumber(a, out x) && IsNumber(b, out y)) return x * y;
            // The zero test comes after folding two numbers, so 0·x gives 0 whatever x is.
            if (IsNumber(a, 0) || IsNumber(b, 0)) return LiteralExpression.Zero;
            if (IsNumber(a, 1)) return b;
            if (IsNumber(b, 1)) return a;
            // A factor of −1 becomes a negation: MakeProduct(−1, x+y) gives a minus node over x+y.
            if (IsNumber(a, -1)) return UnaryOperatorExpression.Negate(b);
            if (IsNumber(b, -1)) return UnaryOperatorExpression.Negate(a);
            return new ProductExpression(new List<BaseExpression> { a, b }, new List<string> { Symbols.MultiplyOperator.ToString() });
        }

        /// <summary>a / b.</summary>
        public static BaseExpression MakeDivision(BaseExpression a, BaseExpression b)
        {
            // Two numbers are not folded here, so 6 / 3 stays a quotient.
            if (IsNumber(a, 0)) return LiteralExpression.Zero;
            if (IsNumber(b, 1)) return a;
            return new ProductExpression(new List<BaseExpression> { a, b }, new List<string> { Symbols.DivideOperator.ToString() });
        }

        public override BaseExpression Derivative(DerivativeContext context, string variableName)
        {
            // e is the product of the operands read so far, and d is its derivative.
            BaseExpression e = Operands[0];
            BaseExpression d = e.Derivative(context, variableName);
            for (int i = 0; i < OperationCount; i++)
            {
                BaseExpression f = Operands[i + 1];
                bool divide = Operators[i] == Symbols.DivideOperator.ToString();
                // Operators other than multiply and divide, such as cross or implicit, fall back
                // to the base method, which throws.
                if (!divide && Operators[i] != Symbols.MultiplyOperator.ToString()) return base.Derivative(context, variableName);
                if (f.DependsOn(variableName))
                {
                    BaseExpression df = f.Derivative(context, variableName);
                    // A dependent factor applies the product rule d·f + e·f′ or the quotient rule
                    // (d·f − e·f′)/f². For x·x, e = x and d = 1, and the result is x + x.
                    d = divide ? MakeDivision(SumExpression.MakeDifference(MakeProduct(d, f), MakeProduct(e, df)), PowerExpression.MakeSquare(f))
                        : SumExpression.MakeSum(MakeProduct(d, f), MakeProduct(e, df));
                }
                else
                {
                    // A constant factor scales the derivative: d(3·x) gives 1·3, which folds to 3.
                    d = divide ? MakeDivision(d, f) : MakeProduct(d, f);
                }
                // e is updated only after d, because both rules need the product taken before f.
                e = divide ? MakeDivision(e, f) : MakeProduct(e, f);
            }
            return d;
        }
    }

    /// <summary>Powers, a chain a^b^c evaluated left to right as (a^b)^c.</summary>
    public class PowerExpression : BinaryOperationsExpression
    {
        public PowerExpression(List<BaseExpression> operands, List<string> operators) : base(operands, operators)
        {
        }

        public override int Precedence
        {
            get { return PowerLevel; }
        }

        public override bool MustEnclose(int index, BaseExpression operand)
        {
            // Every operand at or below power level is bracketed, the first one included. So a
            // chained power prints as (a^b)^c, a negated base as (−x)^2, and a negative literal
            // base as (−2)^x.
            return operand.Precedence <= Precedence;
        }

        /// <summary>a ^ b.</summary>
        public static BaseExpression MakePower(BaseExpression a, BaseExpression b)
        {
            // An exponent of 0 gives 1 whatever the base, even a base of 0. An exponent of 1 gives
            // the base, and the base itself is never folded.
            if (IsNumber(b, 0)) return LiteralExpression.Unit;
            if (IsNumber(b, 1)) return a;
            return new PowerExpression(new List<BaseExpression> { a, b }, new List<string> { Symbols.PowerOperator.ToString() });
        }

        /// <summary>a ^ 2.</summary>
        public static BaseExpression MakeSquare(BaseExpression a)
        {
            return MakePower(a, 2);
        }

        /// <summary>√a.</summary>
        public static BaseExpression MakeSquareRoot(BaseExpression a)
        {
            // The radical node is built directly, with no simplification.
            return new UnaryOperatorExpression(OperatorType.Radical, a);
        }

        /// <summary>
        /// Derivative of u^w: w·u^(w−1)·u′ when w is independent, u^w·ln u·w′ when u is, the sum of both otherwise.
        /// </summary>
        public static BaseExpression PowerDerivative(BaseExpression baseExpr, BaseExpression exponent, DerivativeContext context, string vName)
        {
            bool du = baseExpr.DependsOn(vName), dw = exponent.DependsOn(vName);
            BaseExpression r = LiteralExpression.Zero;
            if (du)
            {
                // With a dependent base: x^3 gives 3·x^(3−1), with 3−1 folding to 2 and the factor
                // x′ = 1 dropped, so the result is 3·x^2.
                r = ProductExpression.MakeProduct(ProductExpression.MakeProduct(exponent, MakePower(baseExpr, SumExpression.MakeDifference(exponent, 1))), baseExpr.Derivative(context, vName));
            }
            if (dw)
            {
                // With a dependent exponent: 2^x gives 2^x·ln(2). The logarithm is a call to
                // Symbols.NaturalLogarithm, so differentiating it again needs a rule registered
                // under that name.
                BaseExpression t = ProductExpression.MakeProduct(ProductExpression.MakeProduct(MakePower(baseExpr, exponent), FunctionExpression.CreateSimple(Symbols.NaturalLogarithm, baseExpr)), exponent.Derivative(context, vName));
                // When both parts depend on the variable, the two terms add: x^x gives x·x^(x−1) +
                // x^x·ln(x).
                r = SumExpression.MakeSum(r, t);
            }
            return r;
        }

        public override BaseExpression Derivative(DerivativeContext context, string variableName)
        {
            BaseExpression e = Operands[0];
            // With no operators, the result is just the derivative of the single operand.
            BaseExpression d = e.Derivative(context, variableName);
            for (int i = 0; i < OperationCount; i++)
            {
                // Each step differentiates the whole power built so far, e, raised to the next
                // exponent, so the d from the previous step is replaced rather than reused. For
                // (x^2)^3, the second step gives 3·(x^2)^2·(2·x).
                d = PowerDerivative(e, Operands[i + 1], context, variableName);
                e = MakePower(e, Operands[i + 1]);
            }
            return d;
        }
    }

    /// <summary>
    /// An array of expressions; Size(1) is the length or row count, Size(2) the column count, Data row-major.
    /// </summary>
    public abstract class ArrayExpression : StructuredExpression
    {
        /// <summary>Creates the array.</summary>
        protected ArrayExpression(List<BaseExpression> data, int rows, int columns)
        {
            Data = data.ToArray();
            // A vector stores its length as rows and 1 as columns.
            sizes = new int[] { rows, columns };
        }

        private readonly int[] sizes;

        public BaseExpression[] Data { get; }

        /// <summary>Size along the 1-based dimension.</summary>
        public int Size(int dimension)
        {
            // Dimension 1 gives rows and dimension 2 gives columns. Any other value makes the
            // array access throw IndexOutOfRangeException.
            return sizes[dimension - 1];
        }

        public override bool IsDegenerated
        {
            // A one-element array stands for that element.
            get { return Data.Length == 1; }
        }

        public override BaseExpression Degenerated
        {
            get { return IsDegenerated ? Data[0] : null; }
        }

        public override bool DependsOn(string variableName)
        {
            return Data.Any(d => d.DependsOn(variableName));
        }

        public override string Reconstruct()
        {
            // All elements print as one flat list between index brackets, with no row separators.
            return Symbols.IndexLeftBracket + string.Join(", ", Data.Select(d => d.Reconstruct())) + Symbols.IndexRightBracket;
        }

        internal List<BaseExpression> Derivatives(DerivativeContext context, string variableName)
        {
            // Elements are differentiated one by one and kept in order, so the callers can rebuild
            // the same shape.
            return Data.Select(d => d.Derivative(context, variableName)).ToList();
        }

        internal override object Evaluate(ParsingContext context)
        {
            object[] v = Data.Select(d => d.Evaluate(context)).ToArray();
            // The element type is double only when every element evaluates to a double, and object
            // otherwise. An empty array gets double.
            Type t = v.All(x => x is double) ? typeof(double) : typeof(object);
            // A matrix becomes a rows×columns 2-D array; anything else becomes a 1-D array whose
            // length is the row count.
            Array r = this is MatrixExpression ? Array.CreateInstance(t, sizes[0], sizes[1]) : Array.CreateInstance(t, sizes[0]);
            for (int k = 0; k < v.Length; k++)
            {
                // The row-major position k maps to row k / columns and column k % columns: in a
                // 2×3 matrix, k = 4 lands at (1, 1).
                if (r.Rank == 1) r.SetValue(v[k], k); else r.SetValue(v[k], k / sizes[1], k % sizes[1]);
            }
            return r;
        }
    }

    /// <summary>A vector of expressions.</summary>
    public class VectorExpression : ArrayExpression
    {
        public VectorExpression(List<BaseExpression> data) : base(data, data.Count, 1)
        {
        }

        public override BaseExpression Derivative(DerivativeContext context, string variableName)
        {
            return new VectorExpression(Derivatives(context, variableName));
        }
    }

    /// <summary>A matrix of expressions, row-major.</summary>
    public class MatrixExpression : ArrayExpression
    {
        public MatrixExpression(List<BaseExpression> data, int rows, int columns) : base(data, rows, columns)
        {
        }

        public override BaseExpression Derivative(DerivativeContext context, string variableName)
        {
            return new MatrixExpression(Derivatives(context, variableName), Size(1), Size(2));
        }
    }

    /// <summary>
    /// Operators written without a sign: derivatives, integrals and implicit functions. The grammar produces none; converters print them.
    /// </summary>
    public abstract class ImplicitOperatorExpression : StructuredExpression
    {
        public override int Precedence
        {
            // These operators get brackets as if they were products.
            get { return ProductLevel; }
        }

        /// <summary>True when the operand needs brackets inside an operator of the precedence.</summary>
        public static bool MustEnclose(BaseExpression operand, int precedence)
        {
            // This is the same precedence test, offered to printers of these nodes for any
            // precedence they pass.
            return operand.Precedence < precedence;
        }

        public override BaseExpression Derivative(DerivativeContext context, string variableName)
        {
            // None of these operators can be differentiated or evaluated; both methods throw.
            throw new AnalyticsException("No derivative rule for " + Reconstruct());
        }

        internal override object Evaluate(ParsingContext context)
        {
            throw new AnalyticsException("Cannot evaluate " + Reconstruct());
        }
    }

    /// <summary>∂ⁿ operand / ∂x^k ….</summary>
    public class DerivativeExpression : ImplicitOperatorExpression
    {
        /// <summary>Creates the node.</summary>
        public DerivativeExpression(BaseExpression operand, string[] variables, int[] orders)
        {
            Operand = operand;
            Variables = variables;
            Orders = orders;
        }

        public BaseExpression Operand { get; }
        public string[] Variables { get; }
        public int[] Orders { get; }

        public int Order
        {
            // The total order is the sum of the per-variable orders, and it is 0 when no orders
            // are given.
            get { return Orders == null ? 0 : Orders.Sum(); }
        }

        public override bool DependsOn(string variableName)
        {
            return Operand.DependsOn(variableName);
        }

        public override string Reconstruct()
        {
            // Variables are joined with "d" and orders are not printed, so variables x and y give
            // "/dxdy".
            return "d" + Enclose(Operand.Reconstruct()) + "/d" + string.Join("d", Variables);
        }
    }

    /// <summary>∫ operand dVariable from Limit1 to Limit2 (null: no limit).</summary>
    public class IntegralExpression : ImplicitOperatorExpression
    {
        /// <summary>Creates the node.</summary>
        public IntegralExpression(BaseExpression operand, string variable, BaseExpression limit1, BaseExpression limit2)
        {
            Operand = operand;
            Variable = variable;
            Limit1 = limit1;
            Limit2 = limit2;
        }

        public BaseExpression Operand { get; }
        public string Variable { get; }
        public BaseExpression Limit1 { get; }
        public BaseExpression Limit2 { get; }

        public override bool DependsOn(string variableName)
        {
            // Limits are optional. A dependency on the integration variable inside the operand
            // counts as well.
            return Operand.DependsOn(variableName) || (Limit1 != null && Limit1.DependsOn(variableName)) || (Limit2 != null && Limit2.DependsOn(variableName));
        }

        public override string Reconstruct()
        {
            // The limits are not printed.
            return "∫" + Enclose(Operand.Reconstruct()) + "d" + Variable;
        }
    }

    /// <summary>A function known only by name: f(x, y).</summary>
    public class ImplicitFunctionExpression : ImplicitOperatorExpression
    {
        /// <summary>Creates the node.</summary>
        public ImplicitFunctionExpression(string name, BaseExpression[] arguments)
        {
            Name = name;
            Arguments = arguments;
        }

        public string Name { get; }
        public BaseExpression[] Arguments { get; }

        public override int Precedence
        {
            // An implicit function is an atom, so it is never bracketed.
            get { return AtomLevel; }
        }

        public override bool DependsOn(string variableName)
        {
            // A function with null arguments depends on nothing, and it prints with empty
            // brackets.
            return Arguments != null && Arguments.Any(a => a.DependsOn(variableName));
        }

        public override string Reconstruct()
        {
            return Name + Enclose(Arguments == null ? "" : string.Join(", ", Arguments.Select(a => a.Reconstruct())));
        }
    }
}
