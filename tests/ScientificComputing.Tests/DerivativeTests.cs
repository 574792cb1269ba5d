/*
 * Checks symbolic differentiation and the Newton–Raphson solver that works on systems of formula
 * text. Each derivative case takes the derivative's text from the translator and calculates both
 * it and a known derivative at one fixed point. The numbers are compared, so any algebraically
 * equal form passes. The solver tests build systems from formula text and check the root reached
 * from a given start.
 */
using System;
using System.Reflection;
using Analytics;
using Analytics.Numerics.Nonlinear;
using Analytics.Variables;
using Mathematics.NL;
using Mathematics.Numerics;
using Xunit;

namespace ScientificComputing.Tests
{
    public class DerivativeTests
    {
        /// <summary>As 019 does: load the real functions and the derivative rules by name, then create the translator.</summary>
        private static Translator Create()
        {
            // A failed load here is not caught, so it fails the test.
            foreach (string name in new[] { "Analytics.Real", "Analytics.Derivatives" })
                Assembly.Load(name);
            Translator t = new Translator();
            // x = 0.7 is positive, so ln(x), sqrt(x) and x^x are defined at the point.
            t.Add("x", 0.7);
            t.Add("y", 0.3);
            t.Add("A", 2.0);
            t.Add("B", 3.0);
            t.Add("a", 5.0);
            t.Add("c", 3.0);
            t.Add("n", 3.0);
            t.Add(new BooleanVariable("p", true));
            return t;
        }

        /// <summary>The derivative's text, evaluated at the point, equals the known derivative there.</summary>
        [Theory]
        [InlineData("x^2+y^2-1", "x", "2*x")]
        [InlineData("(e^x+e^-x)/2+A*B^x", "x", "(e^x-e^-x)/2+A*B^x*ln(B)")]
        [InlineData("sin(x)*cos(x)", "x", "cos(x)^2-sin(x)^2")]
        [InlineData("ln(x)/x", "x", "(1-ln(x))/x^2")]
        [InlineData("log{c}(a)", "a", "1/(a*ln(c))")]
        [InlineData("root{n}(x)", "x", "x^(1/n-1)/n")]
        // Chain, power and product rules, the logarithm's variable base, independence
        [InlineData("sin(x^2)", "x", "2*x*cos(x^2)")]
        [InlineData("x^x", "x", "x^x*(ln(x)+1)")]
        [InlineData("A^(x^2)", "x", "A^(x^2)*ln(A)*2*x")]
        [InlineData("log{x}(c)", "x", "-ln(c)/(x*ln(x)^2)")]
        [InlineData("log{x}(x^3)", "x", "0")]
        [InlineData("pow{A}(x)", "x", "A*x^(A-1)")]
        [InlineData("x*y/x^2*A", "x", "-A*y/x^2")]
        [InlineData("A-x-x^2", "x", "-1-2*x")]
        [InlineData("-x^3", "x", "-3*x^2")]
        [InlineData("x^2+abs(y)", "x", "2*x")]
        // One rule of each grouped file, so names of rules and functions agree
        [InlineData("tan(x)", "x", "1/cos(x)^2")]
        [InlineData("tanh(x)", "x", "1/cosh(x)^2")]
        [InlineData("arctan(x)", "x", "1/(1+x^2)")]
        [InlineData("arcsinh(x)", "x", "1/sqrt(1+x^2)")]
        [InlineData("lg(x)", "x", "1/(x*ln(10))")]
        [InlineData("sqrt(x)", "x", "1/(2*sqrt(x))")]
        public void DerivativeMatchesKnownFormula(string formula, string variable, string expected)
        {
            Translator t = Create();
            // log{x}(x^3) is 3 for every x, so its derivative is 0. x*y/x^2*A reads left to right
            // as A*y/x.
            string d = t.Derivative(formula, variable);
            // The comparison is by value at the point to 12 places, not by text.
            Assert.Equal((double)t.Calculate(expected), (double)t.Calculate(d), 12);
        }

        /// <summary>if{p}(a, b) gives if{p}(a', b'): the condition is kept, each branch differentiated.</summary>
        [Fact]
        public void IfDerivativeKeepsCondition()
        {
            Translator t = Create();
            // With p true the derivative equals 2*x. Re-adding p as false switches the same text
            // to 3*A*x^2, which shows the condition stays in the result.
            string d = t.Derivative("if{p}(x^2,A*x^3)", "x");
            Assert.Equal((double)t.Calculate("2*x"), (double)t.Calculate(d), 12);
            t.Add(new BooleanVariable("p", false));
            Assert.Equal((double)t.Calculate("3*A*x^2"), (double)t.Calculate(d), 12);
        }

        [Fact]
        public void FunctionWithoutRuleThrows()
        {
            // abs has no derivative rule, so asking for one throws instead of returning text.
            Assert.Throws<AnalyticsException>(() => Create().Derivative("abs(x)", "x"));
        }

        [Fact]
        public void SolvesCircleAndParabola()
        {
            // Create is called only to load the two assemblies; its translator is not used.
            Create();
            // Null means no extra named constants. The circle and the parabola meet where y² + y -
            // 1 = 0, so y = (√5-1)/2 ≈ 0.618 and x = √y ≈ 0.786.
            AnalyticalSystem sys = new AnalyticalSystem(new[] { "x^2+y^2-1", "x^2-y" }, new[] { "x", "y" }, null);
            double[] result = null;
            // result starts as null and is filled by Solve. From the start (1, 1) it reaches the
            // root with positive x.
            SolutionResult r = new NewtonRaphsonSolver().Solve(sys, new[] { 1.0, 1.0 }, new SolverOptions(), ref result);
            Assert.True(r.Converged);
            Assert.Equal(0.7861513777574233, result[0], 10);
            Assert.Equal(0.6180339887498949, result[1], 10);
            Assert.Equal(2, sys.VariableCount);
            Assert.Equal("y", sys.Variables[1]);
            Assert.Contains("x^2-y", sys.Print());
        }

        [Fact]
        public void SolvesThreeUnknownsWithConstant()
        {
            Create();
            // R = 1 enters as a constant: x = 1, then y = 2x = 2, then z = x*y + R = 3, so
            // result[i] is i+1.
            AnalyticalSystem sys = new AnalyticalSystem(new[] { "x-R", "y-2*x", "z-x*y-R" }, new[] { "x", "y", "z" },
                new Variable[] { new RealVariable("R", 1.0) });
            double[] result = null;
            SolutionResult r = new NewtonRaphsonSolver().Solve(sys, new[] { 1.0, 1.0, 1.0 }, new SolverOptions(), ref result);
            Assert.True(r.Converged);
            for (int i = 0; i < 3; i++)
                Assert.Equal(i + 1.0, result[i], 10);
        }
    }
}
