/*
 * Checks conversion of formula text and of unit text into TeX strings, with the exact expected
 * output for each case. The converters read static switches, so the two helpers set them, convert,
 * and reset them in finally. That way a failing case never leaves a switch on for the next test.
 * Formula errors surface as the analytics SyntaxException, and bad unit text as ArgumentException.
 */
using System;
using Belrifen.Analytics;
using Belrifen.Physics;
using Xunit;

namespace ScientificComputing.Tests
{
    // The converters' switches are static: all Belrifen tests stay in this one class, so they never run in parallel.
    public class BelrifenTests
    {
        private static string Tex(string formula, bool functions = false)
        {
            // With ConvertFunctions on, sqrt, abs, pow, exp and root print as TeX notation rather
            // than as a name with parentheses.
            AnalyticsConverter.ConvertFunctions = functions;
            try
            {
                return new AnalyticsTeXConverter().Convert(formula);
            }
            finally
            {
                AnalyticsConverter.ConvertFunctions = false;
            }
        }

        private static string Units(string text, bool plain, bool multiply)
        {
            // PlainUnits writes divisors as negative powers instead of \frac. MultiplyUnits joins
            // factors with \cdot instead of the thin space \,.
            PhysicsConverter.PlainUnits = plain;
            PhysicsConverter.MultiplyUnits = multiply;
            try
            {
                return new PhysicsTeXConverter().Convert(text);
            }
            finally
            {
                PhysicsConverter.PlainUnits = false;
                PhysicsConverter.MultiplyUnits = false;
            }
        }

        [Theory]
        [InlineData("x^2+y^2-1", @"{{{x}^{2}}+{{y}^{2}}-{1}}")]
        [InlineData("a*b/c", @"{\frac{{a}\cdot{b}}{c}}")]
        [InlineData("(a+b)^2", @"{{\left({{a}+{b}}\right)}^{2}}")]
        [InlineData("-(a+b)", @"{-{\left({{a}+{b}}\right)}}")]
        [InlineData("log{c}(a)", @"{{\log}_{c}\left({a}\right)}")]
        [InlineData("root{3}(x)", @"{{root}_{3}\left({x}\right)}")]
        [InlineData("A[i,j]", @"{{A}_{{i}{\,}{j}}}")]
        [InlineData("2*π*α₁", @"{{2}\cdot{\pi}\cdot{\alpha_{1}}}")]
        public void AnalyticsTeXConverter_WritesFormula(string formula, string tex)
        {
            // Each operand sits in its own braces, a*b/c becomes a \frac, and the indices of
            // A[i,j] form a subscript separated by \,.
            Assert.Equal(tex, Tex(formula));
        }

        [Theory]
        [InlineData("root{3}(x)", @"{\sqrt[{3}]{x}}")]
        [InlineData("sqrt(x)+abs(y)", @"{{\sqrt{x}}+{\left\lvert{y}\right\rvert}}")]
        [InlineData("pow{2}(a+b)*exp(x)", @"{{\left({{a}+{b}}\right)^{2}}\cdot{e^{x}}}")]
        [InlineData("pow{n}(x)", @"{{x}^{n}}")]
        public void AnalyticsConverter_FunctionConverters_WhenSwitchedOn(string formula, string tex)
        {
            // With the switch on, root{3}(x) becomes \sqrt[{3}]{x} and pow{n}(x) a superscript;
            // without it, root keeps its name as a subscripted function.
            Assert.Equal(tex, Tex(formula, true));
        }

        [Theory]
        [InlineData("kg m/s^2", false, false, @"{\frac{{kg}{\,}{m}}{{s}^{2}}}")]
        [InlineData("kg m/s^2", false, true, @"{\frac{{kg}\cdot{m}}{{s}^{2}}}")]
        [InlineData("kg m/s^2", true, false, @"{{kg}{\,}{m}{\,}{{s}^{-2}}}")]
        [InlineData("km/h", false, false, @"{\frac{k{m}}{h}}")]
        [InlineData("km/h", true, true, @"{{k{m}}\cdot{{h}^{-1}}}")]
        public void PhysicsTeXConverter_WritesUnits(string text, bool plain, bool multiply, string tex)
        {
            // Prefixes stay outside the unit's braces, so km becomes k{m}. With plain on, s^2 in
            // the divisor turns into s^{-2}.
            Assert.Equal(tex, Units(text, plain, multiply));
        }

