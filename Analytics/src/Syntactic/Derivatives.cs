namespace Analytics.Syntactic
{
    /// <summary>
    /// Passed through every derivative call: finds the derivative rules registered for a function.
    /// </summary>
    public class DerivativeContext
    {
        /// <summary>Creates the context over the rules found in the loaded assemblies.</summary>
        public DerivativeContext()
        {
        }

        /// <summary>The rule of the function (name, parameter count, argument count); null when none.</summary>
        public FunctionalDerivative Find(string name, int parameterCount, int argumentCount)
        {
            return OperationSet.Default.FindDerivative(name, parameterCount, argumentCount);
        }
    }

    /// <summary>
    /// Root of the derivative rules. The core finds every sealed subclass in the loaded assemblies and keys it by
    /// function name, parameter count and argument count.
    /// </summary>
    public abstract class FunctionalDerivative
    {
        /// <summary>The name of the function the rule is for.</summary>
        protected abstract string GetFunctionName();

        protected virtual int GetParameterCount()
        {
            return 0;
        }

        protected virtual int GetArgumentCount()
        {
            return 1;
        }

        public string FunctionName
        {
            get { return GetFunctionName(); }
        }

        public int ParameterCount
        {
            get { return GetParameterCount(); }
        }

        public int ArgumentCount
        {
            get { return GetArgumentCount(); }
        }

        /// <summary>The derivative of the call by the variable, chain factor included.</summary>
        public abstract BaseExpression Derivative(DerivativeContext context, FunctionExpression function, string vName);
    }

    /// <summary>
    /// Rule for f(u): gives f'(u); the base multiplies by u'.
    /// </summary>
    public abstract class SimpleFunctionalDerivative : FunctionalDerivative
    {
        protected abstract BaseExpression BaseDerivative(BaseExpression argument);

        public override BaseExpression Derivative(DerivativeContext context, FunctionExpression function, string vName)
        {
            BaseExpression u = function.Arguments[0];
            if (!u.DependsOn(vName)) return LiteralExpression.Zero;
            return ProductExpression.MakeProduct(BaseDerivative(u), u.Derivative(context, vName));
        }
    }

    /// <summary>
    /// Rule for f{p}(u) with p independent of the variable: gives ∂f/∂u; the base multiplies by u'.
    /// </summary>
    public abstract class ParametricFunctionalDerivative : FunctionalDerivative
    {
        protected override int GetParameterCount()
        {
            return 1;
        }

        protected virtual BaseExpression BaseDerivative(BaseExpression parameter, BaseExpression argument)
        {
            throw new AnalyticsException("No derivative rule for " + FunctionName + " by its argument");
        }

        public override BaseExpression Derivative(DerivativeContext context, FunctionExpression function, string vName)
        {
            BaseExpression p = function.Parameters[0], u = function.Arguments[0];
            if (p.DependsOn(vName)) throw new AnalyticsException("No derivative rule for " + FunctionName + " by its parameter");
            if (!u.DependsOn(vName)) return LiteralExpression.Zero;
            return ProductExpression.MakeProduct(BaseDerivative(p, u), u.Derivative(context, vName));
        }
    }

    /// <summary>
    /// Rule for f{p1, p2}(u) with p1, p2 independent of the variable: gives ∂f/∂u; the base multiplies by u'.
    /// </summary>
    public abstract class BiparametricFunctionalDerivative : FunctionalDerivative
    {
        protected override int GetParameterCount()
        {
            return 2;
        }

        protected abstract BaseExpression BaseDerivative(BaseExpression parameter1, BaseExpression parameter2, BaseExpression argument);

        public override BaseExpression Derivative(DerivativeContext context, FunctionExpression function, string vName)
        {
            BaseExpression p1 = function.Parameters[0], p2 = function.Parameters[1], u = function.Arguments[0];
            if (p1.DependsOn(vName) || p2.DependsOn(vName)) throw new AnalyticsException("No derivative rule for " + FunctionName + " by its parameters");
            if (!u.DependsOn(vName)) return LiteralExpression.Zero;
            return ProductExpression.MakeProduct(BaseDerivative(p1, p2, u), u.Derivative(context, vName));
        }
    }
}
