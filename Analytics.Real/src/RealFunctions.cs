/*
 * Each sealed class pairs a function name, returned by GetName, with its real-valued computation,
 * Func, on double arguments; the parametric ones take the parameter p as well as x. Names come
 * from the shared Names constants where one exists and from string literals otherwise. No Func
 * checks its domain, so inputs out of range follow IEEE double rules and come back as NaN or
 * ±infinity rather than as exceptions.
 */
using System;

namespace Analytics.Functions
{
    // The real functions whose names formulas and derivative rules use.

    public sealed class RealSine : RealElementaryFunction
    {
        protected override string GetName()
        {
            return Names.Sine;
        }

        protected override double Func(double x)
        {
            return Math.Sin(x);
        }
    }

    public sealed class RealCosine : RealElementaryFunction
    {
        protected override string GetName()
        {
            return Names.Cosine;
        }

        protected override double Func(double x)
        {
            return Math.Cos(x);
        }
    }

    public sealed class RealTangent : RealElementaryFunction
    {
        protected override string GetName()
        {
            return Names.Tangent;
        }

        protected override double Func(double x)
        {
            return Math.Tan(x);
        }
    }

    public sealed class RealCotangent : RealElementaryFunction
    {
        protected override string GetName()
        {
            // A literal rather than a Names constant, as with the other quoted names in this file.
            return "cotan";
        }

        protected override double Func(double x)
        {
            // At x = 0, Math.Tan(0) is 0 and 1/0 gives +infinity, not an exception.
            return 1 / Math.Tan(x);
        }
    }

    public sealed class RealSecant : RealElementaryFunction
    {
        protected override string GetName()
        {
            return "sec";
        }

        protected override double Func(double x)
        {
            // Math.Cos(Math.PI / 2) is about 6.1e-17 rather than exactly 0, so at π/2 the result
            // is a large finite value (about 1.6e16), not infinity.
            return 1 / Math.Cos(x);
        }
    }

    public sealed class RealCosecant : RealElementaryFunction
    {
        protected override string GetName()
        {
            return "cosec";
        }

        protected override double Func(double x)
        {
            // At x = 0 the division gives +infinity, or -infinity for -0.0.
            return 1 / Math.Sin(x);
        }
    }

    public sealed class RealArcsine : RealElementaryFunction
    {
        protected override string GetName()
        {
            return Names.Arcsine;
        }

        protected override double Func(double x)
        {
            // Math.Asin returns NaN for x outside [-1, 1].
            return Math.Asin(x);
        }
    }

    public sealed class RealArccosine : RealElementaryFunction
    {
        protected override string GetName()
        {
            return Names.Arccosine;
        }

        protected override double Func(double x)
        {
            return Math.Acos(x);
        }
    }

    public sealed class RealArctangent : RealElementaryFunction
    {
        protected override string GetName()
        {
            return Names.Arctangent;
        }

        protected override double Func(double x)
        {
            return Math.Atan(x);
        }
    }

    public sealed class RealArccotangent : RealElementaryFunction
    {
        protected override string GetName()
        {
            return "arccot";
        }

        protected override double Func(double x)
        {
            // π/2 − atan(x) keeps results in (0, π): x = 1 gives π/2 − π/4 = π/4, and x = −1 gives
            // 3π/4, so negative arguments map to angles above π/2 rather than to negative ones.
            return Math.PI / 2 - Math.Atan(x);
        }
    }

    public sealed class RealArcsecant : RealElementaryFunction
    {
        protected override string GetName()
        {
            return "arcsec";
        }

        protected override double Func(double x)
        {
            // Through acos(1/x): x = 2 gives acos(0.5) = π/3; for |x| < 1, 1/x leaves [-1, 1] and
            // the result is NaN.
            return Math.Acos(1 / x);
        }
    }

    public sealed class RealArccosecant : RealElementaryFunction
    {
        protected override string GetName()
        {
            return "arccsc";
        }

        protected override double Func(double x)
        {
            // x = 2 gives asin(0.5) = π/6; |x| < 1 gives NaN.
            return Math.Asin(1 / x);
        }
    }

    public sealed class RealHyperbolicSine : RealElementaryFunction
    {
        protected override string GetName()
        {
            return Names.HyperbolicSine;
        }

        protected override double Func(double x)
        {
            return Math.Sinh(x);
        }
    }

    public sealed class RealHyperbolicCosine : RealElementaryFunction
    {
        protected override string GetName()
        {
            return Names.HyperbolicCosine;
        }

        protected override double Func(double x)
        {
            return Math.Cosh(x);
        }
    }

    public sealed class RealHyperbolicTangent : RealElementaryFunction
    {
        protected override string GetName()
        {
            return Names.HyperbolicTangent;
        }

        protected override double Func(double x)
        {
            return Math.Tanh(x);
        }
    }

    public sealed class RealHyperbolicCotangent : RealElementaryFunction
    {
        protected override string GetName()
        {
            return "coth";
        }

        protected override double Func(double x)
        {
            // At x = 0, tanh is 0 and the result is +infinity.
            return 1 / Math.Tanh(x);
        }
    }

    public sealed class RealHyperbolicSecant : RealElementaryFunction
    {
        protected override string GetName()
        {
            return "sech";
        }

        protected override double Func(double x)
        {
            return 1 / Math.Cosh(x);
        }
    }

    public sealed class RealHyperbolicCosecant : RealElementaryFunction
    {
        protected override string GetName()
        {
            return "cosech";
        }

        protected override double Func(double x)
        {
            return 1 / Math.Sinh(x);
        }
    }

