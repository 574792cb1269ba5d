/*
 * Tests that load plug-in assemblies by name, build a Translator and then evaluate formula
 * strings: complex arrays and matrices, fractions, special functions, and symbolic derivatives
 * checked against numeric ones. In every test the assembly is loaded before the Translator is
 * constructed. Further theories check that bad or near-integer orders are refused or rounded, and
 * which strings count as fraction literals.
 */
using System;
using System.Numerics;
using System.Reflection;
using Analytics;
using Analytics.Fractions;
using Analytics.Special;
using Analytics.Variables;
using Mathematics.Fractions;
using Xunit;

namespace ScientificComputing.Tests
{
    /// <summary>
    /// The plug-ins Analytics.Complex, Analytics.Fractions and Analytics.Special, loaded by name and used through a Translator.
    /// </summary>
    public class PluginTests
    {
        /// <summary>
        /// Assembly.Load throws if the named assembly cannot be found, so a missing plug-in fails
        /// the test here, before any formula runs.
        /// </summary>
        private static Translator Load(string assembly)
        {
            Assembly.Load(assembly);
            return new Translator();
        }

        /// <summary>
        /// Checks the real and imaginary parts separately, each rounded to 10 decimals, for results
        /// from Pow and Sin that are not exact.
        /// </summary>
        private static void Near(Complex expected, Complex actual)
        {
            Assert.Equal(expected.Real, actual.Real, 10);
            Assert.Equal(expected.Imaginary, actual.Imaginary, 10);
        }

        /// <summary>
        /// Both arrays have two elements, so element-wise operations line up. B, a bool array, is
        /// used as a 0/1 mask; M is a 2×2 complex matrix, and c is the scalar 2i.
        /// </summary>
        private static Translator Complexes()
        {
            Translator t = Load("Analytics.Complex");
            t.Add(new ObjectVariable("Z", new[] { new Complex(3, 4), new Complex(0, 1) }));
            t.Add("R", new[] { 1.0, 2.0 });
            t.Add(new ObjectVariable("B", new[] { true, false }));
            t.Add(new ObjectVariable("M", new Complex[,] { { 1, new Complex(0, 1) }, { 2, 3 } }));
            t.Add(new ComplexVariable("c", new Complex(0, 2)));
            return t;
        }

        [Fact]
        public void ComplexArraysAndMatricesInFormulas()
        {
            Translator t = Complexes();
            // Adds element-wise: (3+4i)+1 = 4+4i and i+2 = 2+i.
            Assert.Equal(new[] { new Complex(4, 4), new Complex(2, 1) }, (Complex[])t.Calculate("Z+R"));
            // c/c is 1, so each element loses 2 in total: 3+4i becomes 1+4i, and i becomes -3+i.
            Assert.Equal(new[] { new Complex(1, 4), new Complex(-3, 1) }, (Complex[])t.Calculate("Z-R-c/c"));
            // Per the expected values, true keeps its element and false gives zero.
            Assert.Equal(new[] { new Complex(3, 4), Complex.Zero }, (Complex[])t.Calculate("B*Z"));
            Assert.Equal(new[] { new Complex(-3, -4), new Complex(0, -1) }, (Complex[])t.Calculate("-Z"));
            // (3+4i)² = 9+24i−16 = −7+24i and i² = −1; Near is needed because the power is not
            // exact.
            Complex[] p = (Complex[])t.Calculate("Z^2");
            Near(new Complex(-7, 24), p[0]);
            Near(-1, p[1]);
            Assert.Equal(new[] { 5.0, 1.0 }, (double[])t.Calculate("abs(Z)"));
            Assert.Equal(2.0, t.Calculate("#Z"));
            Near(Complex.Sin(new Complex(3, 4)), ((Complex[])t.Calculate("sin(Z)"))[0]);
            // Checks only element [1,1], where M holds 3, giving sin(3)+3.
            Near(Complex.Sin(3) + 3, ((Complex[,])t.Calculate("sin(M)+M"))[1, 1]);
            Assert.Equal(new double[,] { { 1, 0 }, { 2, 3 } }, (double[,])t.Calculate("Re(M)"));
            // Outer product: row k is Z[k] times each R, so row 0 is 3+4i and 6+8i.
            Assert.Equal(new Complex[,] { { new Complex(3, 4), new Complex(6, 8) }, { new Complex(0, 1), new Complex(0, 2) } }, (Complex[,])t.Calculate("Z×R"));
            Assert.Equal(new Complex[,] { { new Complex(0, 2), 0 }, { 0, new Complex(0, 2) } }, (Complex[,])t.Calculate("Diagonal{2}(c)"));
            string nl = Environment.NewLine;
            // Prints the dimensions in brackets, then the elements in parentheses, separated by
            // tabs. Each matrix row ends in a newline; the array has no trailing newline.
            Assert.Equal("[2]" + nl + "(3+4i \t0+1i)", Utilities.SafeToString(t.Calculate("Z")));
            Assert.Equal("[2, 2]" + nl + "(1 \t0+1i)" + nl + "(2 \t3)" + nl, Utilities.SafeToString(t.Calculate("M")));
        }

