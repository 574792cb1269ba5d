/*
 * Defines complex-valued functions for the analytics engine. It covers element-wise trigonometric,
 * hyperbolic, exponential, square-root and modulus operations over Complex[] and Complex[,], plus
 * builders and accessors for complex matrices. Each class only overrides Func and GetName, and the
 * generic base class it derives from fixes the argument and result types. Values are wrapped in
 * CVector or CMatrix, processed there and unwrapped through Data, so callers receive plain arrays.
 * Size and index parameters arrive as double and are checked to be nonnegative integers before
 * being rounded to int.
 */
using System.Numerics;
using Mathematics.LA;
using Mathematics;
using Analytics;
using Analytics.Functions;

namespace Analytics.Functions
{
    /// <summary>
    /// Wraps the array in a CVector and hands CVector.Func a delegate that maps one Complex to
    /// Complex.Sin of it; the array classes that follow repeat this pattern with other
    /// System.Numerics functions.
    /// </summary>
    public sealed class ComplexArraySine : GenericSimpleFunction<Complex[], Complex[]>
    {
        protected override Complex[] Func(Complex[] x)
        {
            return CVector.Func(new CVector(x), delegate(Complex xi) { return Complex.Sin(xi); }).Data;
        }

        /// <summary>
        /// The matrix sine class near the end of the file returns the same Names.Sine, so the two
        /// share a name and differ only in their argument and result types.
        /// </summary>
        protected override string GetName() { return Names.Sine; }
    }

    public sealed class ComplexArrayCosine : GenericSimpleFunction<Complex[], Complex[]>
    {
        protected override Complex[] Func(Complex[] x)
        {
            return CVector.Func(new CVector(x), delegate(Complex xi) { return Complex.Cos(xi); }).Data;

        }

        protected override string GetName() { return Names.Cosine; }
    }

    public sealed class ComplexArrayTangent : GenericSimpleFunction<Complex[], Complex[]>
    {
        protected override Complex[] Func(Complex[] x)
        {
            return CVector.Func(new CVector(x), delegate(Complex xi) { return Complex.Tan(xi); }).Data;
        }

        protected override string GetName() { return Names.Tangent; }
    }

    public sealed class ComplexArrayArcSine : GenericSimpleFunction<Complex[], Complex[]>
    {
        protected override Complex[] Func(Complex[] x)
        {
            // Complex.Asin takes any complex input, so an element such as 2 gives a complex result
            // rather than NaN; the same holds for Acos below.
            return CVector.Func(new CVector(x), delegate(Complex xi) { return Complex.Asin(xi); }).Data;
        }

        protected override string GetName() { return Names.Arcsine; }
    }

    public sealed class ComplexArrayArcCosine : GenericSimpleFunction<Complex[], Complex[]>
    {
        protected override Complex[] Func(Complex[] x)
        {
            return CVector.Func(new CVector(x), delegate(Complex xi) { return Complex.Acos(xi); }).Data;
        }

        protected override string GetName() { return Names.Arccosine; }
    }

    public sealed class ComplexArrayArcTangent : GenericSimpleFunction<Complex[], Complex[]>
    {
        protected override Complex[] Func(Complex[] x)
        {
            return CVector.Func(new CVector(x), delegate(Complex xi) { return Complex.Atan(xi); }).Data;
        }

        protected override string GetName() { return Names.Arctangent; }
    }

    public sealed class ComplexArrayHyperbolicSine : GenericSimpleFunction<Complex[], Complex[]>
    {
        protected override Complex[] Func(Complex[] x)
        {
            return CVector.Func(new CVector(x), delegate(Complex xi) { return Complex.Sinh(xi); }).Data;
        }

        protected override string GetName() { return Names.HyperbolicSine; }
    }

    public sealed class ComplexArrayHyperbolicCosine : GenericSimpleFunction<Complex[], Complex[]>
    {
        protected override Complex[] Func(Complex[] x)
        {
            return CVector.Func(new CVector(x), delegate(Complex xi) { return Complex.Cosh(xi); }).Data;
        }

        protected override string GetName() { return Names.HyperbolicCosine; }
    }

