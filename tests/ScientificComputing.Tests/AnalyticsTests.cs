/*
 * Checks the formula translator end to end, from calculation and syntax checks to array indexing,
 * operator choice, error messages and derivatives. The shared Create helper builds a fresh
 * translator with fixed named values, and each test works on its own translator, so a value
 * changed in one test never reaches another. The three multiply classes below differ only in their
 * operand types, so the text a formula returns shows which class the core picked for a given type
 * pair and order.
 */
using System;
using System.Numerics;
using System.Reflection;
using Analytics;
using Analytics.Formulae;
using Analytics.Operators;
using Analytics.Syntactic;
using Analytics.Variables;
using Xunit;

namespace ScientificComputing.Tests
{
    // Operator classes found by the core in this assembly: they test the choice by operand types and order.
    public sealed class TestTextRealMultiply : GenericMultiplyOperator<string, double, string>
    {
        protected override string TypedOperation(string operand1, double operand2) => "text*real";
    }

    public sealed class TestRealTextMultiply : GenericMultiplyOperator<double, string, string>
    {
        protected override string TypedOperation(double operand1, string operand2) => "real*text";
    }

    /// <summary>
    /// A boolean operand reaches this class through IComparable, which bool implements, as the p*x
    /// case of OperatorChoiceByTypesAndOrder expects.
    /// </summary>
    public sealed class TestComparableRealMultiply : GenericMultiplyOperator<IComparable, double, string>
    {
        protected override string TypedOperation(IComparable operand1, double operand2) => "comparable*real";
    }

    public class AnalyticsTests
    {
        /// <summary>As 019 does: load the real plug-in by name, then create the translator.</summary>
        internal static Translator Create()
        {
            // Any failure to load is swallowed, so Create still returns a translator.
            try
            {
                Assembly.Load("Analytics.Real");
            }
            catch (Exception)
            {
            }
            Translator t = new Translator();
            t.Add("a", 1.0);
            t.Add("b", 2.0);
            t.Add("c", 3.0);
            t.Add("A", 2.0);
            t.Add("B", -1.0);
            t.Add("C", 0.5);
            t.Add("x", 1.0);
            t.Add("y", 2.0 / 3);
            t.Add(new BooleanVariable("p", true));
            return t;
        }

        [Fact]
        public void FormulaWithNamedValues()
        {
            Translator t = Create();
            Assert.True(t.CheckSyntax("log{c}(a)+log{c}(b)"));
            // With c = 3: log₃1 + log₃2 = 0 + 0.6309..., printed to full precision.
            Assert.Equal("0.6309297535714574", Utilities.SafeToString(t.Calculate("log{c}(a)+log{c}(b)")));
            // 2*1² + (-1)*(2/3) + 0.5 = 1.8333...
            Assert.Equal(1.8333333333333333, (double)t.Calculate("A*x^2+B*y+C"), 14);
        }

        [Theory]
        [InlineData("sin(π/2)+sqrt(16)", 5)]
        [InlineData("root{3}(27)-root{3}(-8)", 5)]
        [InlineData("if{p}(a, b)+if{x≈2}(a, b)", 3)]
        [InlineData("(e^x+e^-x)/2", 1.5430806348152437)]
        [InlineData("2^3^2-2^-1*-4", 66)]
        [InlineData("-x^2+√(x+3)*pow{2}(3)", 17)]
        public void Functions(string formula, double expected)
        {
            // Worked cases: 2^3^2 reads left to right, so (2^3)^2 = 64, and 2^-1*-4 = -2, giving
            // 66. Also -x^2 is -(x^2) = -1, so -1 + √4*3² = 17, and if{x≈2} picks b because x is
            // 1.
            Assert.Equal(expected, (double)Create().Calculate(formula), 12);
        }

        [Fact]
        public void ArraysAndMatrices()
        {
            Translator t = Create();
            t.Add("V", new double[] { 0.2, -0.1, 0.4, -0.25 });
            t.Add("M", new double[,] { { 0.5, -0.4, 0.33 }, { -0.3, 0.1, 0.28 } });
            // Indices are 1-based: V[2] is -0.1, and M[1, 2] is row 1, column 2, which is -0.4.
            Assert.Equal(-0.1 - 0.4, (double)t.Calculate("V[2]+M[1, 2]"), 12);
            // ':' or an empty slot takes the whole dimension, so M[:, 2] is column 2 and M[2, ] is
            // row 2, printed with " \t" between items.
            Assert.Equal(new double[] { -0.4, 0.1 }, (double[])t.Calculate("M[:, 1+1]"));
            Assert.Equal("[-0.3 \t0.1 \t0.28]", Utilities.SafeToString(t.Calculate("M[2, ]")));
        }

