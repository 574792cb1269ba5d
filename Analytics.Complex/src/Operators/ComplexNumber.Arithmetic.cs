/*
 * Binds pairs of operand types to add, subtract, multiply, cross, divide, power, negate and count
 * operations. The operand types mix complex arrays, real arrays, complex and real matrices,
 * complex and real scalars, and bool arrays. Each sealed class overrides TypedOperation from a
 * generic base whose type arguments match that override's operand and result types. Every override
 * follows the same path: raw arrays are wrapped in CVector, Vector, CMatrix, RMatrix or BVector,
 * combined through an overloaded operator or a static CVector or CMatrix method, and the Data of
 * the result is handed back as a plain array. None of these classes declares a field, so they keep
 * no state of their own between calls.
 */
namespace Analytics.Operators
{
    using System.Numerics;

    using Mathematics.LA;

    /// <summary>
    /// Reduces a complex array to one double by taking the Length of its CVector wrapper.
    /// ComplexMatrixNumber instead multiplies row and column counts, so the value here is whatever
    /// CVector.Length reports, not a product computed in this file.
    /// </summary>
    public sealed class ComplexArrayNumber : GenericNumberOperator<Complex[], double>
    {
        protected override double TypedOperation(Complex[] operand)
        {
            // The wrapper is built only to read Length, and its Data is never used.
            return new CVector(operand).Length;
        }
    }

    /// <summary>
    /// Adds two complex arrays through the CVector + overload. No length check is made here, so
    /// arrays of different sizes are handled, or rejected, by that overload.
    /// </summary>
    public sealed class ComplexArrayAdd : GenericAddOperator<Complex[], Complex[], Complex[]>
    {
        protected override Complex[] TypedOperation(Complex[] operand1, Complex[] operand2)
        {
            // Both operands are wrapped before the + so that the operator overload on CVector is
            // chosen; the sum's Data is the Complex[] the base type promises.
            return (new CVector(operand1) + new CVector(operand2)).Data;
        }
    }

    /// <summary>
    /// The complex array stays on the left and the real array, wrapped as Vector, on the right. The
    /// CVector-Vector + overload must produce something whose Data is Complex[], since that is the
    /// declared result.
    /// </summary>
    public sealed class ComplexArrayRealArrayAdd : GenericAddOperator<Complex[], double[], Complex[]>
    {
        protected override Complex[] TypedOperation(Complex[] operand1, double[] operand2)
        {
            return (new CVector(operand1) + new Vector(operand2)).Data;
        }
    }

    /// <summary>
    /// Mirrors ComplexArrayRealArrayAdd with the real array first, relying on a separate
    /// Vector-CVector + overload rather than swapping the operands.
    /// </summary>
    public sealed class RealArrayComplexArrayAdd : GenericAddOperator<double[], Complex[], Complex[]>
    {
        protected override Complex[] TypedOperation(double[] operand1, Complex[] operand2)
        {
            return (new Vector(operand1) + new CVector(operand2)).Data;
        }
    }

    /// <summary>
    /// Adds one Complex value to a wrapped complex array; the scalar goes to the + overload
    /// unwrapped.
    /// </summary>
    public sealed class ComplexArrayComplexAdd : GenericAddOperator<Complex[], Complex, Complex[]>
    {
        protected override Complex[] TypedOperation(Complex[] operand1, Complex operand2)
        {
            return (new CVector(operand1) + operand2).Data;
        }
    }

    /// <summary>
    /// Same operation with the Complex scalar on the left of the + operator, using the scalar-first
    /// overload.
    /// </summary>
    public sealed class ComplexComplexArrayAdd : GenericAddOperator<Complex, Complex[], Complex[]>
    {
        protected override Complex[] TypedOperation(Complex operand1, Complex[] operand2)
        {
            return (operand1 + new CVector(operand2)).Data;
        }
    }

    /// <summary>
    /// A real scalar added to a complex array; the double goes straight to the CVector + overload
    /// and the result stays complex.
    /// </summary>
    public sealed class ComplexArrayRealAdd : GenericAddOperator<Complex[], double, Complex[]>
    {
        protected override Complex[] TypedOperation(Complex[] operand1, double operand2)
        {
            return (new CVector(operand1) + operand2).Data;
        }
    }