    public sealed class ComplexArrayHyperbolicTangent : GenericSimpleFunction<Complex[], Complex[]>
    {
        protected override Complex[] Func(Complex[] x)
        {
            return CVector.Func(new CVector(x), delegate(Complex xi) { return Complex.Tanh(xi); }).Data;
        }

        protected override string GetName() { return Names.HyperbolicTangent; }
    }

    /// <summary>
    /// Unlike its neighbours this returns double[]: Modulus takes each element's magnitude, so 3+4i
    /// becomes 5.
    /// </summary>
    public sealed class ComplexArrayAbs : GenericSimpleFunction<Complex[], double[]>
    {
        protected override double[] Func(Complex[] x)
        {
            return new CVector(x).Modulus().Data;
        }

        protected override string GetName() { return Names.Modulus; }
    }

    /// <summary>
    /// Calls the dedicated CVector.SquareRoot instead of passing Complex.Sqrt through the Func
    /// delegate pattern.
    /// </summary>
    public sealed class ComplexArraySqrt : GenericSimpleFunction<Complex[], Complex[]>
    {
        protected override Complex[] Func(Complex[] x)
        {
            return CVector.SquareRoot(new CVector(x)).Data;
        }

        protected override string GetName() { return Names.SquareRoot; }
    }

    public sealed class ComplexArrayExponent : GenericSimpleFunction<Complex[], Complex[]>
    {
        protected override Complex[] Func(Complex[] x)
        {
            return CVector.Func(new CVector(x), delegate(Complex xi) { return Complex.Exp(xi); }).Data;
        }

        protected override string GetName() { return Names.Exponent; }
    }


    /// <summary>
    /// Both size parameters are validated before conversion, so a negative or fractional count is
    /// rejected and never reaches CMatrix; for example p1 = 3 and p2 = 2 pass and become m = 3, n =
    /// 2.
    /// </summary>
    public sealed class ComplexMatrixCreate : GenericBiparametricFunction<double, double, Complex, Complex[,]>
    {
        protected override Complex[,] Func(double p1, double p2, Complex x)
        {
            Utilities.CheckNonnegativeArgument(p1, Name);
            Utilities.CheckIntegerArgument(p1, Name);
            Utilities.CheckNonnegativeArgument(p2, Name);
            Utilities.CheckIntegerArgument(p2, Name);


            // Math.Round, rather than a plain cast, maps a value such as 2.9999999999 to 3 instead
            // of truncating it to 2.
            int m = (int)System.Math.Round(p1);
            int n = (int)System.Math.Round(p2);

            return new CMatrix(m, n, x).Data;
        }

        protected override string GetName() { return "Matrix"; }
    }

    /// <summary>
    /// Takes a single size parameter; p = 4 passes the checks and is handed to CMatrix as 4
    /// together with x.
    /// </summary>
    public sealed class ComplexMatrixCreateDiagonal : GenericParametricFunction<double, Complex, Complex[,]>
    {
        protected override Complex[,] Func(double p, Complex x)
        {
            Utilities.CheckNonnegativeArgument(p, Name);
            Utilities.CheckIntegerArgument(p, Name);

            return new CMatrix((int)System.Math.Round(p), x).Data;
        }

        protected override string GetName() { return "Diagonal"; }
    }

    /// <summary>
    /// Differs from the diagonal builder only by the leading true, which selects another CMatrix
    /// constructor. Its name "Antidiagonal" is also returned by ComplexMatrixAntidiagonal below,
    /// just as "Diagonal" is shared with ComplexMatrixDiagonal. Each pair differs in argument
    /// types: a size and a Complex versus a matrix.
    /// </summary>
    public sealed class ComplexMatrixCreateAntidiagonal : GenericParametricFunction<double, Complex, Complex[,]>
    {
        protected override Complex[,] Func(double p, Complex x)
        {
            Utilities.CheckNonnegativeArgument(p, Name);
            Utilities.CheckIntegerArgument(p, Name);

            int m = (int)System.Math.Round(p);
            return new CMatrix(true, m, x).Data;
        }

        protected override string GetName() { return "Antidiagonal"; }
    }

    /// <summary>
    /// The count is returned as double, the same type used for numeric parameters throughout this
    /// file.
    /// </summary>
    public sealed class ComplexMatrixRowcount : GenericSimpleFunction<Complex[,], double>
    {
        protected override double Func(Complex[,] x)
        {
            return new CMatrix(x).RowCount;
        }

