using System;

namespace Analytics.Functions
{
    // The real functions whose names formulas and derivative rules use.

    public sealed class RealSine : RealElementaryFunction
    {
        protected override string GetName() => Names.Sine;
        protected override double Func(double x) => Math.Sin(x);
    }

    public sealed class RealCosine : RealElementaryFunction
    {
        protected override string GetName() => Names.Cosine;
        protected override double Func(double x) => Math.Cos(x);
    }

    public sealed class RealTangent : RealElementaryFunction
    {
        protected override string GetName() => Names.Tangent;
        protected override double Func(double x) => Math.Tan(x);
    }

    public sealed class RealCotangent : RealElementaryFunction
    {
        protected override string GetName() => "cotan";
        protected override double Func(double x) => 1 / Math.Tan(x);
    }

    public sealed class RealSecant : RealElementaryFunction
    {
        protected override string GetName() => "sec";
        protected override double Func(double x) => 1 / Math.Cos(x);
    }

    public sealed class RealCosecant : RealElementaryFunction
    {
        protected override string GetName() => "cosec";
        protected override double Func(double x) => 1 / Math.Sin(x);
    }

    public sealed class RealArcsine : RealElementaryFunction
    {
        protected override string GetName() => Names.Arcsine;
        protected override double Func(double x) => Math.Asin(x);
    }

    public sealed class RealArccosine : RealElementaryFunction
    {
        protected override string GetName() => Names.Arccosine;
        protected override double Func(double x) => Math.Acos(x);
    }

    public sealed class RealArctangent : RealElementaryFunction
    {
        protected override string GetName() => Names.Arctangent;
        protected override double Func(double x) => Math.Atan(x);
    }

    public sealed class RealArccotangent : RealElementaryFunction
    {
        protected override string GetName() => "arccot";
        protected override double Func(double x) => Math.PI / 2 - Math.Atan(x);
    }

    public sealed class RealArcsecant : RealElementaryFunction
    {
        protected override string GetName() => "arcsec";
        protected override double Func(double x) => Math.Acos(1 / x);
    }

    public sealed class RealArccosecant : RealElementaryFunction
    {
        protected override string GetName() => "arccsc";
        protected override double Func(double x) => Math.Asin(1 / x);
    }

    public sealed class RealHyperbolicSine : RealElementaryFunction
    {
        protected override string GetName() => Names.HyperbolicSine;
        protected override double Func(double x) => Math.Sinh(x);
    }

    public sealed class RealHyperbolicCosine : RealElementaryFunction
    {
        protected override string GetName() => Names.HyperbolicCosine;
        protected override double Func(double x) => Math.Cosh(x);
    }

    public sealed class RealHyperbolicTangent : RealElementaryFunction
    {
        protected override string GetName() => Names.HyperbolicTangent;
        protected override double Func(double x) => Math.Tanh(x);
    }

    public sealed class RealHyperbolicCotangent : RealElementaryFunction
    {
        protected override string GetName() => "coth";
        protected override double Func(double x) => 1 / Math.Tanh(x);
    }

    public sealed class RealHyperbolicSecant : RealElementaryFunction
    {
        protected override string GetName() => "sech";
        protected override double Func(double x) => 1 / Math.Cosh(x);
    }

    public sealed class RealHyperbolicCosecant : RealElementaryFunction
    {
        protected override string GetName() => "cosech";
        protected override double Func(double x) => 1 / Math.Sinh(x);
    }

    public sealed class RealHyperbolicArcsine : RealElementaryFunction
    {
        protected override string GetName() => "arcsinh";
        protected override double Func(double x) => Math.Log(x + Math.Sqrt(x * x + 1));
    }

    public sealed class RealHyperbolicArccosine : RealElementaryFunction
    {
        protected override string GetName() => "arccosh";
        protected override double Func(double x) => Math.Log(x + Math.Sqrt(x * x - 1));
    }

    public sealed class RealHyperbolicArctangent : RealElementaryFunction
    {
        protected override string GetName() => "arctanh";
        protected override double Func(double x) => 0.5 * Math.Log((1 + x) / (1 - x));
    }

    public sealed class RealHyperbolicArccotangent : RealElementaryFunction
    {
        protected override string GetName() => "arcoth";
        protected override double Func(double x) => 0.5 * Math.Log((x + 1) / (x - 1));
    }

    public sealed class RealHyperbolicArcsecant : RealElementaryFunction
    {
        protected override string GetName() => "arsech";
        protected override double Func(double x) => Math.Log((1 + Math.Sqrt(1 - x * x)) / x);
    }

    public sealed class RealExponent : RealElementaryFunction
    {
        protected override string GetName() => Names.Exponent;
        protected override double Func(double x) => Math.Exp(x);
    }

    public sealed class RealNaturalLogarithm : RealElementaryFunction
    {
        protected override string GetName() => Names.NaturalLogarithm;
        protected override double Func(double x) => Math.Log(x);
    }

    public sealed class RealDecimalLogarithm : RealElementaryFunction
    {
        protected override string GetName() => "lg";
        protected override double Func(double x) => Math.Log10(x);
    }

    public sealed class RealBinaryLogarithm : RealElementaryFunction
    {
        protected override string GetName() => "lb";
        protected override double Func(double x) => Math.Log(x, 2);
    }

    public sealed class RealSquareRootFunction : RealElementaryFunction
    {
        protected override string GetName() => Names.SquareRoot;
        protected override double Func(double x) => Math.Sqrt(x);
    }

    public sealed class RealModulus : RealElementaryFunction
    {
        protected override string GetName() => Names.Modulus;
        protected override double Func(double x) => Math.Abs(x);
    }

    /// <summary>log{b}(x) = ln x / ln b.</summary>
    public sealed class RealLogarithm : GenericParametricFunction<double, double, double>
    {
        protected override string GetName() => Names.Logarithm;
        protected override double Func(double p, double x) => Math.Log(x) / Math.Log(p);
    }

    /// <summary>root{n}(x) = x^(1/n); an odd whole n takes the real root of a negative x.</summary>
    public sealed class RealRoot : GenericParametricFunction<double, double, double>
    {
        protected override string GetName() => Names.Root;

        protected override double Func(double p, double x)
        {
            bool odd = x < 0 && Math.Abs(p % 2) == 1;
            return odd ? -Math.Pow(-x, 1 / p) : Math.Pow(x, 1 / p);
        }
    }

    /// <summary>pow{p}(x) = x^p.</summary>
    public sealed class RealPowerFunction : GenericParametricFunction<double, double, double>
    {
        protected override string GetName() => Names.Power;
        protected override double Func(double p, double x) => Math.Pow(x, p);
    }

    /// <summary>if{condition}(a, b) on reals.</summary>
    public sealed class RealIf : GenericIfFunction<double>
    {
    }
}