    /// <summary>
    /// Real scalar on the left, matching the operand order of the base type arguments.
    /// </summary>
    public sealed class RealComplexArrayAdd : GenericAddOperator<double, Complex[], Complex[]>
    {
        protected override Complex[] TypedOperation(double operand1, Complex[] operand2)
        {
            return (operand1 + new CVector(operand2)).Data;
        }
    }

    /// <summary>
    /// Subtraction depends on order: operand1 is always the minuend and operand2 the subtrahend, so
    /// the arguments must not be swapped when this class is changed.
    /// </summary>
    public sealed class ComplexArraySubtract : GenericSubtractOperator<Complex[], Complex[], Complex[]>
    {
        protected override Complex[] TypedOperation(Complex[] operand1, Complex[] operand2)
        {
            return (new CVector(operand1) - new CVector(operand2)).Data;
        }
    }

    /// <summary>
    /// Complex array minus a real array wrapped as Vector, with the complex array kept as the
    /// minuend.
    /// </summary>
    public sealed class ComplexArrayRealArraySubtract : GenericSubtractOperator<Complex[], double[], Complex[]>
    {
        protected override Complex[] TypedOperation(Complex[] operand1, double[] operand2)
        {
            return (new CVector(operand1) - new Vector(operand2)).Data;
        }
    }

    /// <summary>
    /// The real array is the minuend here, so this class cannot be replaced by
    /// ComplexArrayRealArraySubtract with its arguments exchanged.
    /// </summary>
    public sealed class RealArrayComplexArraySubtract : GenericSubtractOperator<double[], Complex[], Complex[]>
    {
        protected override Complex[] TypedOperation(double[] operand1, Complex[] operand2)
        {
            return (new Vector(operand1) - new CVector(operand2)).Data;
        }
    }

    /// <summary>
    /// A Complex scalar is subtracted from the wrapped array, with the array on the left.
    /// </summary>
    public sealed class ComplexArrayComplexSubtract : GenericSubtractOperator<Complex[], Complex, Complex[]>
    {
        protected override Complex[] TypedOperation(Complex[] operand1, Complex operand2)
        {
            return (new CVector(operand1) - operand2).Data;
        }
    }

    /// <summary>
    /// The scalar stays on the left, so the result is operand1 minus the vector; reusing
    /// ComplexArrayComplexSubtract with swapped operands would give a different result.
    /// </summary>
    public sealed class ComplexComplexArraySubtract : GenericSubtractOperator<Complex, Complex[], Complex[]>
    {
        protected override Complex[] TypedOperation(Complex operand1, Complex[] operand2)
        {
            return (operand1 - new CVector(operand2)).Data;
        }
    }

    /// <summary>
    /// Subtracts a real scalar from a wrapped complex array through the CVector - overload with a
    /// double.
    /// </summary>
    public sealed class ComplexArrayRealSubtract : GenericSubtractOperator<Complex[], double, Complex[]>
    {
        protected override Complex[] TypedOperation(Complex[] operand1, double operand2)
        {
            return (new CVector(operand1) - operand2).Data;
        }
    }

    /// <summary>
    /// Real scalar minus a complex array, with the double as the left operand of the - overload.
    /// </summary>
    public sealed class RealComplexArraySubtract : GenericSubtractOperator<double, Complex[], Complex[]>
    {
        protected override Complex[] TypedOperation(double operand1, Complex[] operand2)
        {
            return (operand1 - new CVector(operand2)).Data;
        }
    }

    /// <summary>
    /// Array-by-array multiply goes through the static CVector.Multiplication instead of the *
    /// operator that the scalar forms use. Its result is a one-dimensional Complex[], while
    /// ComplexArrayCross, with the same operand types, yields a matrix.
    /// </summary>
    public sealed class ComplexArrayMultiply : GenericMultiplyOperator<Complex[], Complex[], Complex[]>
    {
        protected override Complex[] TypedOperation(Complex[] operand1, Complex[] operand2)
        {
            return (CVector.Multiplication(new CVector(operand1), new CVector(operand2)).Data);
        }
    }