        protected override string GetName() { return "RowCount"; }
    }

    public sealed class ComplexMatrixColumncount : GenericSimpleFunction<Complex[,], double>
    {
        protected override double Func(Complex[,] x)
        {
            return new CMatrix(x).ColumnCount;
        }

        protected override string GetName() { return "ColumnCount"; }
    }


    /// <summary>
    /// Takes a matrix and returns a Complex[] of the entries that CMatrix.Diagonal selects; the
    /// antidiagonal class below does the same through AntiDiag.
    /// </summary>
    public sealed class ComplexMatrixDiagonal : GenericSimpleFunction<Complex[,], Complex[]>
    {
        protected override Complex[] Func(Complex[,] x)
        {
            return new CMatrix(x).Diagonal().Data;
        }

        protected override string GetName() { return "Diagonal"; }
    }

    public sealed class ComplexMatrixAntidiagonal : GenericSimpleFunction<Complex[,], Complex[]>
    {
        protected override Complex[] Func(Complex[,] x)
        {
            return new CMatrix(x).AntiDiag().Data;
        }

        protected override string GetName() { return "Antidiagonal"; }
    }

    /// <summary>
    /// The index is checked only for being nonnegative and integral; its upper bound, and whether
    /// rows count from 0 or 1, are left to CMatrix.GetRow. The column class below follows the same
    /// rules with GetColumn.
    /// </summary>
    public sealed class ComplexMatrixRow : GenericParametricFunction<double, Complex[,], Complex[]>
    {
        protected override Complex[] Func(double p, Complex[,] x)
        {
            Utilities.CheckNonnegativeArgument(p, Name);
            Utilities.CheckIntegerArgument(p, Name);

            int index = (int)System.Math.Round(p);

            return new CMatrix(x).GetRow(index).Data;
        }

        protected override string GetName() { return "Row"; }
    }

    public sealed class ComplexMatrixColumn : GenericParametricFunction<double, Complex[,], Complex[]>
    {
        protected override Complex[] Func(double p, Complex[,] x)
        {
            Utilities.CheckNonnegativeArgument(p, Name);
            Utilities.CheckIntegerArgument(p, Name);

            int index = (int)System.Math.Round(p);
            return new CMatrix(x).GetColumn(index).Data;
        }

        protected override string GetName() { return "Column"; }
    }

    /// <summary>
    /// Splits off the real parts as a double[,] of the same shape; ComplexMatrixIm below does the
    /// same for the imaginary parts.
    /// </summary>
    public sealed class ComplexMatrixRe : GenericSimpleFunction<Complex[,], double[,]>
    {
        protected override double[,] Func(Complex[,] x)
        {
            return new CMatrix(x).Re().Data;
        }

        protected override string GetName() { return "Re"; }
    }

    public sealed class ComplexMatrixIm : GenericSimpleFunction<Complex[,], double[,]>
    {
        protected override double[,] Func(Complex[,] x)
        {
            return new CMatrix(x).Im().Data;
        }

        protected override string GetName() { return "Im"; }
    }


    /// <summary>
    /// Matrix counterpart of the array sine: it passes the same per-entry Complex delegate to
    /// CMatrix.Func. The matrix classes up to the exponent differ only in the System.Numerics
    /// function they pass or the CMatrix method they call.
    /// </summary>
    public sealed class ComplexMatrixSine : GenericSimpleFunction<Complex[,], Complex[,]>
    {
        protected override Complex[,] Func(Complex[,] x)
        {
            return CMatrix.Func(new CMatrix(x), delegate(Complex xi) { return Complex.Sin(xi); }).Data;
        }

        protected override string GetName() { return Names.Sine; }
    }

    public sealed class ComplexMatrixCosine : GenericSimpleFunction<Complex[,], Complex[,]>
    {
        protected override Complex[,] Func(Complex[,] x)
        {
            return CMatrix.Func(new CMatrix(x), delegate(Complex xi) { return Complex.Cos(xi); }).Data;
        }

        protected override string GetName() { return Names.Cosine; }
    }

