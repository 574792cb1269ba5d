/*
 * Keeps an ordered, name-unique list of variables seeded with Euler's number, and offers parsing,
 * evaluation and symbolic derivatives over them through a ParsingContext that refers back to the
 * Translator. OperationSet is one shared registry filled lazily by reflection. Assemblies loaded
 * now or later are queued, and each Update drains the queue, creating the operator, function and
 * derivative-rule classes found in this library and in non-dynamic assemblies that reference it.
 * Operator and function calls choose the overload whose declared types lie nearest to the run-time
 * values, cache operator choices per type signature, and fall back to the operands' own C#
 * operator methods. Formula pairs a parsed tree with the context, so repeated Calculate calls
 * share one parse and read current variable values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Analytics.Formulae;
using Analytics.Functions;
using Analytics.Operators;
using Analytics.Syntactic;
using Analytics.Variables;
using NRTE;

namespace Analytics
{
    /// <summary>
    /// Parses, evaluates and differentiates formulas over an ordered list of variables; slot 0 holds Euler's number e.
    /// </summary>
    public class Translator
    {
        /// <summary>
        /// Order matters because Get and Delete work by slot; Euler's number in slot 0 can itself
        /// be replaced by name or deleted.
        /// </summary>
        private readonly List<Variable> variables = new List<Variable>();

        /// <summary>
        /// Creates the translator with the operators, functions and derivative rules of the loaded assemblies.
        /// </summary>
        public Translator()
        {
            // Drains the assembly queue so the registry is filled before the first formula is
            // handled.
            OperationSet.Default.Update();
            // The context refers back to this translator, so variables added later are still found
            // during evaluation.
            Context = new ParsingContext(this);
            variables.Add(new RealVariable(Symbols.EulerSymbol.ToString(), Math.E));
        }

        /// <summary>The parse context, for BaseExpression.Build.</summary>
        public ParsingContext Context { get; }

        /// <summary>The operators and functions known.</summary>
        public OperationSet Operations
        {
            get
            {
                // Each access first scans any assemblies loaded since the previous call.
                OperationSet.Default.Update();
                return OperationSet.Default;
            }
        }

        /// <summary>Adds (or replaces) a real variable.</summary>
        public void Add(string name, double value)
        {
            Add(new RealVariable(name, value));
        }

        /// <summary>Adds (or replaces) a real array variable.</summary>
        public void Add(string name, double[] value)
        {
            Add(new RealArrayVariable(name, value));
        }

        /// <summary>Adds (or replaces) a real matrix variable.</summary>
        public void Add(string name, double[,] value)
        {
            Add(new RealMatrixVariable(name, value));
        }

        /// <summary>Adds the variable; one of the same name is replaced in its slot.</summary>
        public void Add(Variable variable)
        {
            // Names are compared exactly and case-sensitively; a replacement keeps its slot, and a
            // new name is appended at the end.
            int i = variables.FindIndex(v => v.Name == variable.Name);
            if (i >= 0) variables[i] = variable; else variables.Add(variable);
        }

        public int VariableCount
        {
            get { return variables.Count; }
        }

        /// <summary>The variable in the slot.</summary>
        public Variable Get(int index)
        {
            return variables[index];
        }

        /// <summary>Removes the variable in the slot.</summary>
        public void Delete(int index)
        {
            // Later variables shift down one slot.
            variables.RemoveAt(index);
        }

        public bool VariableExists(string name)
        {
            return Find(name) != null;
        }

        internal Variable Find(string name)
        {
            // Add keeps names unique, so at most one variable matches.
            return variables.Find(v => v.Name == name);
        }

        /// <summary>True for a well-formed formula; throws SyntaxException with the position otherwise. Names need not be defined.</summary>
        public bool CheckSyntax(string formula)
        {
            return Syntax.Check(formula);
        }

        /// <summary>Parses and evaluates the formula.</summary>
        public object Calculate(string formula)
        {
            // Parses again on every call; BuildFormula avoids repeated parsing.
            return BuildFormula(formula).Calculate();
        }

        /// <summary>Parses the formula once; its Calculate reads the variables' current values.</summary>
        public Formula BuildFormula(string formula)
        {
            // The formula keeps this translator's context, so values are read when Calculate runs,
            // not when the formula is built.
            return new Formula(BaseExpression.Build(Context, formula), Context);
        }

        /// <summary>The text of the derivative of the formula by the variable.</summary>
        public string Derivative(string formula, string variableName)
        {
            // The result is the text of the derivative tree, not the tree itself.
            return BaseExpression.Build(Context, formula).Derivative(new DerivativeContext(), variableName).Reconstruct();
        }
    }

    /// <summary>
    /// The functions known, by name.
    /// </summary>
    public class FunctionSet
    {
        /// <summary>
        /// Maps each name, compared case-sensitively, to its overloads in registration order.
        /// </summary>
        private readonly Dictionary<string, List<Function>> functions = new Dictionary<string, List<Function>>();

        /// <summary>The overloads of the name; null for an unknown name.</summary>
        public List<Function> this[string name]
        {
            get
            {
                // Lets functions from newly loaded assemblies appear before the lookup.
                OperationSet.Default.Update();
                List<Function> l;
                return functions.TryGetValue(name, out l) ? l : null;
            }
        }

        /// <summary>The function names, sorted.</summary>
        public List<string> Names
        {
            get
            {
                OperationSet.Default.Update();
                return functions.Keys.OrderBy(n => n, StringComparer.Ordinal).ToList();
            }
        }

        internal void Add(Function f)
        {
            List<Function> l;
            if (!functions.TryGetValue(f.Name, out l)) functions[f.Name] = l = new List<Function>();
            // An overload is identified by its counts and exact type sequences; the first one
            // registered is kept and later duplicates are dropped.
            if (!l.Any(g => g.ParameterCount == f.ParameterCount && g.ArgumentCount == f.ArgumentCount
                && g.ParameterTypes.SequenceEqual(f.ParameterTypes) && g.ArgumentTypes.SequenceEqual(f.ArgumentTypes))) l.Add(f);
        }
    }

    /// <summary>
    /// The operator, function and derivative-rule classes found in the loaded assemblies (also those loaded later);
    /// picks an operator or function overload by the run-time types of the operands in order, nearest type first,
    /// falling back to the operand types' own C# operators.
    /// </summary>
    public class OperationSet
    {
        internal static readonly OperationSet Default = new OperationSet();

        /// <summary>
        /// Only these five operator types have a fallback to C# operator methods; every other type
        /// throws in CalculateNative when no registered operator fits.
        /// </summary>
        private static readonly Dictionary<OperatorType, string> nativeOperators = new Dictionary<OperatorType, string>
        {
            { OperatorType.Add, "op_Addition" }, { OperatorType.Subtract, "op_Subtraction" }, { OperatorType.Multiply, "op_Multiply" },
            { OperatorType.Divide, "op_Division" }, { OperatorType.Minus, "op_UnaryNegation" }
        };

        /// <summary>
        /// Filled by the AssemblyLoad handler, possibly from other threads, under its own lock so
        /// loading never waits for a scan.
        /// </summary>
        private readonly List<Assembly> pending = new List<Assembly>();
        /// <summary>
        /// Guards against scanning twice when an assembly is queued both by GetAssemblies and by
        /// the load event.
        /// </summary>
        private readonly HashSet<Assembly> scanned = new HashSet<Assembly>();
        private readonly List<Operator> operators = new List<Operator>();
        private readonly Dictionary<string, FunctionalDerivative> derivatives = new Dictionary<string, FunctionalDerivative>();
        /// <summary>
        /// Keyed by operator and the operands' assembly-qualified type names; misses are stored as
        /// null, so the native fallback is chosen again without a new search.
        /// </summary>
        private readonly Dictionary<string, Operator> cache = new Dictionary<string, Operator>();

        private OperationSet()
        {
            Functions = new FunctionSet();
            // Subscribing before listing the loaded assemblies means one loaded in between is
            // queued at least once, and the scanned set removes the repeat.
            AppDomain.CurrentDomain.AssemblyLoad += (s, e) =>
            {
                lock (pending) pending.Add(e.LoadedAssembly);
            };
            lock (pending) pending.AddRange(AppDomain.CurrentDomain.GetAssemblies());
        }

        /// <summary>The functions, by name.</summary>
        public FunctionSet Functions { get; }

        /// <summary>The operators found.</summary>
        public List<Operator> Operators
        {
            get
            {
                Update();
                return operators;
            }
        }

        internal void Update()
        {
            // Serialises scanning and protects operators, derivatives and cache; the pending lock
            // is held only while one assembly is taken off the queue.
            lock (this)
            {
                while (true)
                {
                    Assembly a;
                    lock (pending)
                    {
                        if (pending.Count == 0) return;
                        a = pending[0];
                        pending.RemoveAt(0);
                    }
                    // Assemblies loaded during a scan, for example by a Register call, join the
                    // queue and are handled in this same loop.
                    if (scanned.Add(a)) Scan(a);
                }
            }
        }

        private void Scan(Assembly a)
        {
            Assembly core = typeof(OperationSet).Assembly;
            try
            {
                // This library is always scanned; dynamic assemblies, those that do not reference
                // it by simple name, and those whose references cannot be read are skipped.
                if (a != core && (a.IsDynamic || !a.GetReferencedAssemblies().Any(n => n.Name == core.GetName().Name))) return;
            }
            catch (Exception)
            {
                return;
            }
            // List order is scan order, which decides ties in Select.
            foreach (object o in Instances(a, typeof(Operator))) operators.Add((Operator)o);
            foreach (object o in Instances(a, typeof(Function))) Functions.Add((Function)o);
            foreach (object o in Instances(a, typeof(FunctionalDerivative)))
            {
                FunctionalDerivative d = (FunctionalDerivative)o;
                // Rules are keyed by function name and counts; the first rule registered for a key
                // is kept.
                string key = d.FunctionName + "|" + d.ParameterCount + "|" + d.ArgumentCount;
                if (!derivatives.ContainsKey(key)) derivatives[key] = d;
            }
            // New operators may fit cached type signatures better, so earlier choices are dropped.
            cache.Clear();
            Type[] types;
            try
            {
                types = a.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                // When some types fail to load, the ones that loaded are still used and the null
                // entries are filtered below.
                types = e.Types;
            }
            // Any type named AssemblyManager, in any namespace, with a public static parameterless
            // Register is invoked after the instances are collected; exceptions thrown inside
            // Register are swallowed.
            foreach (Type t in types.Where(t => t != null && t.Name == "AssemblyManager"))
            {
                MethodInfo m = t.GetMethod("Register", BindingFlags.Public | BindingFlags.Static, null, Type.EmptyTypes, null);
                try
                {
                    if (m != null) m.Invoke(null, null);
                }
                catch (TargetInvocationException)
                {
                }
            }
        }

        private static IEnumerable<object> Instances(Assembly a, Type baseType)
        {
            // Only types with a public parameterless constructor are instantiated.
            return ClassFinder.FindDescendants(a, baseType).Where(t => t.GetConstructor(Type.EmptyTypes) != null).Select(ClassFinder.InstantiateClass);
        }

        internal FunctionalDerivative FindDerivative(string name, int parameterCount, int argumentCount)
        {
            Update();
            FunctionalDerivative d;
            lock (this)
            {
                return derivatives.TryGetValue(name + "|" + parameterCount + "|" + argumentCount, out d) ? d : null;
            }
        }

        /// <summary>
        /// Distance of the value's type from the declared type: 0 exact, 1 per base class, large for an interface; -1 when it does not fit.
        /// </summary>
        private static int Distance(Type declared, object value)
        {
            // Null fits any reference type at the interface cost of 1000 and never fits a value
            // type.
            if (value == null) return declared.IsValueType ? -1 : 1000;
            if (!declared.IsInstanceOfType(value)) return -1;
            int d = 0;
            // Counts steps up the base-class chain: a string value scores 0 against string and 1
            // against object, while an interface is never in the chain and scores 1000.
            for (Type t = value.GetType(); t != null; t = t.BaseType, d++)
            {
                if (t == declared) return d;
            }
            return 1000;
        }

        /// <summary>
        /// Sums the distances of all operands, and any misfit disqualifies the candidate; the
        /// lowest sum wins, ties keep the earlier candidate, and null comes back when nothing fits.
        /// Callers pass only candidates with as many declared types as there are values.
        /// </summary>
        private static T Select<T>(IEnumerable<T> candidates, Func<T, Type[]> types, object[] values) where T : class
        {
            T best = null;
            int bestScore = int.MaxValue;
            foreach (T c in candidates)
            {
                Type[] ts = types(c);
                int score = 0;
                for (int i = 0; i < values.Length && score >= 0; i++)
                {
                    int d = Distance(ts[i], values[i]);
                    score = d < 0 ? -1 : score + d;
                }
                if (score >= 0 && score < bestScore)
                {
                    best = c;
                    bestScore = score;
                }
            }
            return best;
        }

        private static string TypeNames(object[] values)
        {
            return "(" + string.Join(", ", values.Select(v => Utilities.GetTypeName(v == null ? null : v.GetType()))) + ")";
        }

        private Operator FindOperator(OperatorType op, object[] values)
        {
            Update();
            // Run-time types make up the key, so int and double operands of the same operator are
            // cached separately.
            string key = op + "|" + string.Join("|", values.Select(v => v == null ? "null" : v.GetType().AssemblyQualifiedName));
            lock (this)
            {
                Operator o;
                if (!cache.TryGetValue(key, out o))
                {
                    // A null result is cached as well.
                    cache[key] = o = Select(operators.Where(x => x.Operation == op && x.OperandTypes.Length == values.Length), x => x.OperandTypes, values);
                }
                return o;
            }
        }

        internal object CalculateUnary(OperatorType op, object operand)
        {
            UnaryOperator o = FindOperator(op, new[] { operand }) as UnaryOperator;
            // A match that is not a UnaryOperator is treated like no match and goes to the native
            // fallback.
            return o != null ? o.Calculate(operand) : CalculateNative(op, new[] { operand });
        }

        internal object CalculateBinary(OperatorType op, object operand1, object operand2)
        {
            BinaryOperator o = FindOperator(op, new[] { operand1, operand2 }) as BinaryOperator;
            return o != null ? o.Calculate(operand1, operand2) : CalculateNative(op, new[] { operand1, operand2 });
        }

        /// <summary>
        /// The operand types' own C# operator (op_Addition …), the operands converted implicitly where needed.
        /// </summary>
        private static object CalculateNative(OperatorType op, object[] values)
        {
            string name;
            if (nativeOperators.TryGetValue(op, out name))
            {
                // Each non-null operand's type is searched in order, with inherited public static
                // methods included, and the first method whose parameters accept every operand,
                // after implicit conversion where needed, is invoked.
                foreach (object v in values.Where(v => v != null))
                {
                    foreach (MethodInfo m in v.GetType().GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy).Where(m => m.Name == name))
                    {
                        ParameterInfo[] ps = m.GetParameters();
                        object[] args = new object[values.Length];
                        bool fits = ps.Length == values.Length;
                        for (int i = 0; fits && i < ps.Length; i++) fits = Convert(ps[i].ParameterType, values[i], out args[i]);
                        if (fits) return m.Invoke(null, args);
                    }
                }
            }
            throw new AnalyticsException("Operator " + Utilities.GetOperatorSign(op) + " is not defined for " + TypeNames(values));
        }

        private static bool Convert(Type t, object value, out object result)
        {
            result = value;
            // A value that already fits is passed as it is; otherwise only an op_Implicit on the
            // target type whose parameter is exactly the value's type is tried.
            if (value == null ? !t.IsValueType : t.IsInstanceOfType(value)) return true;
            if (value == null) return false;
            MethodInfo m = t.GetMethods(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(x => x.Name == "op_Implicit" && x.ReturnType == t && x.GetParameters()[0].ParameterType == value.GetType());
            if (m == null) return false;
            result = m.Invoke(null, new[] { value });
            return true;
        }

        internal object CalculateFunction(string name, object[] parameters, object[] arguments)
        {
            List<Function> l = Functions[name];
            if (l == null) throw new AnalyticsException("Unknown function " + name);
            // Filtering by counts first lets the error tell a wrong count from wrong types.
            List<Function> counted = l.Where(f => f.ParameterCount == parameters.Length && f.ArgumentCount == arguments.Length).ToList();
            if (counted.Count == 0) throw new AnalyticsException("Function " + name + " has no form with " + parameters.Length + " parameter(s) and " + arguments.Length + " argument(s)");
            // Parameters come first, then arguments, matching the declared parameter types
            // followed by the argument types.
            object[] values = parameters.Concat(arguments).ToArray();
            Function fn = Select(counted, f => f.ParameterTypes.Concat(f.ArgumentTypes).ToArray(), values);
            if (fn == null) throw new AnalyticsException("Function " + name + " is not defined for " + TypeNames(values));
            return fn.Calculate(parameters, arguments);
        }
    }
}

namespace Analytics.Formulae
{
    /// <summary>
    /// A formula parsed once; Calculate evaluates it with the variables' current values.
    /// </summary>
    public class Formula
    {
        private readonly BaseExpression expression;
        private readonly ParsingContext context;

        internal Formula(BaseExpression expression, ParsingContext context)
        {
            this.expression = expression;
            this.context = context;
        }

        /// <summary>The parsed tree.</summary>
        public BaseExpression Expression
        {
            get { return expression; }
        }

        /// <summary>Evaluates the formula.</summary>
        public object Calculate()
        {
            // Evaluates the stored tree again on each call, with the variables' current values.
            return expression.Evaluate(context);
        }

        public override string ToString()
        {
            return expression.Reconstruct();
        }
    }
}