    /// <summary>
    /// Takes the same two complex arrays as ComplexArrayMultiply but returns a two-dimensional
    /// Complex[,]. CMatrix.Outer builds a CMatrix from the two wrapped vectors, and its Data is
    /// returned.
    /// </summary>
    public sealed class ComplexArrayCross : GenericCrossOperator<Complex[], Complex[], Complex[,]>
    {
        protected override Complex[,] TypedOperation(Complex[] operand1, Complex[] operand2)
        {
            return (CMatrix.Outer(new CVector(operand1), new CVector(operand2)).Data);
        }
    }

    /// <summary>
    /// Complex array times a real array wrapped as Vector, through a CVector.Multiplication
    /// overload that takes one vector of each kind.
    /// </summary>
    public sealed class ComplexArrayRealArrayMultiply : GenericMultiplyOperator<Complex[], double[], Complex[]>
    {
        protected override Complex[] TypedOperation(Complex[] operand1, double[] operand2)
        {
            return (CVector.Multiplication(new CVector(operand1), new Vector(operand2)).Data);
        }
    }

    /// <summary>
    /// Cross form of ComplexArrayRealArrayMultiply: CMatrix.Outer receives a CVector and a Vector
    /// in operand order, and the result is two-dimensional.
    /// </summary>
    public sealed class ComplexArrayRealArrayCross : GenericCrossOperator<Complex[], double[], Complex[,]>
    {
        protected override Complex[,] TypedOperation(Complex[] operand1, double[] operand2)
        {
            return (CMatrix.Outer(new CVector(operand1), new Vector(operand2)).Data);
        }
    }

    /// <summary>
    /// The real array comes first, so the Vector-then-CVector overload of CVector.Multiplication is
    /// called.
    /// </summary>
    public sealed class RealArrayComplexArrayMultiply : GenericMultiplyOperator<double[], Complex[], Complex[]>
    {
        protected override Complex[] TypedOperation(double[] operand1, Complex[] operand2)
        {
            return (CVector.Multiplication(new Vector(operand1), new CVector(operand2)).Data);
        }
    }

    /// <summary>
    /// The real array is the first argument to CMatrix.Outer; the order matters because it decides
    /// which operand gives the rows of the result.
    /// </summary>
    public sealed class RealArrayComplexArrayCross : GenericCrossOperator<double[], Complex[], Complex[,]>
    {
        protected override Complex[,] TypedOperation(double[] operand1, Complex[] operand2)
        {
            return (CMatrix.Outer(new Vector(operand1), new CVector(operand2)).Data);
        }
    }

    /// <summary>
    /// Scales each call's complex array by a Complex value with the CVector * overload.
    /// </summary>
    public sealed class ComplexArrayComplexMultiply : GenericMultiplyOperator<Complex[], Complex, Complex[]>
    {
        protected override Complex[] TypedOperation(Complex[] operand1, Complex operand2)
        {
            return (new CVector(operand1) * operand2).Data;
        }
    }

    /// <summary>
    /// Scalar-first form of ComplexArrayComplexMultiply, using the Complex-CVector * overload.
    /// </summary>
    public sealed class ComplexComplexArrayMultiply : GenericMultiplyOperator<Complex, Complex[], Complex[]>
    {
        protected override Complex[] TypedOperation(Complex operand1, Complex[] operand2)
        {
            return (operand1 * new CVector(operand2)).Data;
        }
    }

    /// <summary>
    /// Multiplies a complex array by a double; the real factor is never converted to Complex here.
    /// </summary>
    public sealed class ComplexArrayRealMultiply : GenericMultiplyOperator<Complex[], double, Complex[]>
    {
        protected override Complex[] TypedOperation(Complex[] operand1, double operand2)
        {
            return (new CVector(operand1) * operand2).Data;
        }
    }

