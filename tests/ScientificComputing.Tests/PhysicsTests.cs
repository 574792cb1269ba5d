/*
 * Checks unit parsing, conversion and formatting, and arithmetic on values that carry units. One
 * shared UnitConverter turns unit text into units. V parses a number with its unit in the
 * invariant culture, so '.' is the decimal mark. The first group of tests covers whole tasks; the
 * second covers rules and error paths such as offsets, prefixes, compound units, malformed text
 * and operations refused for incompatible units.
 */
using System;
using System.Globalization;
using Physics;
using Physics.Formatting;
using Physics.Quantities;
using Physics.Units;
using Physics.Values;
using Xunit;

namespace ScientificComputing.Tests
{
    public class PhysicsTests
    {
        /// <summary>
        /// This converter is shared by all tests, and is also passed to QuantitiesManager so
        /// dimensions compare against units it parses.
        /// </summary>
        private static readonly UnitConverter C = new UnitConverter();

        private static ScalarValue V(string s)
        {
            return ScalarValue.Parse(s, CultureInfo.InvariantCulture);
        }

        // Jobs

        [Fact]
        public void ConvertsValueBetweenUnitsGivenAsText()
        {
            Unit n = C.ConvertString("N");
            Unit kgf = C.ConvertString("kgf");
            Assert.True(Unit.Convertible(n, kgf));
            // 10 N divided by 9.80665 N per kgf is 1.0197162 kgf, checked to 6 places.
            Assert.Equal(1.0197162, Unit.Convert(n, kgf, 10.0), 6);
        }

        [Fact]
        public void RefusesUnconvertiblePairAndUnknownUnit()
        {
            Assert.False(Unit.Convertible(C.ConvertString("m"), C.ConvertString("s")));
            // m and s differ in dimension, so Convert throws instead of returning a number.
            Assert.Throws<Physics.Units.UnitsUnconvertibleException>(() => Unit.Convert(C.ConvertString("m"), C.ConvertString("s"), 1));
            // Unknown unit text fails earlier, in parsing, with UnitConversionException.
            Assert.Throws<UnitConversionException>(() => C.ConvertString("xyz"));
        }

        [Fact]
        public void PhysicalValuesComputeAcrossUnits()
        {
            ScalarValue sum = V("2 m^2") + V("10 ft^2");
            // The sum takes the left operand's unit: 10 ft² = 0.9290304 m², so the result is 2 +
            // 0.9290304 = 2.9290304 m².
            Assert.Equal(2.9290304, sum.Value, 9);
            Assert.Equal("m^2", sum.Unit.Symbol);
            Assert.Equal("2 m^2", V("2 m^2").ToString(CultureInfo.InvariantCulture));
            // A product keeps the joined unit text rather than reducing kg m/s^2 to N. A null unit
            // prints only the number.
            Assert.Equal("10 kg m/s^2", (V("5 kg") * V("2 m/s^2")).ToString(CultureInfo.InvariantCulture));
            Assert.Equal("5 m/s", (V("10 m") / V("2 s")).ToString(CultureInfo.InvariantCulture));
            Assert.Equal("3", new ScalarValue(null, 3).ToString(CultureInfo.InvariantCulture));
        }

        [Fact]
        public void QuantitiesManagerFindsQuantitiesUnitsAndDimensions()
        {
            QuantitiesManager q = new QuantitiesManager();
            Assert.Contains("Force", q.GetQuantityNames());
            PhysicalQuantity force = q["Force"];
            Assert.Equal("L M/T^2", (string)force.Dimension);
            Assert.Contains("kgf", q.GetCompatibleUnits(force).ConvertAll(u => u.Symbol));
            // Compatible means the same dimension: kgf is a force, while Pa is a pressure.
            Assert.DoesNotContain("Pa", q.GetCompatibleUnits(force).ConvertAll(u => u.Symbol));
        }

        [Fact]
        public void FormatterScriptsUnitText()
        {
            // ^2 becomes superscript two, and ^-2 becomes superscript minus then two; FromScripted
            // reverses both.
            Assert.Equal("m\u00B2", Formatter.ToScripted("m^2"));
            Assert.Equal("kg m s\u207B\u00B2", Formatter.ToScripted("kg m s^-2"));
            Assert.Equal("kg m s^-2", Formatter.FromScripted("kg m s\u207B\u00B2"));
        }

        // Rules and error paths

        [Theory]
        [InlineData("km/h", "m/s", 36, 10)]
        [InlineData("\u00B0C", "K", 100, 373.15)]
        [InlineData("\u00B0F", "K", 32, 273.15)]
        [InlineData("\u00B0C", "\u00B0F", 100, 212)]
        [InlineData("\u00B0Ro", "K", 7.5, 273.15)]
        [InlineData("h", "s", 2, 7200)]
        [InlineData("km^2", "m^2", 1, 1e6)]
        [InlineData("kg m/s^2", "N", 5, 5)]
        [InlineData("mm", "in", 25.4, 1)]
        [InlineData("kg  m/s", "N s", 3, 3)]
        [InlineData("Hz", "1/s", 4, 4)]
        public void ConvertsPrefixedCompoundAndOffsetUnits(string from, string to, double value, double expected)
        {
            // Offsets count: 100 °C is 373.15 K and 212 °F, and 7.5 °Ro is 273.15 K. The prefix
            // applies before the power, so km^2 is 1e6 m^2, and a double space between factors
            // still parses.
            Assert.Equal(expected, Unit.Convert(C.ConvertString(from), C.ConvertString(to), value), 9);
        }