    public sealed class ComplexMatrixTangent : GenericSimpleFunction<Complex[,], Complex[,]>
    {
        protected override Complex[,] Func(Complex[,] x)
        {
            return CMatrix.Func(new CMatrix(x), delegate(Complex xi) { return Complex.Tan(xi); }).Data;
        }

        protected override string GetName() { return Names.Tangent; }
    }

    public sealed class ComplexMatrixArcSine : GenericSimpleFunction<Complex[,], Complex[,]>
    {
        protected override Complex[,] Func(Complex[,] x)
        {
            return CMatrix.Func(new CMatrix(x), delegate(Complex xi) { return Complex.Asin(xi); }).Data;
        }

        protected override string GetName() { return Names.Arcsine; }
    }

    public sealed class ComplexMatrixArcCosine : GenericSimpleFunction<Complex[,], Complex[,]>
    {
        protected override Complex[,] Func(Complex[,] x)
        {
            return CMatrix.Func(new CMatrix(x), delegate(Complex xi) { return Complex.Acos(xi); }).Data;
        }

        protected override string GetName() { return Names.Arccosine; }
    }

    public sealed class ComplexMatrixArcTangent : GenericSimpleFunction<Complex[,], Complex[,]>
    {
        protected override Complex[,] Func(Complex[,] x)
        {
            return CMatrix.Func(new CMatrix(x), delegate(Complex xi) { return Complex.Atan(xi); }).Data;
        }

        protected override string GetName() { return Names.Arctangent; }
    }

    public sealed class ComplexMatrixHyperbolicSine : GenericSimpleFunction<Complex[,], Complex[,]>
    {
        protected override Complex[,] Func(Complex[,] x)
        {
            return CMatrix.Func(new CMatrix(x), delegate(Complex xi) { return Complex.Sinh(xi); }).Data;
        }

        protected override string GetName() { return Names.HyperbolicSine; }
    }

    public sealed class ComplexMatrixHyperbolicCosine : GenericSimpleFunction<Complex[,], Complex[,]>
    {
        protected override Complex[,] Func(Complex[,] x)
        {
            return CMatrix.Func(new CMatrix(x), delegate(Complex xi) { return Complex.Cosh(xi); }).Data;
        }

        protected override string GetName() { return Names.HyperbolicCosine; }
    }

    public sealed class ComplexMatrixHyperbolicTangent : GenericSimpleFunction<Complex[,], Complex[,]>
    {
        protected override Complex[,] Func(Complex[,] x)
        {
            return CMatrix.Func(new CMatrix(x), delegate(Complex xi) { return Complex.Tanh(xi); }).Data;
        }

        protected override string GetName() { return Names.HyperbolicTangent; }
    }


    /// <summary>
    /// Returns double[,], holding the magnitude of each entry as computed by CMatrix.Modulus.
    /// </summary>
    public sealed class ComplexMatrixAbs : GenericSimpleFunction<Complex[,], double[,]>
    {
        protected override double[,] Func(Complex[,] x)
        {
            return new CMatrix(x).Modulus().Data;
        }

        protected override string GetName() { return Names.Modulus; }
    }

    /// <summary>
    /// Like the array version, uses CMatrix.SquareRoot rather than a Complex.Sqrt delegate through
    /// Func.
    /// </summary>
    public sealed class ComplexMatrixSqrt : GenericSimpleFunction<Complex[,], Complex[,]>
    {
        protected override Complex[,] Func(Complex[,] x)
        {
            return CMatrix.SquareRoot(new CMatrix(x)).Data;
        }

        protected override string GetName() { return Names.SquareRoot; }
    }

    public sealed class ComplexMatrixExponent : GenericSimpleFunction<Complex[,], Complex[,]>
    {
        protected override Complex[,] Func(Complex[,] x)
        {
            return CMatrix.Func(new CMatrix(x), delegate(Complex xi) { return Complex.Exp(xi); }).Data;
        }

        protected override string GetName() { return Names.Exponent; }
    }

    /// <summary>
    /// Declares no members, so all of its behaviour comes from GenericIfFunction closed over
    /// Complex.
    /// </summary>
    public sealed class ComplexIfFinction : GenericIfFunction<Complex>
    {
    }
}