    /// <summary>
    /// Double on the left of the * operator, mirroring ComplexArrayRealMultiply.
    /// </summary>
    public sealed class RealComplexArrayMultiply : GenericMultiplyOperator<double, Complex[], Complex[]>
    {
        protected override Complex[] TypedOperation(double operand1, Complex[] operand2)
        {
            return (operand1 * new CVector(operand2)).Data;
        }
    }

    /// <summary>
    /// Division depends on order: operand1 is always the dividend passed first to CVector.Division.
    /// Zero divisors are not checked here, so their effect is set by that method.
    /// </summary>
    public sealed class ComplexArrayDivide : GenericDivideOperator<Complex[], Complex[], Complex[]>
    {
        protected override Complex[] TypedOperation(Complex[] operand1, Complex[] operand2)
        {
            return (CVector.Division(new CVector(operand1), new CVector(operand2)).Data);
        }
    }

    /// <summary>
    /// Divides a complex array by a real array wrapped as Vector, with the complex array as
    /// dividend.
    /// </summary>
    public sealed class ComplexArrayRealArrayDivide : GenericDivideOperator<Complex[], double[], Complex[]>
    {
        protected override Complex[] TypedOperation(Complex[] operand1, double[] operand2)
        {
            return (CVector.Division(new CVector(operand1), new Vector(operand2)).Data);
        }
    }

    /// <summary>
    /// The real array is the dividend here and the complex array the divisor.
    /// </summary>
    public sealed class RealArrayComplexArrayDivide : GenericDivideOperator<double[], Complex[], Complex[]>
    {
        protected override Complex[] TypedOperation(double[] operand1, Complex[] operand2)
        {
            return (CVector.Division(new Vector(operand1), new CVector(operand2)).Data);
        }
    }

    /// <summary>
    /// Divides every call's wrapped array by one Complex value through the CVector / overload.
    /// </summary>
    public sealed class ComplexArrayComplexDivide : GenericDivideOperator<Complex[], Complex, Complex[]>
    {
        protected override Complex[] TypedOperation(Complex[] operand1, Complex operand2)
        {
            return (new CVector(operand1) / operand2).Data;
        }
    }

    /// <summary>
    /// The Complex scalar is the dividend and the wrapped array the divisor, so exchanging operands
    /// would change the result.
    /// </summary>
    public sealed class ComplexComplexArrayDivide : GenericDivideOperator<Complex, Complex[], Complex[]>
    {
        protected override Complex[] TypedOperation(Complex operand1, Complex[] operand2)
        {
            return (operand1 / new CVector(operand2)).Data;
        }
    }

    /// <summary>
    /// Complex array divided by a double through the CVector / overload.
    /// </summary>
    public sealed class ComplexArrayRealDivide : GenericDivideOperator<Complex[], double, Complex[]>
    {
        protected override Complex[] TypedOperation(Complex[] operand1, double operand2)
        {
            return (new CVector(operand1) / operand2).Data;
        }
    }

    /// <summary>
    /// Double dividend over a complex array divisor.
    /// </summary>
    public sealed class RealComplexArrayDivide : GenericDivideOperator<double, Complex[], Complex[]>
    {
        protected override Complex[] TypedOperation(double operand1, Complex[] operand2)
        {
            return (operand1 / new CVector(operand2)).Data;
        }
    }

    /// <summary>
    /// Every power form, array or scalar, goes through an overload of the static CVector.Power
    /// rather than an operator; operand1 is always the base and operand2 the exponent.
    /// </summary>
    public sealed class ComplexArrayPower : GenericPowerOperator<Complex[], Complex[], Complex[]>
    {
        protected override Complex[] TypedOperation(Complex[] operand1, Complex[] operand2)
        {
            return (CVector.Power(new CVector(operand1), new CVector(operand2)).Data);
        }
    }

    /// <summary>
    /// Complex base array with a real exponent array wrapped as Vector.
    /// </summary>
    public sealed class ComplexArrayRealArrayPower : GenericPowerOperator<Complex[], double[], Complex[]>
    {
        protected override Complex[] TypedOperation(Complex[] operand1, double[] operand2)
        {
            return (CVector.Power(new CVector(operand1), new Vector(operand2)).Data);
        }
    }