        [Theory]
        [InlineData("k")]
        [InlineData("m/s/s")]
        [InlineData("m^x")]
        [InlineData("kg xyz")]
        public void RejectsMalformedUnitText(string text)
        {
            // A bare prefix, a second '/', a non-numeric power and an unknown factor all fail. The
            // overload with an error argument returns null with a message instead of throwing.
            Assert.Throws<UnitConversionException>(() => C.ConvertString(text));
            string error;
            Assert.Null(C.ConvertString(text, out error));
            Assert.False(string.IsNullOrEmpty(error));
        }

        [Theory]
        [InlineData("m")]
        [InlineData("K")]
        [InlineData("kg m/s^2")]
        [InlineData("1/s")]
        [InlineData("km^2")]
        [InlineData("mmH_2O")]
        public void WritesUnitsBackAsParseableText(string text)
        {
            string error;
            // Writing a parsed unit gives back the same text, and so does scripting then
            // unscripting it, including the _ marker in mmH_2O.
            Assert.Equal(text, C.ConvertToString(C.ConvertString(text), out error));
            Assert.Null(error);
            Assert.Equal(text, Formatter.FromScripted(Formatter.ToScripted(text)));
        }

        [Fact]
        public void ExponentUnitWithFactorAndOffsetInvertsDirect()
        {
            ExponentUnit u = new ExponentUnit(new Celsius(), 1, null, 2);
            // Inverse undoes Direct, so 10 comes back to 9 places.
            Assert.Equal(10, u.Inverse(u.Direct(10)), 9);
        }

        [Fact]
        public void ValueOperationsRefuseIncompatibleUnits()
        {
            Assert.Throws<Physics.Units.UnitsUnconvertibleException>(() => V("1 m") + V("1 s"));
            // Celsius has an offset, so a product involving it is refused.
            Assert.Throws<UnitNotZeroBasedException>(() => V("10 \u00B0C") * V("2 m"));
            ScalarValue v = V("1 km");
            // Assigning a unit of another dimension throws, while assigning m converts the stored
            // 1 km to 1000.
            Assert.Throws<Physics.Units.UnitsUnconvertibleException>(() => v.Unit = C.ConvertString("s"));
            v.Unit = C.ConvertString("m");
            Assert.Equal(1000, v.Value, 9);
        }

        [Theory]
        [InlineData("", "empty string")]
        [InlineData("5 xyz", "Unknown unit xyz")]
        [InlineData("five m", "")]
        public void TryParseReportsFailure(string text, string message)
        {
            ScalarValue v;
            string error;
            Assert.False(ScalarValue.TryParse(text, CultureInfo.InvariantCulture, out v, out error));
            Assert.Null(v);
            // An empty expected message only checks that parsing failed and left v null.
            Assert.Contains(message, error);
        }

        [Fact]
        public void ValuesCompareAcrossUnits()
        {
            // Equality and hash codes follow the converted amount, so 1 km and 1000 m are equal
            // and hash alike.
            Assert.True(V("1 km").Equals(V("1000 m")));
            Assert.Equal(V("1 km").GetHashCode(), V("1000 m").GetHashCode());
            Assert.True(V("1 km") > V("999 m"));
            // == on values with unconvertible units returns false instead of throwing, unlike +.
            Assert.False(V("1 m") == V("1 s"));
            // m/m cancels to a bare number, a number divided by 4 s gives 1/s, and ^ raises both
            // value and unit, so 3 m squared is 9 m^2.
            Assert.Equal("5", (V("10 m") / V("2 m")).ToString(CultureInfo.InvariantCulture));
            Assert.Equal("0.5 1/s", (2.0 / V("4 s")).ToString(CultureInfo.InvariantCulture));
            Assert.Equal("9 m^2", (V("3 m") ^ 2).ToString(CultureInfo.InvariantCulture));
        }

        [Theory]
        [InlineData("Force", "N")]
        [InlineData("Pressure", "Pa")]
        [InlineData("Irradiance", "W/m^2")]
        [InlineData("Permeability", "H/m")]
        [InlineData("Permittivity", "F/m")]
        [InlineData("Molar heat capacity", "J/mol K")]
        public void QuantitiesHaveTheDimensionOfTheirSIUnit(string quantity, string unit)
        {
            QuantitiesManager q = new QuantitiesManager(C);
            // Each quantity's dimension must equal that of its SI unit, parsed by the same
            // converter.
            Assert.True(q[quantity].Dimension == C.ConvertString(unit).Dimension);
        }

        [Theory]
        [InlineData("m^^2")]
        [InlineData("H__2O")]
        public void FormatterRejectsRepeatedMarkers(string text)
        {
            // A doubled ^ or _ marker is refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => Formatter.ToScripted(text));
        }
    }
}