    public sealed class RealHyperbolicArcsine : RealElementaryFunction
    {
        protected override string GetName()
        {
            return "arcsinh";
        }

        protected override double Func(double x)
        {
            // Logarithmic form of the inverse: x = 0 gives log(1) = 0.
            return Math.Log(x + Math.Sqrt(x * x + 1));
        }
    }

    public sealed class RealHyperbolicArccosine : RealElementaryFunction
    {
        protected override string GetName()
        {
            return "arccosh";
        }

        protected override double Func(double x)
        {
            // Defined for x ≥ 1: x = 1 gives log(1) = 0, and every x < 1 gives NaN, through a
            // negative square-root argument or a non-positive log argument.
            return Math.Log(x + Math.Sqrt(x * x - 1));
        }
    }

    public sealed class RealHyperbolicArctangent : RealElementaryFunction
    {
        protected override string GetName()
        {
            return "arctanh";
        }

        protected override double Func(double x)
        {
            // x = 0.5 gives 0.5·ln 3 ≈ 0.549; x = 1 divides by zero, so log(+infinity) =
            // +infinity; |x| > 1 makes the ratio negative and the result NaN.
            return 0.5 * Math.Log((1 + x) / (1 - x));
        }
    }

    public sealed class RealHyperbolicArccotangent : RealElementaryFunction
    {
        protected override string GetName()
        {
            return "arcoth";
        }

        protected override double Func(double x)
        {
            // Defined for |x| > 1: x = 2 gives 0.5·ln 3 ≈ 0.549, x = 1 gives +infinity, and |x| <
            // 1 gives NaN.
            return 0.5 * Math.Log((x + 1) / (x - 1));
        }
    }

    public sealed class RealHyperbolicArcsecant : RealElementaryFunction
    {
        protected override string GetName()
        {
            return "arsech";
        }

        protected override double Func(double x)
        {
            // Defined for x in (0, 1]: x = 1 gives log(1) = 0, x = 0 gives +infinity, and negative
            // x or |x| > 1 gives NaN.
            return Math.Log((1 + Math.Sqrt(1 - x * x)) / x);
        }
    }

    public sealed class RealExponent : RealElementaryFunction
    {
        protected override string GetName()
        {
            return Names.Exponent;
        }

        protected override double Func(double x)
        {
            return Math.Exp(x);
        }
    }

    public sealed class RealNaturalLogarithm : RealElementaryFunction
    {
        protected override string GetName()
        {
            return Names.NaturalLogarithm;
        }

        protected override double Func(double x)
        {
            // Math.Log gives -infinity at 0 and NaN for negative x.
            return Math.Log(x);
        }
    }

    public sealed class RealDecimalLogarithm : RealElementaryFunction
    {
        protected override string GetName()
        {
            return "lg";
        }

        protected override double Func(double x)
        {
            return Math.Log10(x);
        }
    }

    public sealed class RealBinaryLogarithm : RealElementaryFunction
    {
        protected override string GetName()
        {
            return "lb";
        }

        protected override double Func(double x)
        {
            // Math.Log with base 2: x = 8 gives 3.
            return Math.Log(x, 2);
        }
    }

    public sealed class RealSquareRootFunction : RealElementaryFunction
    {
        protected override string GetName()
        {
            return Names.SquareRoot;
        }

        protected override double Func(double x)
        {
            // A negative x gives NaN.
            return Math.Sqrt(x);
        }
    }

    public sealed class RealModulus : RealElementaryFunction
    {
        protected override string GetName()
        {
            return Names.Modulus;
        }

        protected override double Func(double x)
        {
            return Math.Abs(x);
        }
    }

    /// <summary>log{b}(x) = ln x / ln b.</summary>
    public sealed class RealLogarithm : GenericParametricFunction<double, double, double>
    {
        protected override string GetName()
        {
            return Names.Logarithm;
        }

        protected override double Func(double p, double x)
        {
            // Change of base: log{2}(8) = ln 8 / ln 2 = 3. With p = 1 the divisor ln 1 is 0, so
            // the result is ±infinity, or NaN when x is also 1.
            return Math.Log(x) / Math.Log(p);
        }
    }

    /// <summary>root{n}(x) = x^(1/n); an odd whole n takes the real root of a negative x.</summary>
    public sealed class RealRoot : GenericParametricFunction<double, double, double>
    {
        protected override string GetName()
        {
            return Names.Root;
        }

        protected override double Func(double p, double x)
        {
            // C#'s % keeps the sign of p, so Math.Abs takes in negative odd whole numbers too: p =
            // 3 gives 1 and p = −3 gives −1, and both count as odd. p = 3.5 gives 1.5, so it does
            // not count. For x = −8, p = 3, the result is −Math.Pow(8, 1/3) = −2. For x = −4, p =
            // 2, Math.Pow(−4, 0.5) gives NaN.
            bool odd = x < 0 && Math.Abs(p % 2) == 1;
            return odd ? -Math.Pow(-x, 1 / p) : Math.Pow(x, 1 / p);
        }
    }

    /// <summary>pow{p}(x) = x^p.</summary>
    public sealed class RealPowerFunction : GenericParametricFunction<double, double, double>
    {
        protected override string GetName()
        {
            return Names.Power;
        }

        protected override double Func(double p, double x)
        {
            // Math.Pow with a negative x and a fractional p is NaN: pow{1/3}(−8) is NaN, while
            // root{3}(−8) is −2.
            return Math.Pow(x, p);
        }
    }

    /// <summary>if{condition}(a, b) on reals.</summary>
    public sealed class RealIf : GenericIfFunction<double>
    {
    }
}