    /// <summary>
    /// Real base array with complex exponents; the result is still Complex[].
    /// </summary>
    public sealed class RealArrayComplexArrayPower : GenericPowerOperator<double[], Complex[], Complex[]>
    {
        protected override Complex[] TypedOperation(double[] operand1, Complex[] operand2)
        {
            return (CVector.Power(new Vector(operand1), new CVector(operand2)).Data);
        }
    }

    /// <summary>
    /// One Complex exponent applied to a wrapped complex base array.
    /// </summary>
    public sealed class ComplexArrayComplexPower : GenericPowerOperator<Complex[], Complex, Complex[]>
    {
        protected override Complex[] TypedOperation(Complex[] operand1, Complex operand2)
        {
            return (CVector.Power(new CVector(operand1), operand2).Data);
        }
    }

    /// <summary>
    /// A single Complex base with an array of complex exponents, so the scalar is the first
    /// argument to CVector.Power.
    /// </summary>
    public sealed class ComplexComplexArrayPower : GenericPowerOperator<Complex, Complex[], Complex[]>
    {
        protected override Complex[] TypedOperation(Complex operand1, Complex[] operand2)
        {
            return (CVector.Power(operand1, new CVector(operand2)).Data);
        }
    }

    /// <summary>
    /// Complex base array raised to one real exponent passed as a double.
    /// </summary>
    public sealed class ComplexArrayRealPower : GenericPowerOperator<Complex[], double, Complex[]>
    {
        protected override Complex[] TypedOperation(Complex[] operand1, double operand2)
        {
            return (CVector.Power(new CVector(operand1), operand2).Data);
        }
    }

    /// <summary>
    /// A real base with complex exponents, passed as double then CVector.
    /// </summary>
    public sealed class RealComplexArrayPower : GenericPowerOperator<double, Complex[], Complex[]>
    {
        protected override Complex[] TypedOperation(double operand1, Complex[] operand2)
        {
            return (CVector.Power(operand1, new CVector(operand2)).Data);
        }
    }

    /// <summary>
    /// Unary negation: the only one-operand arithmetic class here, using the CVector unary -
    /// overload on the wrapped array.
    /// </summary>
    public sealed class ComplexArrayMinus : GenericMinusOperator<Complex[], Complex[]>
    {
        protected override Complex[] TypedOperation(Complex[] operand)
        {
            return (-new CVector(operand)).Data;
        }
    }

    /// <summary>
    /// Multiplies a complex array by a bool array wrapped in BVector. What each true or false entry
    /// does is defined by the CVector-BVector * overload, and the result stays complex.
    /// </summary>
    public sealed class ComplexArrayBoolArrayMultiply : GenericMultiplyOperator<Complex[], bool[], Complex[]>
    {
        protected override Complex[] TypedOperation(Complex[] operand1, bool[] operand2)
        {
            return (new CVector(operand1) * new BVector(operand2)).Data;
        }
    }

    /// <summary>
    /// Bool array on the left, relying on the BVector-CVector * overload.
    /// </summary>
    public sealed class BoolArrayComplexArrayMultiply : GenericMultiplyOperator<bool[], Complex[], Complex[]>
    {
        protected override Complex[] TypedOperation(bool[] operand1, Complex[] operand2)
        {
            return (new BVector(operand1) * new CVector(operand2)).Data;
        }
    }

    /// <summary>
    /// A Complex scalar times a bool array; the scalar has no array of its own, so the result's
    /// Data comes from the BVector product.
    /// </summary>
    public sealed class ComplexBoolArrayMultiply : GenericMultiplyOperator<Complex, bool[], Complex[]>
    {
        protected override Complex[] TypedOperation(Complex operand1, bool[] operand2)
        {
            return (operand1 * new BVector(operand2)).Data;
        }
    }

