/*
 * Turns a parsed analytic expression tree into text for a target format. Convert parses the input
 * string with the shared Translator, and ConvertData then sends each node to a handler that a
 * format-specific subclass supplies. While the static ConvertFunctions switch is on, function
 * calls can go to FunctionConverter objects registered through AddConverter; otherwise the
 * subclass's DoConvertFunction handles them. Handlers recurse through ConvertData, so every
 * converted sub-expression arrives wrapped in braces.
 */
using System;
using Analytics;
using Analytics.Syntactic;

using NRTE;

namespace Belrifen.Analytics
{
    /**************************************************************
     *                                                            *
     * class AnalyticsConverter                                   *
     *                                                            *
     *************************************************************/
    public abstract class AnalyticsConverter
        : TypedConverter<Translator, BaseExpression>
    {
        /// <summary>
        /// Registry shared by all AnalyticsConverter subclasses, because the field is static in
        /// this non-generic class; it is filled through AddConverter and read by ConvertFunction.
        /// </summary>
        protected static FunctionConverterSet _functions;

        /// <summary>
        /// Starts false, so registered function converters are ignored until ConvertFunctions is
        /// set to true.
        /// </summary>
        protected static bool _convertFunctions;

        static AnalyticsConverter()
        {
            _functions = new FunctionConverterSet();
            _convertFunctions = false;
        }

        protected abstract string DoConvertFunction(FunctionExpression fe);

        protected virtual string ConvertFunction(FunctionExpression fe)
        {
            if (ConvertFunctions)
            {
                // Name, parameter count and argument count must all match. A converter is
                // therefore used only when the call's shape fits its descriptor, which lets
                // converters index parameters[0] and arguments[0] without checks.
                FunctionConverter fc = _functions[fe.Name, fe.ParameterCount, fe.ArgumentCount];
                if (fc != null)
                {
                    int count = fe.ParameterCount;
                    string[] pars = new string[count];
                    // Each parameter and argument is converted recursively, so the converter
                    // receives braced strings such as {x} rather than expression nodes.
                    for (int i = 0; i < count; i++)
                        pars[i] = ConvertData(fe.Parameters[i]);

                    count = fe.ArgumentCount;
                    string[] args = new string[count];
                    for (int i = 0; i < count; i++)
                        args[i] = ConvertData(fe.Arguments[i]);

                    return fc.Convert(pars, args);
                }
            }

            // Reached when the switch is off or no registered converter matches the name and both
            // counts.
            return DoConvertFunction(fe);
        }

        protected abstract string ConvertName(string name);

        protected virtual string ConvertLiteral(LiteralExpression le)
        {
            return le.Value;
        }

        protected virtual string ConvertVariable(VariableExpression ve)
        {
            return ConvertName(ve.Name);
        }

        protected abstract string ConvertIndexing(IndexingExpression ie);
        
        protected abstract string ConvertUnary(UnaryOperatorExpression ue);
        
        protected abstract string ConvertBinary(BinaryOperationsExpression be);
        
        protected abstract string ConvertArray(ArrayExpression ae);
        
        protected abstract string ConvertImplicit(ImplicitOperatorExpression ime);

        public override string FormatFrom()
        {
            return "Analytics";
        }

        protected override BaseExpression Build(string value)
        {
            // Parsing goes through the static builder's Context, so every AnalyticsConverter
            // instance parses with the same Translator.
            return BaseExpression.Build(_builder.Context,
                value);
        }

        public override string ConvertData(BaseExpression intern)
        {
            // The type tests below are independent ifs, not an else chain, so if a node matches
            // several of these types the last matching handler's result is kept.
            string res = "";
            if (intern is LiteralExpression)
            {
                LiteralExpression le = intern as LiteralExpression;
                res = ConvertLiteral(le);
            }

            if (intern is VariableExpression)
            {
                VariableExpression ve = intern as VariableExpression;
                res = ConvertVariable(ve);
            }

            if (intern is IndexingExpression)
            {
                IndexingExpression ie = intern as IndexingExpression;
                res = ConvertIndexing(ie);
            }

            if (intern is FunctionExpression)
            {
                FunctionExpression fe = intern as FunctionExpression;
                res = ConvertFunction(fe);
            }

            if (intern is UnaryOperatorExpression)
            {
                UnaryOperatorExpression ue = intern as UnaryOperatorExpression;
                res = ConvertUnary(ue);
            }

            if (intern is BinaryOperationsExpression)
            {
                BinaryOperationsExpression be = intern as BinaryOperationsExpression;
                res = ConvertBinary(be);
            }

            if (intern is ArrayExpression)
            {
                ArrayExpression ae = intern as ArrayExpression;
                res = ConvertArray(ae);
            }

            if (intern is ImplicitOperatorExpression)
            {
                ImplicitOperatorExpression ime = intern as ImplicitOperatorExpression;
                res = ConvertImplicit(ime);
            }

            // An empty string means no handler matched, so a handler that returns an empty string
            // is also reported as an unsupported type. A non-empty result is braced so it can be
            // embedded as a single group.
            if (res != "")
                res = "{" + res + "}";
            else
                throw new ArgumentException("Expression type not supported for " + FormatTo() + " format: "
                    + intern.GetType().Name);

            return res;
        }

        public static bool AddConverter(Type cclass)
        {
            // The class is instantiated before the duplicate check, so its constructor, and with
            // it CreateDescriptor, runs even when the converter is then rejected. A type that is
            // not a FunctionConverter fails at this cast.
            FunctionConverter fc =
                (FunctionConverter)ClassFinder.InstantiateClass(cclass);
            bool res = false;
            FunctionDescriptor fd = fc.Func;
            // Returns false and keeps the existing entry when a converter with the same name and
            // counts is already registered, so the first registration wins.
            if (_functions[fd.Name, fd.ParameterCount, fd.ArgumentCount] == null)
            {
                _functions.Add(fc);
                res = true;
            }

            return res;
        }

        public static bool ConvertFunctions
        {
            get { return _convertFunctions; }
            set { _convertFunctions = value; }
        }
    }

}
