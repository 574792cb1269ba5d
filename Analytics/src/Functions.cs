/*
 * Subclasses supply a name, counts, declared types and an untyped DoCalculate, and the public
 * properties simply forward to those protected getters. Calculate is the checked entry point: it
 * replaces null arrays with empty ones, compares the counts, checks each value against its
 * declared type and only then calls DoCalculate. The generic bases build their type lists from
 * their type arguments and cast the boxed values back before calling the typed Func.
 * BaseRealSpecialFunction instead derives all-double type lists from whatever counts a subclass
 * reports.
 */
using System;
using System.Linq;

namespace Analytics.Functions
{
    /// <summary>
    /// Root of the function classes: name{parameters}(arguments). The core finds the sealed subclasses by reflection; the
    /// classes sharing a name are its overloads, told apart by the counts and then by the run-time types.
    /// </summary>
    public abstract class Function
    {
        /// <summary>The name the function is called by.</summary>
        protected abstract string GetName();

        /// <summary>Number of parameters (in braces).</summary>
        protected virtual int GetParameterCount()
        {
            // This is the default for functions without braces; GenericParametricFunction and
            // GenericBiparametricFunction override it with 1 and 2.
            return 0;
        }

        /// <summary>Number of arguments (in brackets).</summary>
        protected virtual int GetArgumentCount()
        {
            // This is the default of one argument, kept by every base here except
            // GenericBinaryFunction and GenericIfFunction, which return 2.
            return 1;
        }

        /// <summary>Declared parameter types.</summary>
        protected abstract Type[] GetParameterTypes();

        /// <summary>Declared argument types.</summary>
        protected abstract Type[] GetArgumentTypes();

        /// <summary>Declared result type.</summary>
        protected abstract Type GetResultType();

        /// <summary>The untyped calculation.</summary>
        protected abstract object DoCalculate(object[] parameters, object[] arguments);

        /// <summary>
        /// Each of these properties calls its virtual getter on every read, so an override always
        /// shows through. The generic bases also return a new type array each time.
        /// </summary>
        public string Name
        {
            get { return GetName(); }
        }

        public int ParameterCount
        {
            get { return GetParameterCount(); }
        }

        public int ArgumentCount
        {
            get { return GetArgumentCount(); }
        }

        public Type[] ParameterTypes
        {
            get { return GetParameterTypes(); }
        }

        public Type[] ArgumentTypes
        {
            get { return GetArgumentTypes(); }
        }

        public Type ResultType
        {
            get { return GetResultType(); }
        }

        /// <summary>
        /// Calculates the function; the counts and types must fit.
        /// </summary>
        public object Calculate(object[] parameters, object[] arguments)
        {
            // Null stands for "no values", so a function with no parameters can be called with
            // null. A function that needs values still fails the count check below.
            parameters = parameters ?? new object[0];
            arguments = arguments ?? new object[0];
            // Counts are compared before any type is checked, so the type loops index only within
            // the declared counts. For example, log called with no parameters fails here with a
            // count message rather than an index error.
            if (parameters.Length != ParameterCount || arguments.Length != ArgumentCount)
                throw new AnalyticsException(Name + " takes " + ParameterCount + " parameter(s) and " + ArgumentCount + " argument(s)");
            // The type arrays are read once, because the getters may build a new array on every
            // call.
            Type[] pt = ParameterTypes, at = ArgumentTypes;
            for (int i = 0; i < parameters.Length; i++) Check(pt[i], parameters[i]);
            for (int i = 0; i < arguments.Length; i++) Check(at[i], arguments[i]);
            return DoCalculate(parameters, arguments);
        }

        private static void Check(Type t, object value)
        {
            // A null value passes only for a reference type, since it cannot stand for a double or
            // a bool. A non-null value passes when it is an instance of t, including subclasses.
            // For a null value the message names the actual type as "none".
            if (value == null ? t.IsValueType : !t.IsInstanceOfType(value)) throw new ArgumentTypeException(t, value == null ? null : value.GetType());
        }

        /// <summary>Readable signature, e.g. "real log{real}(real)".</summary>
        public override string ToString()
        {
            // The braces are left out when there are no parameters, so a simple real function
            // named sin prints as "real sin(real)".
            string s = Utilities.GetTypeName(ResultType) + " " + Name;
            if (ParameterCount > 0) s += "{" + string.Join(", ", ParameterTypes.Select(Utilities.GetTypeName)) + "}";
            return s + "(" + string.Join(", ", ArgumentTypes.Select(Utilities.GetTypeName)) + ")";
        }
    }

    /// <summary>A function of one argument, no parameters.</summary>
    public abstract class GenericSimpleFunction<T, R> : Function
    {
        protected abstract R Func(T x);

        protected sealed override Type[] GetParameterTypes()
        {
            return new Type[0];
        }

        protected sealed override Type[] GetArgumentTypes()
        {
            return new[] { typeof(T) };
        }

        protected sealed override Type GetResultType()
        {
            return typeof(R);
        }