    /// <summary>
    /// Bool array first, then a Complex scalar, through the BVector * overload.
    /// </summary>
    public sealed class BoolArrayComplexMultiply : GenericMultiplyOperator<bool[], Complex, Complex[]>
    {
        protected override Complex[] TypedOperation(bool[] operand1, Complex operand2)
        {
            return (new BVector(operand1) * operand2).Data;
        }
    }

    /// <summary>
    /// Real array with a Complex scalar goes through the static CVector.Addition, and the pairs
    /// below use Subtract, Multiplication, Division and Power in the same way; all return
    /// Complex[].
    /// </summary>
    public sealed class RealArrayComplexAdd : GenericAddOperator<double[], Complex, Complex[]>
    {
        protected override Complex[] TypedOperation(double[] operand1, Complex operand2)
        {
            return (CVector.Addition(new Vector(operand1), operand2).Data);
        }
    }

    /// <summary>
    /// Complex scalar first, so the Complex-then-Vector overload of CVector.Addition is used.
    /// </summary>
    public sealed class ComplexRealArrayAdd : GenericAddOperator<Complex, double[], Complex[]>
    {
        protected override Complex[] TypedOperation(Complex operand1, double[] operand2)
        {
            return (CVector.Addition(operand1, new Vector(operand2)).Data);
        }
    }

    /// <summary>
    /// Real array minus a Complex scalar; operand1 remains the minuend.
    /// </summary>
    public sealed class RealArrayComplexSubtract : GenericSubtractOperator<double[], Complex, Complex[]>
    {
        protected override Complex[] TypedOperation(double[] operand1, Complex operand2)
        {
            return (CVector.Subtract(new Vector(operand1), operand2).Data);
        }
    }

    /// <summary>
    /// The Complex scalar is the minuend and the real array the subtrahend.
    /// </summary>
    public sealed class ComplexRealArraySubtract : GenericSubtractOperator<Complex, double[], Complex[]>
    {
        protected override Complex[] TypedOperation(Complex operand1, double[] operand2)
        {
            return (CVector.Subtract(operand1, new Vector(operand2)).Data);
        }
    }

    /// <summary>
    /// Scales a real array by a Complex factor through CVector.Multiplication, giving a complex
    /// result.
    /// </summary>
    public sealed class RealArrayComplexMultiply : GenericMultiplyOperator<double[], Complex, Complex[]>
    {
        protected override Complex[] TypedOperation(double[] operand1, Complex operand2)
        {
            return (CVector.Multiplication(new Vector(operand1), operand2).Data);
        }
    }

    /// <summary>
    /// Scalar-first form of RealArrayComplexMultiply.
    /// </summary>
    public sealed class ComplexRealArrayMultiply : GenericMultiplyOperator<Complex, double[], Complex[]>
    {
        protected override Complex[] TypedOperation(Complex operand1, double[] operand2)
        {
            return (CVector.Multiplication(operand1, new Vector(operand2)).Data);
        }
    }

    /// <summary>
    /// Real array dividend over one Complex divisor.
    /// </summary>
    public sealed class RealArrayComplexDivide : GenericDivideOperator<double[], Complex, Complex[]>
    {
        protected override Complex[] TypedOperation(double[] operand1, Complex operand2)
        {
            return (CVector.Division(new Vector(operand1), operand2).Data);
        }
    }

    /// <summary>
    /// Complex dividend over a real array divisor; the order cannot be swapped.
    /// </summary>
    public sealed class ComplexRealArrayDivide : GenericDivideOperator<Complex, double[], Complex[]>
    {
        protected override Complex[] TypedOperation(Complex operand1, double[] operand2)
        {
            return (CVector.Division(operand1, new Vector(operand2)).Data);
        }
    }

    /// <summary>
    /// Real base array raised to one Complex exponent.
    /// </summary>
    public sealed class RealArrayComplexPower : GenericPowerOperator<double[], Complex, Complex[]>
    {
        protected override Complex[] TypedOperation(double[] operand1, Complex operand2)
        {
            return (CVector.Power(new Vector(operand1), operand2).Data);
        }
    }