        [Theory]
        [InlineData("x^2+", 4)]
        [InlineData("sin(", 4)]
        [InlineData("log{c(a)", 8)]
        [InlineData("a*(b+c))", 7)]
        [InlineData("V[1", 3)]
        public void SyntaxErrorPosition(string formula, int position)
        {
            // Unknown names such as Undefined and f pass CheckSyntax, which checks only the form
            // of the text.
            Assert.True(Create().CheckSyntax("x^2+y^2-1+Undefined*f{2}(z)"));
            // Position1 is a 0-based character index: the stray ')' in a*(b+c)) sits at 7, while
            // text cut short, like x^2+, reports its length, 4.
            SyntaxException e = Assert.Throws<SyntaxException>(() => Syntax.Check(formula));
            Assert.Equal(position, e.Error.Position1);
        }

        [Fact]
        public void BuildOnceCalculateAfterChange()
        {
            Translator t = Create();
            Formula f = t.BuildFormula("A*x^2+B*y+C");
            Assert.Equal(1.8333333333333333, (double)f.Calculate(), 14);
            // Index 7 is x: 2*2² - 2/3 + 0.5 = 7.8333, so the formula built earlier reads the
            // current variable values.
            t.Get(7).Value = 2.0;
            Assert.Equal(7.8333333333333333, (double)f.Calculate(), 14);
            // Index 0 holds e, which the translator has before Create adds its names.
            Assert.Equal("e", t.Get(0).Name);
        }

        [Fact]
        public void FunctionOverloads()
        {
            Translator t = Create();
            // Functions[name] lists each overload of that name, and an unknown name gives null
            // instead of throwing.
            Assert.Contains(t.Operations.Functions["log"], f => f.ToString() == "real log{real}(real)");
            Assert.Null(t.Operations.Functions["nosuch"]);
        }

        [Fact]
        public void ValueToText()
        {
            Assert.Equal(Symbols.NullValue, Utilities.SafeToString(null));
            Assert.Equal("1-2i", Utilities.SafeToString(new Complex(1, -2)));
        }

        [Theory]
        [InlineData("s*x", "text*real")]
        [InlineData("x*s", "real*text")]
        [InlineData("p*x", "comparable*real")]
        public void OperatorChoiceByTypesAndOrder(string formula, string expected)
        {
            Translator t = Create();
            t.Add(new ObjectVariable("s", "abc"));
            // s is text and x is real, so s*x and x*s reach different classes; p is boolean and
            // matches through IComparable.
            Assert.Equal(expected, t.Calculate(formula));
        }

        [Fact]
        public void CSharpOperatorFallback()
        {
            Translator t = Create();
            t.Add(new ComplexVariable("z", new Complex(1, 2)));
            // With z = 1+2i: z*z = -3+4i, and adding z gives -2+6i. Likewise -z*2 = -2-4i.
            Assert.Equal(new Complex(-2, 6), t.Calculate("z*z+z"));
            Assert.Equal(new Complex(-2, -4), t.Calculate("-z*2"));
        }

        [Theory]
        [InlineData("V+1", "not defined")]
        [InlineData("sin(V)", "not defined")]
        [InlineData("log(2)", "no form")]
        [InlineData("sin{1}(2)", "no form")]
        [InlineData("nosuch(2)", "Unknown function")]
        [InlineData("q+1", "Unknown variable")]
        [InlineData("V[5]", "out of range")]
        public void Errors(string formula, string message)
        {
            Translator t = Create();
            // Adding V again replaces it with two items, so V[5] is out of range.
            t.Add("V", new double[] { 1, 2 });
            // log without a base and sin with one have no matching overload ("no form"). V+1 and
            // sin(V) have nothing defined for an array operand.
            Assert.Contains(message, Assert.ThrowsAny<AnalyticsException>(() => t.Calculate(formula)).Message);
        }

        [Theory]
        [InlineData("x*y/(x+1)-x/y", 0.1875 - 1.0 / 3)]
        [InlineData("√x*(-x)+log{c}(a)", -1.5 * 1.7320508075688772)]
        [InlineData("c^x^2", 2 * 729 * 1.0986122886681098)]
        public void Derivative(string formula, double expected)
        {
            Translator t = Create();
            // Adding an existing name takes the new value, so x, y and B are all 3 when d is
            // calculated.
            t.Add("B", 3.0);
            t.Add("y", 3.0);
            t.Add("x", 3.0);
            // Derivative returns formula text, which is then calculated at the point. For example,
            // c^x^2 = (3^x)^2 = 3^(2x), whose derivative at x = 3 is 2*3⁶*ln 3.
            string d = t.Derivative(formula, "x");
            Assert.Equal(expected, (double)t.Calculate(d), 9);
        }
    }
}