        protected override object DoCalculate(object[] parameters, object[] arguments)
        {
            // The cast relies on Calculate having already checked arguments[0] against typeof(T).
            // Calling DoCalculate some other way skips that check.
            return Func((T)arguments[0]);
        }
    }

    /// <summary>A function of one parameter and one argument.</summary>
    public abstract class GenericParametricFunction<P, T, R> : Function
    {
        protected abstract R Func(P p, T x);

        /// <summary>
        /// Only the parameter count changes here; the argument count stays at the base default of
        /// one.
        /// </summary>
        protected override int GetParameterCount()
        {
            return 1;
        }

        protected sealed override Type[] GetParameterTypes()
        {
            return new[] { typeof(P) };
        }

        protected sealed override Type[] GetArgumentTypes()
        {
            return new[] { typeof(T) };
        }

        protected sealed override Type GetResultType()
        {
            return typeof(R);
        }

        protected override object DoCalculate(object[] parameters, object[] arguments)
        {
            // The parameter comes from parameters[0] and the single argument from arguments[0],
            // matching the one-element type lists above.
            return Func((P)parameters[0], (T)arguments[0]);
        }
    }

    /// <summary>A function of two parameters and one argument.</summary>
    public abstract class GenericBiparametricFunction<P1, P2, T, R> : Function
    {
        protected abstract R Func(P1 p1, P2 p2, T x);

        /// <summary>
        /// The order p1 then p2 in Func matches parameters[0] and parameters[1] and the type list
        /// below.
        /// </summary>
        protected override int GetParameterCount()
        {
            return 2;
        }

        protected sealed override Type[] GetParameterTypes()
        {
            return new[] { typeof(P1), typeof(P2) };
        }

        protected sealed override Type[] GetArgumentTypes()
        {
            return new[] { typeof(T) };
        }

        protected sealed override Type GetResultType()
        {
            return typeof(R);
        }

        protected override object DoCalculate(object[] parameters, object[] arguments)
        {
            return Func((P1)parameters[0], (P2)parameters[1], (T)arguments[0]);
        }
    }

    /// <summary>A function of two arguments, no parameters.</summary>
    public abstract class GenericBinaryFunction<T1, T2, R> : Function
    {
        protected abstract R Func(T1 x1, T2 x2);

        /// <summary>
        /// Two arguments with the parameter count left at zero, so a call looks like name(a, b)
        /// with no braces.
        /// </summary>
        protected override int GetArgumentCount()
        {
            return 2;
        }

        protected sealed override Type[] GetParameterTypes()
        {
            return new Type[0];
        }

        protected sealed override Type[] GetArgumentTypes()
        {
            return new[] { typeof(T1), typeof(T2) };
        }

        protected sealed override Type GetResultType()
        {
            return typeof(R);
        }

        protected override object DoCalculate(object[] parameters, object[] arguments)
        {
            return Func((T1)arguments[0], (T2)arguments[1]);
        }
    }

    /// <summary>if{condition}(a, b): a when the condition holds, else b.</summary>
    public class GenericIfFunction<T> : Function
    {
        protected override string GetName()
        {
            return Names.If;
        }

        protected override int GetParameterCount()
        {
            return 1;
        }

        protected override int GetArgumentCount()
        {
            return 2;
        }

        protected override Type[] GetParameterTypes()
        {
            return new[] { typeof(bool) };
        }

        protected override Type[] GetArgumentTypes()
        {
            return new[] { typeof(T), typeof(T) };
        }

        protected override Type GetResultType()
        {
            return typeof(T);
        }

        protected override object DoCalculate(object[] parameters, object[] arguments)
        {
            // parameters[0] is the boolean condition. Both arguments arrive as values already, and
            // only the chosen one is returned, unchanged. For example, if{true}(3, 5) gives 3.
            return (bool)parameters[0] ? arguments[0] : arguments[1];
        }
    }

    /// <summary>Elementary real functions.</summary>
    public abstract class RealElementaryFunction : GenericSimpleFunction<double, double>
    {
    }

    /// <summary>Special real functions of one argument.</summary>
    public abstract class RealSpecialFunction : GenericSimpleFunction<double, double>
    {
    }

    /// <summary>
    /// Special real functions with any counts: parameters, arguments and result are all double (passed boxed).
    /// </summary>
    public abstract class BaseRealSpecialFunction : Function
    {
        protected override Type[] GetParameterTypes()
        {
            // The list length follows ParameterCount, so a subclass that overrides only the counts
            // still gets matching type lists. For example, a ParameterCount of 2 gives {double,
            // double}.
            return Enumerable.Repeat(typeof(double), ParameterCount).ToArray();
        }

        protected override Type[] GetArgumentTypes()
        {
            // Likewise, the argument list is sized from ArgumentCount, so each argument is checked
            // as a double.
            return Enumerable.Repeat(typeof(double), ArgumentCount).ToArray();
        }

        protected override Type GetResultType()
        {
            return typeof(double);
        }
    }
}