    /// <summary>
    /// A Complex base with a real exponent array.
    /// </summary>
    public sealed class ComplexRealArrayPower : GenericPowerOperator<Complex, double[], Complex[]>
    {
        protected override Complex[] TypedOperation(Complex operand1, double[] operand2)
        {
            return (CVector.Power(operand1, new Vector(operand2)).Data);
        }
    }

    /// <summary>
    /// Counts matrix elements: a 3-by-4 input, with RowCount 3 and ColumnCount 4, gives 3 * 4 = 12,
    /// returned as 12.0.
    /// </summary>
    public sealed class ComplexMatrixNumber : GenericNumberOperator<Complex[,], double>
    {
        protected override double TypedOperation(Complex[,] operand)
        {
            CMatrix matrix = new CMatrix(operand);
            // The product is formed in the type of the two counts and only then widened to the
            // double return type.
            return matrix.RowCount * matrix.ColumnCount;
        }
    }

    /// <summary>
    /// Matrix addition through the CMatrix + overload; no shape check is made here.
    /// </summary>
    public sealed class ComplexMatrixAdd : GenericAddOperator<Complex[,], Complex[,], Complex[,]>
    {
        protected override Complex[,] TypedOperation(Complex[,] operand1, Complex[,] operand2)
        {
            return (new CMatrix(operand1) + new CMatrix(operand2)).Data;
        }
    }

    /// <summary>
    /// A real matrix is wrapped as RMatrix so that the CMatrix-RMatrix + overload applies, and the
    /// result stays complex.
    /// </summary>
    public sealed class ComplexMatrixRealMatrixAdd : GenericAddOperator<Complex[,], double[,], Complex[,]>
    {
        protected override Complex[,] TypedOperation(Complex[,] operand1, double[,] operand2)
        {
            return (new CMatrix(operand1) + new RMatrix(operand2)).Data;
        }
    }

    /// <summary>
    /// Real matrix on the left, using the RMatrix-CMatrix + overload.
    /// </summary>
    public sealed class RealMatrixComplexMatrixAdd : GenericAddOperator<double[,], Complex[,], Complex[,]>
    {
        protected override Complex[,] TypedOperation(double[,] operand1, Complex[,] operand2)
        {
            return (new RMatrix(operand1) + new CMatrix(operand2)).Data;
        }
    }

    /// <summary>
    /// Adds one Complex value to a wrapped matrix.
    /// </summary>
    public sealed class ComplexMatrixComplexAdd : GenericAddOperator<Complex[,], Complex, Complex[,]>
    {
        protected override Complex[,] TypedOperation(Complex[,] operand1, Complex operand2)
        {
            return (new CMatrix(operand1) + operand2).Data;
        }
    }

    /// <summary>
    /// Scalar-first form of ComplexMatrixComplexAdd.
    /// </summary>
    public sealed class ComplexComplexMatrixAdd : GenericAddOperator<Complex, Complex[,], Complex[,]>
    {
        protected override Complex[,] TypedOperation(Complex operand1, Complex[,] operand2)
        {
            return (operand1 + new CMatrix(operand2)).Data;
        }
    }

    /// <summary>
    /// Adds a double to a complex matrix through the CMatrix + overload.
    /// </summary>
    public sealed class ComplexMatrixRealAdd : GenericAddOperator<Complex[,], double, Complex[,]>
    {
        protected override Complex[,] TypedOperation(Complex[,] operand1, double operand2)
        {
            return (new CMatrix(operand1) + operand2).Data;
        }
    }

    /// <summary>
    /// Double on the left of the matrix + overload.
    /// </summary>
    public sealed class RealComplexMatrixAdd : GenericAddOperator<double, Complex[,], Complex[,]>
    {
        protected override Complex[,] TypedOperation(double operand1, Complex[,] operand2)
        {
            return (operand1 + new CMatrix(operand2)).Data;
        }
    }

    /// <summary>
    /// Mixes a matrix with a complex array and returns a two-dimensional result. How the vector
    /// lines up with the matrix is decided by the CMatrix-CVector + overload.
    /// </summary>
    public sealed class ComplexMatrixComplexArrayAdd : GenericAddOperator<Complex[,], Complex[], Complex[,]>
    {
        protected override Complex[,] TypedOperation(Complex[,] operand1, Complex[] operand2)
        {
            return (new CMatrix(operand1) + new CVector(operand2)).Data;
        }
    }