        [Fact]
        public void FractionsInFormulas()
        {
            Translator t = Load("Analytics.Fractions");
            FractionVariable f = new FractionVariable("F");
            // A new FractionVariable starts at zero.
            Assert.Equal(new Fraction(0), f.Value);
            f.Value = new Fraction(1, 2);
            t.Add(f);
            // Here 3/4 stays exact: 3/4+1/2 = 5/4.
            Assert.Equal(new Fraction(5, 4), t.Calculate("3/4+F"));
            Assert.Equal(new Fraction(3, 8), t.Calculate("3/4*F"));
            // A decimal operand gives a double rather than a Fraction, and so does the power in
            // the next formula.
            Assert.Equal(3 / 4.5, t.Calculate("3/4.5"));
            Assert.Equal(0.75, t.Calculate("3/2^2"));
            // The postfix apostrophe gives the reciprocal: 4/3. The ~ operator converts a fraction
            // to a double and a double to a fraction.
            Assert.Equal(new Fraction(4, 3), t.Calculate("(3/4)'"));
            Assert.Equal(0.75, t.Calculate("~(3/4)"));
            Assert.Equal(new Fraction(1, 4), t.Calculate("~0.25"));
            Assert.Equal(-1.0, t.Calculate("sgn(-3/4)"));
            // 4/6 reduces to 2/3, so the denominator is 3.
            Assert.Equal(3.0, t.Calculate("Denominator(Fraction(4,6))"));
            Assert.Equal(6.0, t.Calculate("GCD(12,18)"));
            Assert.Equal(12.0, t.Calculate("LCM(4,6)"));
            // The condition 3/4≈0.75 holds, so F (1/2) is returned. In the next line F is not
            // ≈0.75, so 3/4 is returned.
            Assert.Equal(new Fraction(1, 2), t.Calculate("if{3/4≈0.75}(F,3/4)"));
            Assert.Equal(new Fraction(3, 4), t.Calculate("if{F≈0.75}(F,3/4)"));
        }

        [Fact]
        public void SpecialFunctionsInFormulas()
        {
            Translator t = Load("Analytics.Special");
            Assert.Equal("J₀", Literals.BesselJ0Name);
            Assert.Equal(-0.0483837764681980, (double)t.Calculate("J₀(2.5)"), 12);
            Assert.Equal(0.4970941024642741, (double)t.Calculate(Literals.BesselJ1Name + "(2.5)"), 12);
            Assert.Equal(0.0623475532003662, (double)t.Calculate("K₀(2.5)"), 12);
            // P₂(x) = (3x²−1)/2, which gives (0.75−1)/2 = −0.125 at x = 0.5.
            Assert.Equal(-0.125, (double)t.Calculate(Literals.Legendre1Name + "{2}(0.5)"), 12);
            // P₂¹(x) = −3x·√(1−x²), which gives −1.5·√0.75 at x = 0.5.
            Assert.Equal(-1.5 * Math.Sqrt(0.75), (double)t.Calculate("P{2,1}(0.5)"), 12);
        }