        [Fact]
        public void AnalyticsTeXConverter_SyntaxError_ThrowsSyntaxException()
        {
            // x^2+ ends after an operator, so it fails as a syntax error.
            Assert.Throws<global::Analytics.SyntaxException>(() => Tex("x^2+"));
        }

        // Products: runs between multiply and divide become \frac groups, read left to right.
        [Theory]
        [InlineData("a/b*c", @"{{\frac{a}{b}}\cdot{c}}")]
        [InlineData("a/b/c", @"{\frac{a}{{b}\cdot{c}}}")]
        [InlineData("a^b^c", @"{\left({a}^{b}\right)^{c}}")]
        [InlineData("(-2)^2", @"{{\left({-{2}}\right)}^{2}}")]
        [InlineData("P{n,m}(x)", @"{{P}^{n}_{m}\left({x}\right)}")]
        public void AnalyticsTeXConverter_ProductsPowersParameters(string formula, string tex)
        {
            // a/b/c gathers both divisors under one \frac, a^b^c groups the left pair first, and
            // the two parameters of P{n,m} become superscript and subscript.
            Assert.Equal(tex, Tex(formula));
        }

        // Empty index slots print ':' only before the last given index; none left means no subscript at all.
        [Theory]
        [InlineData("M[:,j]", @"{{M}_{{:}{\,}{j}}}")]
        [InlineData("M[i,]", @"{{M}_{i}}")]
        [InlineData("M[,]", @"{{M}}")]
        public void AnalyticsTeXConverter_EmptyIndexSlots(string formula, string tex)
        {
            Assert.Equal(tex, Tex(formula));
        }

        [Theory]
        [InlineData("(a+b")]
        [InlineData("a*/b")]
        [InlineData("")]
        public void AnalyticsTeXConverter_BadFormulas_Throw(string formula)
        {
            // An empty formula is refused like an unclosed parenthesis or two operators in a row.
            Assert.Throws<global::Analytics.SyntaxException>(() => Tex(formula));
        }

        [Fact]
        public void AnalyticsConverter_AddConverter_KeepsTheRegisteredOne()
        {
            Assert.Equal(@"{\sqrt{x}}", Tex("sqrt(x)", true));
            // Registering the sqrt converter's type again returns false and keeps the converter
            // already in place.
            Assert.False(AnalyticsConverter.AddConverter(typeof(SqrtTeXConverter)));
            // The wrong counts find no converter: generic form.
            Assert.Equal(@"{{sqrt}\left({{x}{,\ }{y}}\right)}", Tex("sqrt(x,y)", true));
        }

        [Theory]
        [InlineData("1/s", @"{\frac{1}{s}}")]
        [InlineData("km^2", @"{{k{m}}^{2}}")]
        [InlineData("°C", @"{{^{\circ}}C}")]
        [InlineData("μm", @"{\mu{m}}")]
        public void PhysicsTeXConverter_PrefixesPowersAndSymbols(string text, string tex)
        {
            // °C prints the degree as a lone superscript circle, and μ prints as \mu before the
            // unit's braces.
            Assert.Equal(tex, Units(text, false, false));
        }

        [Fact]
        public void PhysicsTeXConverter_Errors_And_LinearSubunit()
        {
            ArgumentException e = Assert.Throws<ArgumentException>(() => Units("kg bad", false, false));
            // Unknown unit text gives an ArgumentException whose message starts with this prefix.
            Assert.StartsWith("Error in string: ", e.Message);
            // Centimetre prints as one braced symbol, unlike km, whose prefix stays outside the
            // braces.
            Assert.Equal("{cm}", new PhysicsTeXConverter().ConvertData(global::Physics.Units.Units.Centimetre));
        }
    }
}
