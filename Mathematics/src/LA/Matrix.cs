namespace Mathematics.LA
{
    using System;

    /// <summary>
    /// Base Math types exception: matrix error.
    /// </summary>
    public class EMatrix : System.Exception
    {
        /// <summary>
        /// Common base, so callers can catch every matrix error with one type.
        /// </summary>
        public EMatrix(string message) : base(message) { }
        public EMatrix(string message, System.Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// Base Math types exception: Not valid MATRIX Dimensions in operation.
    /// </summary>
    public class EMatrixDimensions : EMatrix
    {
        public EMatrixDimensions(int m, int n) :
            base("Matrix has not valid dimensions. " + m.ToString() + "x" + n.ToString()) { }

        /// <summary>
        /// The message names both operand sizes, e.g. "2x3 and 4x2".
        /// </summary>
        public EMatrixDimensions(int m1, int n1, int m2, int n2) :
            base("Matrices have not compatible dimensions. " + m1.ToString() + "x" + n1.ToString() +
                " and " + m2.ToString() + "x" + n2.ToString()) { }
    }

    /// <summary>
    /// Base Math types exception: Not valid MATRIX ROW index referincing.
    /// </summary>
    public class ERowIndex : EMatrix
    {
        public ERowIndex(int index) : base("Matrix ROW index error. " + index.ToString()) { }
    }

    /// <summary>
    /// Base Math types exception: Not valid MATRIX COLUMN index referincing.
    /// </summary>
    public class EColumnIndex : EMatrix
    {
        public EColumnIndex(int index) : base("Matrix COLUMN index error. " + index.ToString()) { }
    }

    /// <summary>
    /// Dense matrix of double values.
    /// </summary>
    public struct Matrix
    {
        /// <summary>
        /// Every caller of NaN gets this same instance and its Data array, so writing into it
        /// changes it for all of them.
        /// </summary>
        private static Matrix FNaN;
        private static double FPrecision;
        private static readonly Random FRandom = new Random();

        static Matrix()
        {
            FNaN = new Matrix(1, Double.NaN);
            // Default absolute tolerance used by ==.
            FPrecision = 1E-14;
        }

        /// <summary>
        /// One array per row. A default Matrix has null Data and counts as 0x0. Copying the struct
        /// copies only the reference, so the copies share rows; Matrix(Matrix) makes an independent
        /// copy.
        /// </summary>
        public double[][] Data;

        /// <summary>
        /// Numeric precision.
        /// </summary>
        public static double Precision
        {
            get { return FPrecision; }
            // Zero, negative and NaN values are ignored, so the tolerance stays positive.
            set { if (value > 0) FPrecision = value; }
        }

        /// <summary>
        /// Returns the Not-a-Number matrix.
        /// </summary>
        public static Matrix NaN { get { return FNaN; } }

        /// <summary>
        /// Is this matrix Not-a-Number.
        /// </summary>
        public static bool IsNaN(Matrix x)
        {
            // Only a 1x1 matrix holding NaN counts; a larger matrix containing NaN does not. The
            // size checks run first, so null Data is never read.
            return (x.RowCount == 1) && (x.ColumnCount == 1) && Double.IsNaN(x.Data[0][0]);
        }


        /// <summary>
        /// Initializes an empty matrix.
        /// </summary>
        /// <param name="m">Number of Rows</param>
        /// <param name="n">Number of Columns</param>
        public Matrix(int m, int n)
        {
            Data = new double[m][]; // Containeres for every row
            for (int i = 0; i < m; i++)
                Data[i] = new double[n]; // Rows themself
        }

        /// <summary>
        /// Initializes a constant matrix.
        /// </summary>
        /// <param name="m">Number of Rows</param>
        /// <param name="n">Number of Columns</param>
        /// <param name="value">Numerical Value</param>
        public Matrix(int m, int n, double value)
        {
            Data = new double[m][];
            for (int i = 0; i < m; i++)
            {
                Data[i] = new double[n];
                for (int j = 0; j < n; j++)
                    Data[i][j] = value;
            }
        }

        /// <summary>
        /// Initializes a unitary matrix.
        /// </summary>
        /// <param name="n">Order</param>
        /// <param name="value">Numerical Value</param>
        public Matrix(int n, double value)
        {
            // Diagonal set to value, zeros elsewhere. A value of 1 gives the identity.
            Data = new double[n][];
            for (int i = 0; i < n; i++)
            {
                Data[i] = new double[n];
                Data[i][i] = value;
            }
        }

        /// <summary>
        /// Initializes with a container containes data.
        /// </summary>
        /// <param name="a">Containeres for every row</param>
        public Matrix(double[][] a)
        {
            // Keeps the caller's array without copying, so changes to either side show in the
            // other.
            Data = a;
        }

        /// <summary>
        /// Initializes with a simple data.
        /// </summary>
        /// <param name="a">Containeres for every value</param>
        public Matrix(double[,] a)
        {
            Data = null;
            // Null or a zero dimension leaves Data null, giving a 0x0 matrix.
            if (a == null)
                return;
            int m = a.GetLength(0);
            int n = a.GetLength(1);
            if ((m == 0) || (n == 0))
                return;
            Data = new double[m][];
            for (int i = 0; i < m; i++)
            {
                Data[i] = new double[n];
                for (int j = 0; j < n; j++)
                    Data[i][j] = a[i, j];
            }
        }

        /// <summary>
        /// Initializes with a copy to some other matrix.
        /// </summary>
        /// <param name="Source">Source Matrix</param>
        public Matrix(Matrix Source)
        {
            // Deep copy. The width is taken from the last row, so a shorter source row makes
            // Array.Copy throw.
            int m = Source.RowCount;
            int n = Source.ColumnCount;
            Data = new double[m][];
            for (int i = 0; i < m; i++)
            {
                Data[i] = new double[n];
                Array.Copy(Source.Data[i], Data[i], n);
            }
        }

        /// <summary>
        /// Initializes with a random value.
        /// </summary>
        /// <param name="random">Random Initializing Flag</param>
        /// <param name="m">Number of Rows</param>
        /// <param name="n">Number of Columns</param>
        public Matrix(bool random, int m, int n)
        {
            Data = new double[m][];
            // Entries come from NextDouble, in [0, 1).
            lock (FRandom)
                for (int i = 0; i < m; i++)
                {
                    Data[i] = new double[n];
                    for (int j = 0; j < n; j++)
                        Data[i][j] = FRandom.NextDouble();
                }
        }

        /// <summary>
        /// Return Rows number of this matrix
        /// </summary>
        public int RowCount { get { return (Data == null) ? 0 : Data.Length; } }

        /// <summary>
        /// Return Columns number of this matrix
        /// </summary>
        public int ColumnCount
        {
            get
            {
                int m = RowCount;
                if (m == 0)
                    return 0;
                // The width comes from the last row; the type assumes all rows have equal length.
                return Data[m - 1].Length;
            }
        }

        /// <summary>
        /// Retrieves some ROW of this matrix
        /// </summary>
        /// <param name="index">ROW index</param>
        public Vector GetRow(int index)
        {
            if ((index < 0) || (index >= RowCount))
                throw new ERowIndex(index);
            return new Vector(new Vector(Data[index]));
        }

        /// <summary>
        /// Set some ROW to this matrix
        /// </summary>
        /// <param name="index">ROW index</param>
        /// <param name="Value">ROW vector</param>
        public void SetRow(int index, Vector Value)
        {
            if ((index < 0) || (index >= RowCount))
                throw new ERowIndex(index);
            if (Value.Length != ColumnCount)
                throw new EVectorDimensions(Value.Length, ColumnCount);
            // A fresh row array is stored, so the row does not share Value's storage afterwards.
            Data[index] = new double[Value.Length];
            Array.Copy(Value.Data, Data[index], Value.Length);
        }

        /// <summary>
        /// Retrieves some COLUMN of this matrix
        /// </summary>
        /// <param name="index">COLUMN index</param>
        public Vector GetColumn(int index)
        {
            if ((index < 0) || (index >= ColumnCount))
                throw new EColumnIndex(index);
            int m = RowCount;
            double[] v = new double[m];
            for (int k = 0; k < m; k++)
                v[k] = Data[k][index];
            return new Vector(v);
        }

        /// <summary>
        /// Set some COLUMN to this matrix
        /// </summary>
        /// <param name="index">COLUMN index</param>
        /// <param name="Value">COLUMN vector</param>
        public void SetColumn(int index, Vector Value)
        {
            if ((index < 0) || (index >= ColumnCount))
                throw new EColumnIndex(index);
            if (Value.Length != RowCount)
                throw new EVectorDimensions(Value.Length, RowCount);
            // Written in place into the existing rows, unlike SetRow, which replaces the row
            // array.
            int m = RowCount;
            for (int i = 0; i < m; i++)
                Data[i][index] = Value.Data[i];
        }


        /// <summary>
        /// Гет сокращение данного MATRIX за счет удаления row-строки и column-столбца
        /// </summary>
        public Matrix GetMinor(int row, int column)
        {
            // One row and one column smaller. Rows after row read from the next source row, and
            // columns at or after column read from the next source column. Example: GetMinor(1, 1)
            // of a 3x3 keeps rows 0 and 2 and columns 0 and 2. A 1x1 matrix gives an empty minor.
            int m1 = RowCount - 1;
            if ((row < 0) || (row > m1))
                throw new ERowIndex(row);
            int n1 = ColumnCount - 1;
            if ((column < 0) || (column > n1))
                throw new EColumnIndex(column);
            double[][] Result = new double[m1][];
            int i;
            int j;
            for (i = 0; i < row; i++)
            {
                Result[i] = new double[n1];
                for (j = 0; j < column; j++)
                    Result[i][j] = Data[i][j];
                for (j = column; j < n1; j++)
                    Result[i][j] = Data[i][j + 1];
            }
            for (i = row; i < m1; i++)
            {
                Result[i] = new double[n1];
                int m = i + 1;
                for (j = 0; j < column; j++)
                    Result[i][j] = Data[m][j];
                for (j = column; j < n1; j++)
                    Result[i][j] = Data[m][j + 1];
            }
            return new Matrix(Result);
        }

        /// <summary>
        /// Returns a transposition of this matrix.
        /// </summary>
        public Matrix Transposed()
        {
            // Any shape: m x n gives n x m, and an empty matrix gives an empty one.
            int m = RowCount - 1;
            int n = ColumnCount - 1;
            double[][] Result = new double[n + 1][];
            for (int j = 0; j <= n; j++)
            {
                Result[j] = new double[m + 1];
                for (int i = 0; i <= m; i++)
                    Result[j][i] = Data[i][j];
            }
            return new Matrix(Result);
        }

        /// <summary>
        /// Performs a self transposing. This matrix must be square.
        /// </summary>
        public void Transpose()
        {
            // In place, so only square shapes are allowed. Each pair above the diagonal is swapped
            // once.
            int m = RowCount - 1;
            int n = ColumnCount - 1;
            if (m != n)
                throw new EMatrixDimensions(m + 1, n + 1);
            double op;
            for (int j = 0; j <= m; j++)
            {
                for (int i = j + 1; i <= m; i++)
                {
                    op = Data[j][i];
                    Data[j][i] = Data[i][j];
                    Data[i][j] = op;
                }
            }
        }

        /// <summary>
        /// Returns an invertion matrix.
        /// </summary>
        public Matrix Inversed()
        {
            // An empty matrix gives NaN. A pivot failure raises EZeroElement from LES.
            if (RowCount != ColumnCount)
                throw new EMatrixDimensions(RowCount, ColumnCount);
            double[][] Result;
            if (LES.InverseMatrix(Data, out Result))
                return new Matrix(Result);
            return Matrix.NaN;
        }

        /// <summary>
        /// Returns a square matrix determinant
        /// </summary>
        public double Determinant()
        {
            // An empty matrix gives NaN.
            if (RowCount != ColumnCount)
                throw new EMatrixDimensions(RowCount, ColumnCount);
            double Result;
            if (!LES.Determinant(Data, out Result))
                Result = Double.NaN;
            return Result;
        }


        /// <summary>
        /// Performs a simple matrix scale
        /// </summary>
        public void Scale(double f)
        {
            // Scales in place, while the * operators return a new matrix.
            int m = RowCount - 1;
            int n = ColumnCount - 1;
            for (int i = 0; i <= m; i++)
                for (int j = 0; j <= n; j++)
                    Data[i][j] = f * Data[i][j];
        }


        /// <summary>
        /// Получить МИНИМАЛЬНОЕ значение среди элементов данного MATRIX
        /// </summary>
        public double Min()
        {
            // NaN entries are skipped. An empty matrix, or one holding only NaN, gives NaN.
            // Example: {NaN, 3, 1} gives 1. The first loop seeds v with the first non-NaN entry,
            // so comparisons never start from NaN.
            int m = RowCount;
            if (m == 0)
                return Double.NaN;
            int n = ColumnCount;
            if (n == 0)
                return Double.NaN;
            double v = Double.NaN;
            int i = 0; double x;
            for (; i < m; i++)
            {
                for (int j = 0; j < n; j++)
                {
                    x = Data[i][j];
                    if (!Double.IsNaN(x))
                    {
                        v = x; break;
                    }
                }
                if (!Double.IsNaN(v)) break;
            }
            if (!Double.IsNaN(v))
                for (; i < m; i++)
                {
                    for (int j = 0; j < n; j++)
                    {
                        x = Data[i][j];
                        if (!Double.IsNaN(x))
                            if (x < v)
                                v = x;
                    }
                }
            return v;
        }


        /// <summary>
        /// Гет МАКСИМАЛЬНОЕ значение среди элементов данного MATRIX
        /// </summary>
        public double Max()
        {
            // Same as Min with the comparison reversed: {NaN, 3, 1} gives 3.
            int m = RowCount;
            if (m == 0)
                return Double.NaN;
            int n = ColumnCount;
            if (n == 0)
                return Double.NaN;
            Double v = Double.NaN;
            int i = 0; double x;
            for (; i < m; i++)
            {
                for (int j = 0; j < n; j++)
                {
                    x = Data[i][j];
                    if (!Double.IsNaN(x))
                    {
                        v = x; break;
                    }
                }
                if (!Double.IsNaN(v)) break;
            }
            if (!Double.IsNaN(v))
                for (; i < m; i++)
                {
                    for (int j = 0; j < n; j++)
                    {
                        x = Data[i][j];
                        if (!Double.IsNaN(x))
                            if (x > v)
                                v = x;
                    }
                }
            return v;
        }


        /// <summary>
        /// Получить приватную матрицу относительно текущего Matrix
        /// </summary>
        public Matrix LS()
        {
            // Returns the n x n product of the transpose with this matrix, where entry (j, i) is
            // the dot product of columns j and i. Example: {{1},{2}} gives {{5}}. An empty matrix
            // gives 0x0.
            int m1 = RowCount - 1;
            if (m1 < 0)
                return new Matrix(0, 1.0);

            int n1 = ColumnCount - 1;
            if (n1 < 0)
                return new Matrix(0, 1.0);
            double[][] SLS = new double[n1 + 1][];
            double sum;
            for (int j = 0; j <= n1; j++)
            {
                // Row j is allocated before its inner loop, and the mirrored write SLS[i][j] only
                // reaches rows i <= j, which already exist.
                SLS[j] = new double[n1 + 1];
                for (int i = 0; i <= j; i++)
                {
                    sum = 0;
                    for (int k = 0; k <= m1; k++)
                        sum += Data[k][j] * Data[k][i];
                    SLS[j][i] = sum;
                    SLS[i][j] = sum;
                }
            }
            return new Matrix(SLS);
        }

        /// <summary>
        /// Adjoint / reciprocal Matrix AdjM = RM' (apostroph means transposition)
        /// </summary>
        public Matrix Adjoint()
        {
            // The cofactor of (i, j) is stored at (j, i). Example: {{a,b},{c,d}} gives
            // {{d,-b},{-c,a}}. Each entry needs the determinant of a full minor. A 1x1 matrix has
            // an empty minor, whose determinant is NaN.
            int len = RowCount;
            if (len != ColumnCount)
                throw new EMatrixDimensions(RowCount, ColumnCount);

            Matrix result = new Matrix(len, len);
            for (int i = 0; i < len; i++)
                for (int j = 0; j < len; j++)
                {
                    Matrix minor = this.GetMinor(i, j);
                    double Res = minor.Determinant();
                    if ((i + j) % 2 == 1)
                        Res = -Res;
                    result.Data[j][i] = Res;
                }
            return result;
        }


        /// <summary>
        /// Имплементированная операция сложения для двух объектов
        /// </summary>
        public static Matrix operator +(Matrix v1, Matrix v2)
        {
            // Shapes must match. The result is new, and neither operand changes.
            int m1 = v1.RowCount - 1, m2 = v2.RowCount - 1,
                n1 = v1.ColumnCount - 1, n2 = v2.ColumnCount - 1;
            if ((m1 != m2) || (n1 != n2))
                throw new EMatrixDimensions(m1 + 1, n1 + 1, m2 + 1, n2 + 1);

            Matrix s;
            s.Data = new double[m1 + 1][];
            for (int i = 0; i <= m1; i++)
            {
                s.Data[i] = new double[n1 + 1];
                for (int j = 0; j <= n1; j++)
                    s.Data[i][j] = v1.Data[i][j] + v2.Data[i][j];
            }
            return s;
        }


        /// <summary>
        /// Имплементированная операция вычитания для двух объектов
        /// </summary>
        public static Matrix operator -(Matrix v1, Matrix v2)
        {
            int m1 = v1.RowCount - 1, m2 = v2.RowCount - 1,
                n1 = v1.ColumnCount - 1, n2 = v2.ColumnCount - 1;
            if ((m1 != m2) || (n1 != n2))
                throw new EMatrixDimensions(m1 + 1, n1 + 1, m2 + 1, n2 + 1);

            Matrix s;
            s.Data = new double[m1 + 1][];
            for (int i = 0; i <= m1; i++)
            {
                s.Data[i] = new double[n1 + 1];
                for (int j = 0; j <= n1; j++)
                    s.Data[i][j] = v1.Data[i][j] - v2.Data[i][j];
            }
            return s;
        }


        /// <summary>
        /// Имплементированная операция смены знака вектора.
        /// </summary>
        public static Matrix operator -(Matrix v)
        {
            // Returns a new matrix; v is unchanged.
            int m = v.RowCount - 1;
            int n = v.ColumnCount - 1;
            Matrix newV;
            newV.Data = new double[m + 1][];
            for (int i = 0; i <= m; i++)
            {
                newV.Data[i] = new double[n + 1];
                for (int j = 0; j <= n; j++)
                    newV.Data[i][j] = -v.Data[i][j];
            }
            return newV;
        }

        /// <summary>
        /// Имплементированная операция умножения вектора на число
        /// </summary>
        public static Matrix operator *(Matrix v, double x)
        {
            int m = v.RowCount - 1;
            int n = v.ColumnCount - 1;
            Matrix r;
            r.Data = new double[m + 1][];
            for (int i = 0; i <= m; i++)
            {
                r.Data[i] = new double[n + 1];
                for (int j = 0; j <= n; j++)
                    r.Data[i][j] = v.Data[i][j] * x;
            }
            return r;
        }


        /// <summary>
        /// Имплементированная операция умножения числа на вектор
        /// </summary>
        public static Matrix operator *(double x, Matrix v)
        {
            int m = v.RowCount - 1;
            int n = v.ColumnCount - 1;
            Matrix r;
            r.Data = new double[m + 1][];
            for (int i = 0; i <= m; i++)
            {
                r.Data[i] = new double[n + 1];
                for (int j = 0; j <= n; j++)
                    r.Data[i][j] = v.Data[i][j] * x;
            }
            return r;
        }


        /// <summary>
        /// Имплементированная операция деления матрицы на число
        /// </summary>
        public static Matrix operator /(Matrix v, double x)
        {
            // Multiplies by the reciprocal, so a zero divisor gives infinities or NaN.
            return v * (1.0 / x);
        }

        /// <summary>
        /// Имплементированная операция умножения трехмерного вектора слева(x) на матрицу
        /// вектор размерности СТРоки_matrix
        /// </summary>
        public static Vector operator *(Vector x, Matrix v)
        {
            // Row vector times matrix: x needs RowCount entries, and the result has ColumnCount
            // entries.
            int m = v.RowCount - 1;
            int n = v.ColumnCount - 1;
            if (m != x.Length - 1)
                throw new EMatrixDimensions(1, x.Length, m + 1, n + 1);
            Vector r;
            r.Data = new double[n + 1];
            double t;
            for (int j = 0; j <= n; j++)
            {
                t = 0;
                for (int i = 0; i <= m; i++)
                    t += x.Data[i] * v.Data[i][j];
                r.Data[j] = t;
            }
            return r;
        }


        /// <summary>
        /// Имплементированная операция умножения трехмерного вектора справа(x) на матрицу
        /// вектор размерности СТОЛБЦа_matrix
        /// </summary>
        public static Vector operator *(Matrix v, Vector x)
        {
            // Matrix times column vector: x needs ColumnCount entries, and the result has RowCount
            // entries.
            int m = v.RowCount - 1;
            int n = v.ColumnCount - 1;
            if (n != x.Length - 1)
                throw new EMatrixDimensions(m + 1, n + 1, x.Length, 1);
            Vector r;
            r.Data = new double[m + 1];
            double t;
            for (int i = 0; i <= m; i++)
            {
                t = 0;
                for (int j = 0; j <= n; j++)
                    t += v.Data[i][j] * x.Data[j];
                r.Data[i] = t;
            }
            return r;
        }

        /// <summary>
        /// Имплементированная операция умножения матриц
        /// </summary>
        public static Matrix operator *(Matrix v1, Matrix v2)
        {
            // Columns of v1 must equal rows of v2: 2x3 times 3x4 gives 2x4.
            int m1 = v1.RowCount - 1, m2 = v2.RowCount - 1,
                n1 = v1.ColumnCount - 1, n2 = v2.ColumnCount - 1;
            if (n1 != m2)
                throw new EMatrixDimensions(m1 + 1, n1 + 1, m2 + 1, n2 + 1);

            Matrix matr;
            matr.Data = new double[m1 + 1][];
            for (int i = 0; i <= m1; i++)
            {
                matr.Data[i] = new double[n2 + 1];
                for (int j = 0; j <= n2; j++)
                {
                    double value = 0;
                    for (int k = 0; k <= n1; k++)
                        value += v1.Data[i][k] * v2.Data[k][j];
                    matr.Data[i][j] = value;
                }
            }
            return matr;
        }


        /// <summary>
        /// Имплементированная операция сравнения для двух объектов на равенство.
        /// <param name="v1">операнд №1</param>
        /// <param name="v2">операнд №2</param>
        /// </summary>
        public static bool operator ==(Matrix v1, Matrix v2)
        {
            // Shapes must match exactly, and entries are compared within Precision. This is not
            // transitive: with 1E-14, 0 equals 0.8E-14 and 0.8E-14 equals 1.6E-14, yet 0 differs
            // from 1.6E-14.
            int m = v1.RowCount;
            int n = v1.ColumnCount;
            if ((m != v2.RowCount) || (n != v2.ColumnCount))
                return false;
            for (int i = 0; i < m; i++)
                for (int j = 0; j < n; j++)
                    if (Math.Abs(v1.Data[i][j] - v2.Data[i][j]) > FPrecision)
                        return false;
            return true;
        }
        /// <summary>
        /// Имплементированная операция сравнения для двух объектов на неравенство.
        /// </summary>
        public static bool operator !=(Matrix v1, Matrix v2) { return !(v1 == v2); }

        /// <summary>
        /// Переопределяет метод Equals для данного объекта.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Null or any other type is unequal; otherwise the comparison is the same tolerance
            // test as ==.
            if ((obj == null) || !(obj is Matrix))
                return false;
            Matrix matr = (Matrix)obj;
            return this == matr;
        }

        /// <summary>
        /// Перекрытие GetHashCode
        /// </summary>
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Прибавить MATRIX к данномуMATRIX, само изменение в данном MATRIX
        /// </summary>
        public void AddValue(Matrix v)
        {
            // Adds in place; shapes must match.
            int m1 = RowCount - 1, m2 = v.RowCount - 1,
                n1 = ColumnCount - 1, n2 = v.ColumnCount - 1;
            if ((m1 != m2) || (n1 != n2))
                throw new EMatrixDimensions(m1 + 1, n1 + 1, m2 + 1, n2 + 1);

            for (int i = 0; i <= m1; i++)
                for (int j = 0; j <= n1; j++)
                    Data[i][j] = Data[i][j] + v.Data[i][j];
        }

        /// <summary>
        /// добавляет MATRIX к данному MATRIX с весом c - weight
        /// </summary>
        public void AddValue(Matrix v, double weight)
        {
            // Adds weight times v in place. A weight of 1 matches AddValue(v).
            int m1 = RowCount - 1, m2 = v.RowCount - 1,
                n1 = ColumnCount - 1, n2 = v.ColumnCount - 1;
            if ((m1 != m2) || (n1 != n2))
                throw new EMatrixDimensions(m1 + 1, n1 + 1, m2 + 1, n2 + 1);

            for (int i = 0; i <= m1; i++)
                for (int j = 0; j <= n1; j++)
                    Data[i][j] = Data[i][j] + weight * v.Data[i][j];
        }


        /// <summary>
        /// Имплементированная операция поэлементного умножения матриц
        /// </summary>
        public static Matrix Multiplication(Matrix v1, Matrix v2)
        {
            // Element-by-element product, not the matrix product; shapes must match.
            int m1 = v1.RowCount - 1, m2 = v2.RowCount - 1,
                n1 = v1.ColumnCount - 1, n2 = v2.ColumnCount - 1;
            if ((m1 != m2) || (n1 != n2))
                throw new EMatrixDimensions(m1 + 1, n1 + 1, m2 + 1, n2 + 1);

            Matrix resultM;
            resultM.Data = new double[m1 + 1][];
            for (int i = 0; i <= m1; i++)
            {
                resultM.Data[i] = new double[n1 + 1];
                for (int j = 0; j <= n1; j++)
                    resultM.Data[i][j] = v1.Data[i][j] * v2.Data[i][j];
            }
            return resultM;
        }
    }
}