        [Theory]
        [InlineData("Y₀")]
        [InlineData("Y₁")]
        [InlineData("I₀")]
        [InlineData("I₁")]
        public void BesselDerivativeRules(string name)
        {
            Assembly.Load("Analytics.Real");
            Translator t = Load("Analytics.Special");
            string d = t.Derivative(name + "(x)", "x");
            // Central difference with h = 1e-5 at x = 1.7. Each Add of x sets the value used by
            // the next Calculate, and x is put back to 1.7 before the derivative formula is
            // evaluated.
            double h = 1e-5, x = 1.7;
            t.Add("x", x + h);
            double f1 = (double)t.Calculate(name + "(x)");
            t.Add("x", x - h);
            double f0 = (double)t.Calculate(name + "(x)");
            t.Add("x", x);
            Assert.Equal((f1 - f0) / (2 * h), (double)t.Calculate(d), 6);
        }

        [Theory]
        [InlineData("I{n}(x)", "I{n+1}(x)")]
        [InlineData("Y{n}(x)", "Y{n+1}(x)")]
        [InlineData("Q{n}(x)", "Q{n+1}(x)")]
        [InlineData("Q{n,m}(x)", "Q{n+1,m}(x)")]
        public void ParametricDerivativeRules(string f, string part)
        {
            string d = Load("Analytics.Special").Derivative(f, "x");
            // Spaces are removed first, so the check ignores how the derivative is spaced.
            Assert.Contains(part, d.Replace(" ", ""));
        }

        [Theory]
        [InlineData("P{2.5}(0.3)")]
        [InlineData("P{-1}(0.3)")]
        [InlineData("P{2,0.5}(0.3)")]
        [InlineData("P{2,-1}(0.3)")]
        [InlineData("GCD(2.5,4)")]
        [InlineData("LCM(4,0.5)")]
        [InlineData("Fraction(1.5,2)")]
        [InlineData("Diagonal{-2}(c)")]
        [InlineData("Row{0.5}(M)")]
        [InlineData("Matrix{2,1.5}(c)")]
        public void NonIntegerOrNegativeOrdersAreRefused(string formula)
        {
            Assembly.Load("Analytics.Fractions");
            Assembly.Load("Analytics.Special");
            // Both plug-ins are loaded first, so the Complexes translator can parse every formula.
            // Each formula must then throw AnalyticsException.
            Assert.Throws<AnalyticsException>(() => Complexes().Calculate(formula));
        }

        [Theory]
        [InlineData("P{2.9999999}(0.5)", "P{3}(0.5)")]
        [InlineData("P{3.0000001,0.9999999}(0.5)", "P{3,1}(0.5)")]
        [InlineData("Fraction(2.9999999,4)", "3/4")]
        public void NearIntegerOrdersRound(string formula, string same)
        {
            Assembly.Load("Analytics.Fractions");
            Translator t = Load("Analytics.Special");
            // Each order or argument here lies within 1e-7 of an integer and must give the same
            // result as that integer, for example 3/4.
            Assert.Equal(t.Calculate(same), t.Calculate(formula));
        }

        [Theory]
        [InlineData("3/4", true)]
        [InlineData("-3/4", true)]
        [InlineData("1/0", false)]
        [InlineData("1.5/2", false)]
        [InlineData("1/2/3", false)]
        [InlineData("3", false)]
        public void FractionLiteralTest(string text, bool literal)
        {
            // Accepts an optional minus sign, then integer/integer. Rejects a zero denominator, a
            // decimal part, chained division and a bare integer.
            Assert.Equal(literal, FractionLiterals.IsFraction(text));
        }
    }
}