    /// <summary>
    /// Vector-first form, relying on a CVector-CMatrix + overload that still yields Complex[,].
    /// </summary>
    public sealed class ComplexArrayComplexMatrixAdd : GenericAddOperator<Complex[], Complex[,], Complex[,]>
    {
        protected override Complex[,] TypedOperation(Complex[] operand1, Complex[,] operand2)
        {
            return (new CVector(operand1) + new CMatrix(operand2)).Data;
        }
    }

    /// <summary>
    /// Complex matrix plus a real array wrapped as Vector, with a two-dimensional result.
    /// </summary>
    public sealed class ComplexMatrixRealArrayAdd : GenericAddOperator<Complex[,], double[], Complex[,]>
    {
        protected override Complex[,] TypedOperation(Complex[,] operand1, double[] operand2)
        {
            return (new CMatrix(operand1) + new Vector(operand2)).Data;
        }
    }

    /// <summary>
    /// Real array first, then the complex matrix.
    /// </summary>
    public sealed class RealArrayComplexMatrixAdd : GenericAddOperator<double[], Complex[,], Complex[,]>
    {
        protected override Complex[,] TypedOperation(double[] operand1, Complex[,] operand2)
        {
            return (new Vector(operand1) + new CMatrix(operand2)).Data;
        }
    }

    /// <summary>
    /// Matrix subtraction with operand1 always the minuend.
    /// </summary>
    public sealed class ComplexMatrixSubtract : GenericSubtractOperator<Complex[,], Complex[,], Complex[,]>
    {
        protected override Complex[,] TypedOperation(Complex[,] operand1, Complex[,] operand2)
        {
            return (new CMatrix(operand1) - new CMatrix(operand2)).Data;
        }
    }

    /// <summary>
    /// Complex matrix minus a real matrix wrapped as RMatrix.
    /// </summary>
    public sealed class ComplexMatrixRealMatrixSubtract : GenericSubtractOperator<Complex[,], double[,], Complex[,]>
    {
        protected override Complex[,] TypedOperation(Complex[,] operand1, double[,] operand2)
        {
            return (new CMatrix(operand1) - new RMatrix(operand2)).Data;
        }
    }

    /// <summary>
    /// The real matrix is the minuend here, so exchanging operands would change the result.
    /// </summary>
    public sealed class RealMatrixComplexMatrixSubtract : GenericSubtractOperator<double[,], Complex[,], Complex[,]>
    {
        protected override Complex[,] TypedOperation(double[,] operand1, Complex[,] operand2)
        {
            return (new RMatrix(operand1) - new CMatrix(operand2)).Data;
        }
    }

    /// <summary>
    /// Subtracts one Complex value from a wrapped matrix.
    /// </summary>
    public sealed class ComplexMatrixComplexSubtract : GenericSubtractOperator<Complex[,], Complex, Complex[,]>
    {
        protected override Complex[,] TypedOperation(Complex[,] operand1, Complex operand2)
        {
            return (new CMatrix(operand1) - operand2).Data;
        }
    }

    /// <summary>
    /// The Complex scalar is the minuend and the matrix the subtrahend.
    /// </summary>
    public sealed class ComplexComplexMatrixSubtract : GenericSubtractOperator<Complex, Complex[,], Complex[,]>
    {
        protected override Complex[,] TypedOperation(Complex operand1, Complex[,] operand2)
        {
            return (operand1 - new CMatrix(operand2)).Data;
        }
    }

    /// <summary>
    /// Subtracts a double from a complex matrix through the CMatrix - overload.
    /// </summary>
    public sealed class ComplexMatrixRealSubtract : GenericSubtractOperator<Complex[,], double, Complex[,]>
    {
        protected override Complex[,] TypedOperation(Complex[,] operand1, double operand2)
        {
            return (new CMatrix(operand1) - operand2).Data;
        }
    }
}
