using System;

namespace Mathematics.LA
{
    /// <summary>
    /// Real matrix type that implements the orthodox dense representation.
    /// </summary>
    public struct RMatrix
    {
        /// <summary>
        /// Shared 1x1 matrix whose only component is NaN, built once in the static constructor.
        /// RMatrix is a struct around an array reference, so every copy handed out by NaN points at
        /// this one array.
        /// </summary>
        static RMatrix FNaN; // basic NaN value

        /// <summary>
        /// Defines the maximum difference between two matrices to recognize them as equal.
        /// </summary>
        static double FPrecision;

        static readonly Random FRandom = new Random();

        /// <summary>
        /// Retreives or sets the matrix component data.
        /// </summary>
        public double[,] Data;

        /// <summary>
        /// Gets or sets the maximum difference between two matrix components to recognize them as equal.
        /// </summary>
        public static double Precision
        {
            get { return FPrecision; }
            set
            {
                // Zero, negative and NaN values are ignored without error, and the previous
                // tolerance stays.
                if (value > 0) FPrecision = value;
            }
        }

        /// <summary>
        /// Predefined "NaN" value.
        /// </summary>
        public static RMatrix NaN
        {
            // The returned struct copy shares the static array, so writing into its Data changes
            // the value that every later caller of NaN and IsNaN sees.
            get { return FNaN; }
        }

        static RMatrix()
        {
            // The diagonal constructor with n = 1 gives a 1x1 matrix holding NaN.
            FNaN = new RMatrix(1, Double.NaN);
            // The default absolute tolerance is used by the equality operators.
            FPrecision = 1.0e-14;
        }

        /// <summary>
        /// Determines whether a specified numeric value is NaN.
        /// </summary>
        /// <param name="x">A numeric value.</param>
        /// <returns>true if x evaluates to NaN; otherwise, false.</returns>
        public static bool IsNaN(RMatrix x)
        {
            // The dimension checks run first, so a matrix with null Data reports 0 rows and never
            // reaches Data[0, 0]. A larger matrix full of NaN is not NaN.
            return (x.RowCount == 1) && (x.ColumnCount == 1) && Double.IsNaN(x.Data[0, 0]);
        }

        /// <summary>
        /// Initializes a new matrix instance with all uninitialized components.
        /// </summary>
        /// <param name="m">The number of rows in the new matrix.</param>
        /// <param name="n">The number of columns in the new matrix.</param>
        public RMatrix(int m, int n)
        {
            Data = new double[m, n];
        }

        /// <summary>
        /// Initializes a new matrix instance with all components equal to a specified value.
        /// </summary>
        /// <param name="m">The number of rows in the new matrix.</param>
        /// <param name="n">The number of columns in the new matrix.</param>
        /// <param name="value">The value of the matrix components.</param>
        public RMatrix(int m, int n, double value)
        {
            Data = new double[m, n];
            for (int i = 0; i < m; ++i)
                for (int j = 0; j < n; ++j)
                    Data[i, j] = value;
        }

        /// <summary>
        /// Initializes a new diagonal square matrix.
        /// </summary>
        /// <param name="n">The number of rows in the new matrix.</param>
        /// <param name="value">The value of the matrix diagonal components.</param>
        public RMatrix(int n, double value)
        {
            Data = new double[n, n];
            for (int i = 0; i < n; ++i) Data[i, i] = value;
        }

        /// <summary>
        /// Initializes a new anti-diagonal square matrix.
        /// </summary>
        /// <param name="antidiag">Anti-diagonal sign.</param>
        /// <param name="n">The number of rows in the new matrix.</param>
        /// <param name="value">The value of the matrix diagonal components.</param>
        public RMatrix(bool antidiag, int n, double value)
        {
            Data = new double[n, n];
            // Places value where AntiDiag reads it. The flag only tells this overload apart from
            // the diagonal constructor; its value is never inspected.
            for (int i = 0; i < n; ++i) Data[n - i - 1, i] = value;
        }

        /// <summary>
        /// Creates matrix, using data from a specified raw matrix.
        /// </summary>
        /// <param name="a">The raw matrix.</param>
        public RMatrix(double[,] a)
        {
            // The array is stored by reference, not copied. Later writes through either the
            // caller's array or this matrix show up in both.
            Data = a;
        }

        /// <summary>
        /// Creates matrix, using data from a matrix defined as an array of arrays.
        /// </summary>
        /// <param name="a">The array of arrays.</param>
        public RMatrix(double[][] a)
        {
            Data = null;
            if (a == null) return;
            int m = a.Length;
            if (m == 0) return;
            // The column count is taken from the last row. Every earlier row must have at least n
            // entries or indexing throws, and extra entries in longer rows are dropped. A null or
            // empty input leaves Data null, which is reported as 0x0.
            int n = a[m - 1].Length;
            if (n == 0) return;
            Data = new double[m, n];
            for (int i = 0; i < m; ++i)
                for (int j = 0; j < n; ++j)
                    Data[i, j] = a[i][j];
        }

        /// <summary>
        /// Initializes a new matrix instance equal to a specified <c>RMatrix</c>.
        /// </summary>
        /// <param name="Source"><c>RMatrix</c> to be copied.</param>
        public RMatrix(RMatrix Source)
        {
            int m  = Source.RowCount;
            int n  = Source.ColumnCount;
            Data = new double[m, n];
            // BlockCopy treats the rectangular array as one contiguous row-major block. The byte
            // count is the total element count times 8, so a 3x4 source copies 96 bytes. Source
            // must have non-null Data.
            Buffer.BlockCopy(Source.Data, 0, Data, 0, Source.Data.Length * sizeof(double));
        }

        /// <summary>
        /// Initializes a new matrix instance with all components randomly.
        /// </summary>
        /// <param name="random">Marker of random initialization.</param>
        /// <param name="m">The number of rows in the new matrix.</param>
        /// <param name="n">The number of columns in the new matrix.</param>
        public RMatrix(bool random, int m, int n)
        {
            Data = new double[m, n];
            // One shared generator, so matrices built in quick succession differ. Components lie
            // in [0, 1).
            lock (FRandom)
                for (int i = 0; i < m; ++i)
                    for (int j = 0; j < n; ++j)
                        Data[i, j] = FRandom.NextDouble();
        }

        /// <summary>
        /// Retreives the dimension of the matrix.
        /// </summary>
        public int RowCount
        {
            get
            {
                // A default struct, or one built from a null or empty jagged array, has null Data.
                // It counts as 0 rows, so the loops elsewhere skip it.
                if (Data == null) return 0; // strange results
                return Data.GetLength(0); // first index upper range
            }
        }

        /// <summary>
        /// Retreives the dimension of the matrix.
        /// </summary>
        public int ColumnCount
        {
            get
            {
                if (Data == null) return 0; // strange results
                return Data.GetLength(1); // last index upper range
            }
        }

        /// <summary>
        /// Gets the specified matrix row.
        /// </summary>
        /// <param name="index">The specified row index.</param>
        /// <returns>The retreived row.</returns>
        public Vector GetRow(int index)
        {
            if ((index < 0) || (index >= RowCount)) throw new ERowIndex(index);
            int N = ColumnCount;
            double[] R = new double[N];
            // In row-major storage, row index starts at byte index * N * 8. For a 3x4 matrix, row
            // 2 starts at byte 64 and 32 bytes are copied. The returned vector owns a fresh array.
            Buffer.BlockCopy(Data, index * N * sizeof(double), R, 0, N * sizeof(double));
            return new Vector(R);
        }

        /// <summary>
        /// Sets the specified matrix row.
        /// </summary>
        /// <param name="index">The specified row index.</param>
        /// <param name="Value">The row assigned.</param>
        public void SetRow(int index, Vector Value)
        {
            if ((index < 0) || (index >= RowCount)) throw new ERowIndex(index);
            int N = ColumnCount;
            if (Value.Length != N) throw new EVectorDimensions(Value.Length, ColumnCount);
            // Uses the same byte offset arithmetic as GetRow. The row is overwritten in place, so
            // the change is visible through every struct copy that shares Data.
            Buffer.BlockCopy(Value.Data, 0, Data, index * N * sizeof(double), N * sizeof(double));
        }

        /// <summary>
        /// Gets the specified matrix column.
        /// </summary>
        /// <param name="index">The specified column index.</param>
        /// <returns>The retreived column.</returns>
        public Vector GetColumn(int index)
        {
            if ((index < 0) || (index >= ColumnCount)) throw new EColumnIndex(index);
            int M = RowCount;
            double[] R = new double[M];
            // Columns are not contiguous in row-major storage, so they are copied element by
            // element.
            for (int i = 0; i < M; ++i) R[i] = Data[i, index];
            return new Vector(R);
        }

        /// <summary>
        /// Sets the specified matrix column.
        /// </summary>
        /// <param name="index">The specified column index.</param>
        /// <param name="Value">The column assigned.</param>
        public void SetColumn(int index, Vector Value)
        {
            if ((index < 0) || (index >= ColumnCount)) throw new EColumnIndex(index);
            int M = RowCount;
            if (Value.Length != M) throw new EVectorDimensions(Value.Length, RowCount);
            for (int i = 0; i < M; ++i) Data[i, index] = Value.Data[i];
        }

        /// <summary>
        /// Gets the diagonal elements of the matrix.
        /// </summary>
        /// <returns>The retreived diagonal.</returns>
        public Vector Diagonal()
        {
            int M = RowCount, N = ColumnCount, D;
            // A rectangular matrix gives min(M, N) entries, so 2x5 yields 2.
            if (M < N) D = M; else D = N;
            double[] R = new double[D];
            for (int i = 0; i < D; ++i) R[i] = Data[i, i];
            return new Vector(R);
        }

        /// <summary>
        /// Gets the anti-diagonal elements of the matrix.
        /// </summary>
        /// <returns>The retreived anti-diagonal.</returns>
        public Vector AntiDiag()
        {
            int M = RowCount, N = ColumnCount;
            if (M != N) throw new EMatrixDimensions(M, N);
            double[] R = new double[M];
            // Entry i comes from row M - 1 - i, column i, running bottom-left to top-right. For
            // 3x3 the order is [2,0], [1,1], [0,2].
            for (int i = 0; i < M; ++i) R[i] = Data[M - i - 1, i];
            return new Vector(R);
        }

        /// <summary>
        /// Gets the specified matrix minor.
        /// </summary>
        /// <param name="row">The specified row index to be deleted.</param>
        /// <param name="column">The specified column index to be deleted.</param>
        /// <returns>The retreived minor.</returns>
        public RMatrix GetMinor(int row, int column)
        {
            int M = RowCount - 1;
            if ((row < 0) || (row > M)) throw new ERowIndex(row);
            int N = ColumnCount - 1;
            if ((column < 0) || (column > N)) throw new EColumnIndex(column);
            // M and N already hold the reduced counts, so a 1x1 matrix yields a 0x0 minor.
            double[,] R = new double[M, N];
            // Rows above the deleted row keep their index. Columns right of the deleted column
            // shift left by one.
            for (int i=0, M1 = row; i < M1; ++i)
            {
                for (int j = 0, N1 = column; j < N1; ++j) R[i, j] = Data[i, j];
                for (int j = column; j < N; ++j) R[i, j] = Data[i, j + 1];
            }
            // Rows below the deleted row shift up by one. Example: deleting row 1 and column 0 of
            // a 3x3 matrix gives R[1, 0] = Data[2, 1].
            for (int i = row; i < M; ++i)
            {
                int i1 = i + 1;
                for (int j = 0, N1 = column; j < N1; ++j) R[i, j] = Data[i1, j];
                for (int j = column; j < N; ++j) R[i, j] = Data[i1, j + 1];
            }
            return new RMatrix(R);
        }

        /// <summary>
        /// Gets range of matrix.
        /// </summary>
        /// <param name="i1">The lower start row index.</param>
        /// <param name="i2">The upper end row index inclusively.</param>
        /// <param name="j1">The lower start column index.</param>
        /// <param name="j2">The upper end column index inclusively.</param>
        /// <returns>The retreived matrix consisting of the rows of rows from i1 to i2 and the columns from j1 to j2.</returns>
        public RMatrix Range(int i1, int i2, int j1, int j2)
        {
            int M = RowCount;
            // Bounds are inclusive, and only i1's lower bound and i2's upper bound are checked.
            // The caller must keep i1 <= i2 + 1; i2 = i1 - 1 yields zero rows. The exception
            // carries the requested bounds, not the matrix dimensions.
            if ((i1 < 0) || (i2 >= M)) throw new EMatrixDimensions(i1, i2);
            int N = ColumnCount;
            if ((j1 < 0) || (j2 >= N)) throw new EMatrixDimensions(j1, j2);
            // Example: Range(1, 2, 0, 0) on a 4x3 matrix gives a 2x1 matrix.
            int M1 = i2 - i1 + 1; // new matrix dim
            int N1 = j2 - j1 + 1;
            double[,] R = new double[M1, N1];
            for (int i = i1; i <= i2; ++i)
                for (int j = j1; j <= j2; ++j) R[i - i1, j - j1] = Data[i, j];
            return new RMatrix(R);
        }

        /// <summary>
        /// Transposes the matrix.
        /// Does not change the matrix itself, but creates a new one, which is transposed to the current.
        /// </summary>
        /// <returns>The result of transposition.</returns>
        public RMatrix Transposed()
        {
            int lastrow = RowCount - 1;
            int lastcol = ColumnCount - 1;
            double[,] R = new double[lastcol + 1, lastrow + 1];
            for (int i = 0; i <= lastcol; ++i)
                for (int j = 0; j <= lastrow; ++j) R[i, j] = Data[j, i];
            return new RMatrix(R);
        }

        /// <summary>
        /// The square matrix transposes to itself.
        /// </summary>
        public void Transpose()
        {
            int M = RowCount - 1;
            int N = ColumnCount - 1;
            // In-place transposition only works for square matrices. Use Transposed for
            // rectangular ones.
            if (M != N) throw new EMatrixDimensions(M + 1, N + 1);

            double buf;

            for (int i = 0; i <= M; ++i)
            {
                // Starting at i + 1 visits each off-diagonal pair exactly once. Covering the whole
                // row would swap every pair twice and leave the matrix unchanged.
                for (int j = i + 1; j <= M; ++j)
                {
                    buf = Data[i, j];
                    Data[i, j] = Data[j, i];
                    Data[j, i] = buf;
                }
            }
        }

        /// <summary>
        /// Scales all components of the matrix at once. This operations makes changes in the matrix itself.
        /// </summary>
        /// <param name="f">A value of scaling factor.</param>
        public void Scale(Double f)
        {
            // Mutates Data in place, visible through all struct copies. operator * returns a new
            // matrix instead.
            int M = RowCount - 1;
            int N = ColumnCount - 1;
            for (int i = 0; i <= M; ++i)
                for (int j = 0; j <= N; j++) Data[i, j] = f * Data[i, j];
        }

        /// <summary>
        /// Gets the minimum component value of the matrix.
        /// </summary>
        /// <returns>The minimum component value found.</returns>
        public double Min()
        {
            int M = RowCount;
            if (M == 0) return Double.NaN;
            int N = ColumnCount;
            if (N == 0) return Double.NaN;
            // NaN components are skipped. F is seeded with the first non-NaN value, so an empty or
            // all-NaN matrix returns NaN.
            double F = Double.NaN;
            int i = 0;
            double V;
            for (; i < M; ++i)
            {
                for (int j = 0; j < N; ++j)
                {
                    V = Data[i, j];
                    if (!Double.IsNaN(V)) { F = V; break; }
                }
                if (!Double.IsNaN(F)) break;
            }
            if (!Double.IsNaN(F))
            {
                // Scanning resumes at the row where the seed was found. Revisiting that row's
                // earlier columns is harmless because they are NaN or equal to F.
                for (; i < M; ++i)
                {
                    for (int j = 0; j < N; ++j)
                    {
                        V = Data[i, j];
                        if (!Double.IsNaN(V))
                        {
                            if (V < F)
                            {
                                F = V;
                            }
                        }
                    }
                }
            }
            return F;
        }

        /// <summary>
        /// Gets the maximum component value of the matrix.
        /// </summary>
        /// <returns>The maximum component value found.</returns>
        public double Max()
        {
            int M = RowCount;
            if (M == 0) return Double.NaN;
            int N = ColumnCount;
            if (N == 0) return Double.NaN;
            // Same NaN-skipping seed as Min. An empty or all-NaN matrix returns NaN.
            double F = Double.NaN;
            int i = 0;
            double V;
            for (; i < M; ++i)
            {
                for (int j = 0; j < N; ++j)
                {
                    V = Data[i, j];
                    if (!Double.IsNaN(V)) { F = V; break; }
                }
                if (!Double.IsNaN(F)) break;
            }
            if (!Double.IsNaN(F))
            {
                // Scanning resumes at the seed's row, as in Min.
                for (; i < M; ++i)
                {
                    for (int j = 0; j < N; ++j)
                    {
                        V = Data[i, j];
                        if (!Double.IsNaN(V))
                        {
                            if (V > F)
                            {
                                F = V;
                            }
                        }
                    }
                }
            }
            return F;
        }

        /// <summary>
        /// Gets the normal equation for linear system of equations.
        /// </summary>
        /// <returns>The result of the operation.</returns>
        public RMatrix LS()
        {
            int lastrow = RowCount - 1;
            // Uses the diagonal constructor with n = 0, giving a 0x0 matrix.
            if (lastrow < 0) return new RMatrix(0, 1.0);
            int lastcol = ColumnCount - 1;
            if (lastcol < 0) return new RMatrix(0, 1.0);

            // The result is AᵀA, which is N x N where N is ColumnCount.
            double[,] R = new double[lastcol + 1, lastcol + 1]; // there we store the product

            double v; // current component value
            for (int i = 0; i <= lastcol; ++i)
            {
                // AᵀA is symmetric, so only entries with j <= i are computed and then mirrored.
                // With 3 columns this takes 6 dot products instead of 9.
                for (int j = 0; j <= i; ++j)
                {
                    v = 0.0;
                    for (int s = 0; s <= lastrow; ++s) { v += Data[s, i] * Data[s, j]; } // compute vector scalar product
                    R[i, j] = v; // save product in matrix
                    R[j, i] = v; // save product in matrix
                }
            }
            return new RMatrix(R);
        }

        /// <summary>
        /// Inverses the square matrix to obtain the numerically stable result.
        /// </summary>
        /// <returns>The result of the operation.</returns>
        public RMatrix Inversed()
        {
            int RC = RowCount;
            int CC = ColumnCount;
            // Squareness is checked here before Data is handed to Matrix.
            if (RC != CC) throw new EMatrixDimensions(RC, CC);
            Matrix A = new Matrix(Data);
            return new RMatrix(A.Inversed().Data);
        }

        /// <summary>
        /// Makes the pseudo-inverse.
        /// </summary>
        /// <returns>The result discribed above.</returns>
        public RMatrix PInversed()
        {
            // Computes Aᵀ(AAᵀ)⁻¹, the right pseudo-inverse. For an m x n input, AAᵀ is m x m and
            // the result is n x m. It is meaningful only when AAᵀ is invertible, that is, when the
            // rows are linearly independent. Example: A = [3, 4] gives AAᵀ = [25] and a result of
            // [0.12, 0.16]ᵀ, and A times that result is 1.
            RMatrix MT = this.Transposed();
            RMatrix L = (this * MT).Inversed();
            return MT * L;
        }

        /// <summary>
        /// Calculates the determinant of the square matrix.
        /// </summary>
        /// <returns>The result discribed above.</returns>
        public double Determinant()
        {
            int RC = RowCount;
            int CC = ColumnCount;
            if (RC != CC) throw new EMatrixDimensions(RC, CC);
            Matrix A = new Matrix(Data);
            return A.Determinant();
        }

        /// <summary>
        /// Calculates the adjoint of the square matrix.
        /// </summary>
        /// <returns>The result discribed above.</returns>
        public RMatrix Adjoint()
        {
            int RC = RowCount;
            int CC = ColumnCount;
            if (RC != CC) throw new EMatrixDimensions(RC, CC);
            Matrix A = new Matrix(Data);
            return new RMatrix(A.Adjoint().Data);
        }

        /// <summary>
        /// Calculates the Frobenius norm of the rectangular matrix as the square root of the sum of all squared components of the matrix.
        /// </summary>
        /// <returns>The result discribed above.</returns>
        public double Norm()
        {
            double S = 0;
            int M = RowCount;
            int N = ColumnCount;
            for (int i = 0; i < M; ++i)
                for (int j = 0; j < N; ++j) S += Functions.Square(Data[i, j]);
            return Math.Sqrt(S);
        }

        /// <summary>
        /// Calculates the conditional value of the square matrix.
        /// </summary>
        /// <returns>The result discribed above.</returns>
        public double Condition()
        {
            int RC = RowCount;
            int CC = ColumnCount;
            if (RC != CC) throw new EMatrixDimensions(RC, CC);
            // Both norms are Frobenius norms, so the n x n identity gives n rather than 1. For the
            // 2x2 identity the result is √2 · √2 = 2.
            double S1 = Norm();
            RMatrix M = Inversed();
            double S2 = M.Norm();
            return S1 * S2;
        }

        /// <summary>
        /// Gets the trace of the square matrix.
        /// </summary>
        /// <returns>The retrieved trace value.</returns>
        public double Trace()
        {
            int RC = RowCount;
            if (RC != ColumnCount) throw new EMatrixDimensions(RowCount, ColumnCount);
            double S = 0;
            for (int i = 0; i < RC; ++i) S += Data[i, i];
            return S;
        }

        /// <summary>
        /// Gets the result vector of all columns integration.
        /// </summary>
        public Vector Sum()
        {
            int RC = RowCount;
            int CC = ColumnCount;
            // Sums down each column. With zero rows the result is all zeros, with length
            // ColumnCount.
            Vector S = new Vector(CC, 0.0);
            for (int i = 0, r = RC; i < r; ++i)
                for (int j = 0; j < CC; ++j) S.Data[j] += Data[i, j];
            return S;
        }

        /// <summary>
        /// Gets the result vector of all rows integration.
        /// </summary>
        public Vector Product()
        {
            int RC = RowCount;
            int CC = ColumnCount;
            // Starts at 1, so zero rows yield a vector of ones.
            Vector P = new Vector(CC, 1.0);
            for (int i = 0, r = RC; i < r; ++i)
                for (int j = 0; j < CC; ++j) P.Data[j] *= Data[i, j];
            return P;
        }

        /// <summary>
        /// Gets the matrix with cumulative sums by columns.
        /// </summary>
        /// <returns>The result discribed above.</returns>
        public RMatrix CumSum()
        {
            int RC = RowCount;
            int CC = ColumnCount;
            RMatrix dest = new RMatrix(RC, CC);
            // An empty input returns a fresh matrix of the same empty shape.
            if ((RC == 0) || (CC == 0)) return dest;
            for (int i = 0; i < RC; ++i)
            {
                dest.Data[i, 0] = Data[i, 0];
                // Accumulates along each row across its columns. Row [1, 2, 3] becomes [1, 3, 6].
                for (int j = 1; j < CC; ++j) // by columns
                    dest.Data[i, j] = dest.Data[i, j - 1] + Data[i, j];
            }
            return dest;
        }

        /// <summary>
        /// Gets the matrix with cumulative products by columns.
        /// </summary>
        /// <returns>The result discribed above.</returns>
        public RMatrix CumProduct()
        {
            int RC = RowCount;
            int CC = ColumnCount;
            RMatrix dest = new RMatrix(RC, CC);
            if ((RC == 0) || (CC == 0)) return dest;
            for (int i = 0; i < RC; ++i)
            {
                dest.Data[i, 0] = Data[i, 0];
                // Row [1, 2, 3] becomes [1, 2, 6]. A zero at column j zeroes the rest of that row.
                for (int j = 1; j < CC; ++j) // by columns
                    dest.Data[i, j] = dest.Data[i, j - 1] * Data[i, j];
            }
            return dest;
        }

        /// <summary>
        /// Makes standard row-component iteration.
        /// </summary>
        /// <param name="v">The matrix to be processed.</param>
        /// <param name="f">The conversion function to be applied.</param>
        /// <returns>The resulting matrix.</returns>
        public static RMatrix Func(RMatrix v, RealFunc1D f)
        {
            int M = v.RowCount;
            int N = v.ColumnCount;
            double[,] R = new double[M, N];
            for (int i = 0; i < M; ++i)
                for (int j = 0; j < N; ++j) R[i, j] = f(v.Data[i, j]);
            return new RMatrix(R);
        }

        /// <summary>
        /// Makes standard row-component iteration.
        /// </summary>
        /// <param name="v1">The first matrix to be processed.</param>
        /// <param name="v2">The second matrix to be processed.</param>
        /// <param name="f">The conversion function to be applied.</param>
        /// <returns>The resulting matrix.</returns>
        public static RMatrix Func(RMatrix v1, RMatrix v2, RealFunc2D f)
        {
            int M1 = v1.RowCount;
            int N1 = v1.ColumnCount;
            int M2 = v2.RowCount;
            int N2 = v2.ColumnCount;
            if ((M1 != M2) || (N1 != N2)) throw new EMatrixDimensions(M1, N1, M2, N2);
            double[,] R = new double[M1, N1];
            for (int i = 0; i < M1; ++i)
                for (int j = 0; j < N1; ++j) R[i, j] = f(v1.Data[i, j], v2.Data[i, j]);
            return new RMatrix(R);
        }

        #region # Operators

        /// <summary>
        /// Adds two matrices.
        /// </summary>
        public static RMatrix operator +(RMatrix v1, RMatrix v2)
        {
            int n1 = v1.RowCount - 1;
            int m1 = v1.ColumnCount - 1;
            int n2 = v2.RowCount - 1;
            int m2 = v2.ColumnCount - 1;
            if ((n1 != n2) || (m1 != m2)) throw new EMatrixDimensions(n1 + 1, m1 + 1, n2 + 1, m2 + 1);
            RMatrix M = new RMatrix(n1 + 1, m1 + 1);
            for (int i = 0; i <= n1; ++i)
                for (int j = 0; j <= m1; ++j) M.Data[i, j] = v1.Data[i, j] + v2.Data[i, j];
            return M;
        }

        /// <summary>
        /// Adds the matrix to the value.
        /// </summary>
        public static RMatrix operator +(RMatrix v, double x)
        {
            int n = v.RowCount - 1;
            int m = v.ColumnCount - 1;
            RMatrix M = new RMatrix(n + 1, m + 1);
            for (int i = 0; i <= n; ++i)
                for (int j = 0; j <= m; ++j) M.Data[i, j] = v.Data[i, j] + x;
            return M;
        }

        /// <summary>
        /// Adds the value to the matrix.
        /// </summary>
        public static RMatrix operator +(Double x, RMatrix v)
        {
            return v + x;
        }

        /// <summary>
        /// Adds the matrix to the vector.
        /// </summary>
        public static RMatrix operator +(RMatrix v, Vector x)
        {
            int n = v.RowCount - 1;
            int m = v.ColumnCount - 1;
            int m1 = x.Length - 1;
            // The vector is added to every row, so its length must equal ColumnCount. The
            // exception reports only the matrix dimensions.
            if (m != m1) throw new EMatrixDimensions(n + 1, m + 1);
            RMatrix M = new RMatrix(n + 1, m + 1);
            for (int i = 0; i <= n; ++i)
                for (int j = 0; j <= m; ++j) M.Data[i, j] = v.Data[i, j] + x.Data[j];
            return M;
        }

        /// <summary>
        /// Adds the vector to the matrix.
        /// </summary>
        public static RMatrix operator +(Vector x, RMatrix v)
        {
            return v + x;
        }

        /// <summary>
        /// Subtracts the second matrix from the first matrix.
        /// </summary>
        public static RMatrix operator -(RMatrix v1, RMatrix v2)
        {
            int n1 = v1.RowCount - 1;
            int m1 = v1.ColumnCount - 1;
            int n2 = v2.RowCount - 1;
            int m2 = v2.ColumnCount - 1;
            if ((n1 != n2) || (m1 != m2)) throw new EMatrixDimensions(n1 + 1, m1 + 1, n2 + 1, m2 + 1);
            RMatrix M = new RMatrix(n1 + 1, m1 + 1);
            for (int i = 0; i <= n1; ++i)
                for (int j = 0; j <= m1; ++j) M.Data[i, j] = v1.Data[i, j] - v2.Data[i, j];
            return M;
        }

        /// <summary>
        /// Subtracts the value from the matrix.
        /// </summary>
        public static RMatrix operator -(RMatrix v, double x)
        {
            int n = v.RowCount - 1;
            int m = v.ColumnCount - 1;
            RMatrix M = new RMatrix(n + 1, m + 1);
            for (int i = 0; i <= n; ++i)
                for (int j = 0; j <= m; ++j) M.Data[i, j] = v.Data[i, j] - x;
            return M;
        }

        /// <summary>
        /// Subtracts the matrix from the value.
        /// </summary>
        public static RMatrix operator -(double x, RMatrix v)
        {
            int n = v.RowCount - 1;
            int m = v.ColumnCount - 1;
            RMatrix M = new RMatrix(n + 1, m + 1);
            for (int i = 0; i <= n; ++i)
                for (int j = 0; j <= m; ++j) M.Data[i, j] = x - v.Data[i, j];
            return M;
        }

        /// <summary>
        /// Subtracts the vector from the matrix.
        /// </summary>
        public static RMatrix operator -(RMatrix v, Vector x)
        {
            int n = v.RowCount - 1;
            int m = v.ColumnCount - 1;
            int m1 = x.Length - 1;
            if (m != m1) throw new EMatrixDimensions(n + 1, m + 1);
            RMatrix M = new RMatrix(n + 1, m + 1);
            for (int i = 0; i <= n; ++i)
                for (int j = 0; j <= m; ++j) M.Data[i, j] = v.Data[i, j] - x.Data[j];
            return M;
        }

        /// <summary>
        /// Subtracts the matrix from the vector.
        /// </summary>
        public static RMatrix operator -(Vector x, RMatrix v)
        {
            int n = v.RowCount - 1;
            int m = v.ColumnCount - 1;
            int m1 = x.Length - 1;
            if (m != m1) throw new EMatrixDimensions(n + 1, m + 1);
            RMatrix M = new RMatrix(n + 1, m + 1);
            for (int i = 0; i <= n; ++i)
                for (int j = 0; j <= m; ++j) M.Data[i, j] = x.Data[j] - v.Data[i, j];
            return M;
        }

        /// <summary>
        /// Negates the matrix.
        /// </summary>
        public static RMatrix operator -(RMatrix v)
        {
            int n = v.RowCount - 1;
            int m = v.ColumnCount - 1;
            RMatrix M = new RMatrix(n + 1, m + 1);
            for (int i = 0; i <= n; ++i)
                for (int j = 0; j <= m; ++j) M.Data[i, j] = -v.Data[i, j];
            return M;
        }

        /// <summary>
        /// Scales the matrix on the value.
        /// </summary>
        public static RMatrix operator *(RMatrix v, double x)
        {
            int n = v.RowCount - 1;
            int m = v.ColumnCount - 1;
            RMatrix M = new RMatrix(n + 1, m + 1);
            for (int i = 0; i <= n; ++i)
                for (int j = 0; j <= m; ++j) M.Data[i, j] = v.Data[i, j] * x;
            return M;
        }

        /// <summary>
        /// Scales the matrix on the value.
        /// </summary>
        public static RMatrix operator *(double x, RMatrix v)
        {
            int n = v.RowCount - 1;
            int m = v.ColumnCount - 1;
            RMatrix M = new RMatrix(n + 1, m + 1);
            for (int i = 0; i <= n; ++i)
                for (int j = 0; j <= m; ++j) M.Data[i, j] = v.Data[i, j] * x;
            return M;
        }

        /// <summary>
        /// Divides the matrix by the value.
        /// </summary>
        public static RMatrix operator /(RMatrix v, double x)
        {
            // Multiplies by the reciprocal. x = 0 yields infinities or NaN under IEEE arithmetic
            // rather than an exception.
            return v * (1.0 / x);
        }

        /// <summary>
        /// Divides the value by the matrix.
        /// </summary>
        public static RMatrix operator /(double x, RMatrix v)
        {
            // Uses the matrix inverse, not per-component reciprocals. Division(double, RMatrix) is
            // the element-wise form.
            return x*v.Inversed();
        }

        /// <summary>
        /// Makes scalar multiplication of an vector and an matrix resulting in an vector of size of the second dimension of the given matrix.
        /// </summary>
        public static Vector operator *(Vector x, RMatrix v)
        {
            int n = v.RowCount - 1;
            int m = v.ColumnCount - 1;
            // x is treated as a row vector whose length must equal RowCount. The result has length
            // ColumnCount.
            if (n != (x.Length - 1))
                throw new EMatrixDimensions(1, x.Length, n + 1, m + 1);
            Vector R = new Vector(m + 1);
            double V;
            for (int j = 0; j <= m; ++j)
            {
                V = 0.0;
                for (int s = 0; s <= n; ++s) V += x.Data[s] * v.Data[s, j]; // calculate product
                R.Data[j] = V; // save in result vector
            }
            return R;
        }

        /// <summary>
        /// Makes scalar multiplication of an matrix and an vector resulting in an vector of size of the first dimension of the given matrix.
        /// </summary>
        public static Vector operator *(RMatrix v, Vector x)
        {
            int n = v.RowCount - 1;
            int m = v.ColumnCount - 1;
            // x is treated as a column vector whose length must equal ColumnCount. The result has
            // length RowCount.
            if (m != (x.Length - 1))
                throw new EMatrixDimensions(n + 1, m + 1, x.Length, 1);
            Vector R = new Vector(n + 1);
            double V;
            for (int i = 0; i <= n; ++i)
            {
                V = 0.0;
                for (int s = 0; s <= m; ++s) V += v.Data[i, s] * x.Data[s]; // calculate product
                R.Data[i] = V; // save in result vector
            }
            return R;
        }

        /// <summary>
        /// Makes scalar multiplication of an matrix (right) and an another matrix resulting in an matrix of the m1*n2 size
        /// where m1 is the first dimension of the first matrix and n2 is the second dimension of the second one.
        /// </summary>
        public static RMatrix operator *(RMatrix v1, RMatrix v2)
        {
            int n1 = v1.RowCount - 1;
            int m1 = v1.ColumnCount - 1;
            int n2 = v2.RowCount - 1;
            int m2 = v2.ColumnCount - 1;

            // Inner dimensions must match. The result is (n1 + 1) x (m2 + 1), and a zero inner
            // dimension gives all zeros.
            if (m1 != n2)
                throw new EMatrixDimensions(n1 + 1, m1 + 1, n2 + 1, m2 + 1);

            RMatrix M = new RMatrix(n1 + 1, m2 + 1);
            double V; // a buf to store the very products
            for (int i = 0; i <= n1; ++i)
                for (int j = 0; j <= m2; ++j)
                {
                    V = 0.0;
                    for (int s = 0; s <= m1; ++s) V += v1.Data[i, s] * v2.Data[s, j]; // calculate product
                    M.Data[i, j] = V; // save in result matrix
                }

            return M;
        }

        /// <summary>
        /// Divides the first matrix by the second one.
        /// </summary>
        public static RMatrix operator /(RMatrix v1, RMatrix v2)
        {
            int n1 = v1.RowCount - 1;
            int m1 = v1.ColumnCount - 1;

            // Requires v1 to be square and v2's row count to equal v1's size. Inversed then
            // enforces that v2 is square, so both must be square and the same size. The result is
            // v1 · v2⁻¹, not element-wise division.
            if (m1 != n1)
                throw new EMatrixDimensions(n1 + 1, m1 + 1);

            int n2 = v2.RowCount - 1;
            int m2 = v2.ColumnCount - 1;
            if (m1 != n2)
                throw new EMatrixDimensions(n1 + 1, m1 + 1, n2 + 1, m2 + 1);

            return v1 * v2.Inversed();
        }

        /// <summary>
        /// Right-Divides the vector by the matrix.
        /// </summary>
        public static Vector operator /(Vector x, RMatrix v)
        {
            int n1 = v.RowCount - 1;
            int m1 = v.ColumnCount - 1;

            if (m1 != n1)
                throw new EMatrixDimensions(n1 + 1, m1 + 1);

            int n2 = x.Length - 1;
            if (m1 != n2)
                throw new EMatrixDimensions(n1 + 1, m1 + 1);

            // Right division: x · v⁻¹, treating x as a row vector of length equal to the matrix
            // size.
            return x * v.Inversed();
        }

        /// <summary>
        /// Compares the first matrix with the second one.
        /// </summary>
        public static bool operator ==(RMatrix v1, RMatrix v2)
        {
            int M = v1.RowCount;
            int N = v1.ColumnCount;
            // Different shapes are always unequal. Two matrices with null Data both report 0x0 and
            // compare equal.
            if ( (M != v2.RowCount) || (N != v2.ColumnCount) ) return false;
            for (int i = 0; i < M; ++i)
                for (int j = 0; j < N; ++j)
                    if (Math.Abs(v1.Data[i, j] - v2.Data[i, j]) > FPrecision) return false;
            return true;
        }

        /// <summary>
        /// Compares the first matrix with the second one.
        /// </summary>
        public static bool operator !=(RMatrix v1, RMatrix v2)
        {
            return !(v1 == v2);
        }

        /// <summary>
        /// Compares the first matrix with the second one.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is RMatrix))
                return false;

            RMatrix B = (RMatrix)obj;
            return (this == B);
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion

        #region # Standard LA functions

        /// <summary>
        /// Returns a value indicating the specified exposure of the first matrix raised to the second matrix.
        /// </summary>
        public static RMatrix Power(RMatrix v1, RMatrix v2)
        {
            int n1 = v1.RowCount - 1;
            int m1 = v1.ColumnCount - 1;
            int n2 = v2.RowCount - 1;
            int m2 = v2.ColumnCount - 1;
            if ((n1 != n2) || (m1 != m2)) throw new EMatrixDimensions(n1 + 1, m1 + 1, n2 + 1, m2 + 1);
            RMatrix M = new RMatrix(n1 + 1, m1 + 1);
            for (int i = 0; i <= n1; ++i)
                for (int j = 0; j <= m1; ++j) M.Data[i, j] = Math.Pow(v1.Data[i, j], v2.Data[i, j]);
            return M;
        }

        /// <summary>
        /// Returns a value indicating the specified exposure of the matrix raised to the value.
        /// </summary>
        public static RMatrix Power(RMatrix v, double x)
        {
            int n = v.RowCount - 1;
            int m = v.ColumnCount - 1;
            RMatrix M = new RMatrix(n + 1, m + 1);
            for (int i = 0; i <= n; ++i)
                for (int j = 0; j <= m; ++j) M.Data[i, j] = Math.Pow(v.Data[i, j], x);
            return M;
        }

        /// <summary>
        /// Returns a value indicating the specified exposure of the value raised to the matrix.
        /// </summary>
        public static RMatrix Power(double x, RMatrix v)
        {
            int n = v.RowCount - 1;
            int m = v.ColumnCount - 1;
            RMatrix M = new RMatrix(n + 1, m + 1);
            for (int i = 0; i <= n; ++i)
                for (int j = 0; j <= m; ++j) M.Data[i, j] = Math.Pow(x, v.Data[i, j]);
            return M;
        }

        /// <summary>
        /// Returns the square root of a specified matrix.
        /// </summary>
        public static RMatrix Sqrt(RMatrix v)
        {
            int n = v.RowCount - 1;
            int m = v.ColumnCount - 1;
            RMatrix M = new RMatrix(n + 1, m + 1);
            for (int i = 0; i <= n; ++i)
                for (int j = 0; j <= m; ++j) M.Data[i, j] = Math.Sqrt(v.Data[i, j]);
            return M;
        }
		
		/// <summary>
        /// Increments specified matrix in some direction.
        /// </summary>
        /// <param name="direct">The direction of differentiation: by rows (2) or by columns (1).</param>
        /// <param name="v">The matrix to be differentiated.</param>
        /// <returns>Resulting difference matrix.</returns>
        public static RMatrix Difference(int direct, RMatrix v)
        {
            int row = v.RowCount;
            int col = v.ColumnCount;
            // Zero rows return 0x0 before direct is examined, so an unsupported direction goes
            // unreported for an empty matrix.
            if (row == 0) return new RMatrix(0, 0);
            double[,] D;
            switch (direct)
            {
                // Direction 1 subtracts consecutive rows, giving one fewer row. [[1,2],[4,6]]
                // becomes [[3,4]].
                case 1:
                    if (row < 2) return new RMatrix(0, 0); // there no way to differentiate 1 row
                    D = new double[row - 1, col]; // new matrix row decreases
                    for (int i = 0; i < row - 1; ++i)
                        for (int j = 0; j < col; ++j) D[i, j] = v.Data[i + 1, j] - v.Data[i, j];
                    break;
                // Direction 2 subtracts consecutive columns, giving one fewer column. [[1,4,9]]
                // becomes [[3,5]].
                case 2:
                    if (col < 2) return new RMatrix(0, 0); // there no way to differentiate 1 column
                    D = new double[row, col - 1]; // new matrix column decreases
                    for (int i = 0; i < row; ++i)
                        for (int j = 0; j < col - 1; ++j) D[i, j] = v.Data[i, j + 1] - v.Data[i, j];
                    break;
                default:
                    throw new ArgumentException("Unsupported difference direction: " + direct.ToString());
            }
            return new RMatrix(D);
        }

        /// <summary>
        /// Makes the outer product of two vectors.
        /// </summary>
        /// <param name="v1">A vector to be multiplied.</param>
        /// <param name="v2">Another one vector to be multiplied.</param>
        /// <returns>The outer product matrix.</returns>
        public static RMatrix Outer(Vector v1, Vector v2)
        {
            int m = v1.Length;
            int n = v2.Length;
            // If either vector is empty, the result is 0x0 regardless of the other's length.
            if ( (m == 0) || (n == 0) ) return new RMatrix(0, 0); // if any of vectors is empty ti returns empty matrix
            double[,] R = new double[m, n];
            for (int i = 0; i < m; ++i)
                for (int j = 0; j < n; ++j) R[i, j] = v1.Data[i] * v2.Data[j];
            return new RMatrix(R);
        }

        #endregion

        #region # Element-by-element (.) arithmetic methods

        /// <summary>
        /// Adds the second matrix to the first matrix.
        /// </summary>
        public void AddValue(RMatrix v)
        {
            int n1 = RowCount - 1;
            int m1 = ColumnCount - 1;
            int n2 = v.RowCount - 1;
            int m2 = v.ColumnCount - 1;
            if ((n1 != n2) || (m1 != m2))
                throw new EMatrixDimensions(n1 + 1, m1 + 1, n2 + 1, m2 + 1);
            // Mutates this matrix in place, visible through every copy sharing Data.
            for (int i = 0; i <= n1; ++i)
                for (int j = 0; j <= m1; ++j) Data[i, j] = Data[i, j] + v.Data[i, j];
        }

        /// <summary>
        /// Adds the second matrix multiplied on the weight to the first matrix.
        /// </summary>
        public void AddValue(RMatrix v, double weight)
        {
            int n1 = RowCount - 1;
            int m1 = ColumnCount - 1;
            int n2 = v.RowCount - 1;
            int m2 = v.ColumnCount - 1;
            if ((n1 != n2) || (m1 != m2))
                throw new EMatrixDimensions(n1 + 1, m1 + 1, n2 + 1, m2 + 1);
            for (int i = 0; i <= n1; ++i)
                for (int j = 0; j <= m1; ++j) Data[i, j] = Data[i, j] + weight * v.Data[i, j];
        }

        /// <summary>
        /// Makes the element-by-element matrix product.
        /// </summary>
        public static RMatrix Multiplication(RMatrix v1, RMatrix v2)
        {
            int n1 = v1.RowCount - 1;
            int m1 = v1.ColumnCount - 1;
            int n2 = v2.RowCount - 1;
            int m2 = v2.ColumnCount - 1;
            if ((n1 != n2) || (m1 != m2))
                throw new EMatrixDimensions(n1 + 1, m1 + 1, n2 + 1, m2 + 1);
            RMatrix M = new RMatrix(n1 + 1, m1 + 1);
            for (int i = 0; i <= n1; ++i)
                for (int j = 0; j <= m1; ++j) M.Data[i, j] = v1.Data[i, j] * v2.Data[i, j];
            return M;
        }

        /// <summary>
        /// Makes the element-by-element matrix and vector right multiplication.
        /// </summary>
        public static RMatrix Multiplication(RMatrix v, Vector x)
        {
            int n = v.RowCount - 1;
            int m = v.ColumnCount - 1;
            int m1 = x.Length - 1;
            if (m != m1) throw new EMatrixDimensions(n + 1, m + 1);
            RMatrix M = new RMatrix(n + 1, m + 1); // create the product
            for (int i = 0; i <= n; ++i)
                for (int j = 0; j <= m; ++j) M.Data[i, j] = v.Data[i, j] * x.Data[j];
            return M;
        }

        /// <summary>
        /// Makes the element-by-element matrix and vector left multiplication.
        /// </summary>
        public static RMatrix Multiplication(Vector x, RMatrix v)
        {
            int n = v.RowCount - 1;
            int m = v.ColumnCount - 1;
            int m1 = x.Length - 1;
            if (m != m1) throw new EMatrixDimensions(n + 1, m + 1);
            RMatrix M = new RMatrix(n + 1, m + 1); // create the product
            for (int i = 0; i <= n; ++i)
                for (int j = 0; j <= m; ++j) M.Data[i, j] = x.Data[j] * v.Data[i, j];
            return M;
        }

        /// <summary>
        /// Divides the first matrix by the second one element by element.
        /// </summary>
        public static RMatrix Division(RMatrix v1, RMatrix v2)
        {
            int n1 = v1.RowCount - 1;
            int m1 = v1.ColumnCount - 1;
            int n2 = v2.RowCount - 1;
            int m2 = v2.ColumnCount - 1;
            if ((n1 != n2) || (m1 != m2)) throw new EMatrixDimensions(n1 + 1, m1 + 1, n2 + 1, m2 + 1);
            RMatrix M = new RMatrix(n1 + 1, m1 + 1); // create the product
            for (int i = 0; i <= n1; ++i)
                for (int j = 0; j <= m1; ++j) M.Data[i, j] = v1.Data[i, j] / v2.Data[i, j];
            return M;
        }

        /// <summary>
        /// Divides the matrix by the vector element by element to the right.
        /// </summary>
        public static RMatrix Division(RMatrix v, Vector x)
        {
            int n = v.RowCount - 1;
            int m = v.ColumnCount - 1;
            int m1 = x.Length - 1;
            if (m != m1) throw new EMatrixDimensions(n + 1, m + 1);
            RMatrix M = new RMatrix(n + 1, m + 1); // create the product
            for (int i = 0; i <= n; ++i)
                for (int j = 0; j <= m; ++j) M.Data[i, j] = v.Data[i, j] / x.Data[j];
            return M;
        }

        /// <summary>
        /// Divides the vector by the matrix element by element to the left.
        /// </summary>
        public static RMatrix Division(Vector x, RMatrix v)
        {
            int n = v.RowCount - 1;
            int m = v.ColumnCount - 1;
            int m1 = x.Length - 1;
            if (m != m1) throw new EMatrixDimensions(n + 1, m + 1);
            RMatrix M = new RMatrix(n + 1, m + 1); // create the product
            for (int i = 0; i <= n; ++i)
                for (int j = 0; j <= m; ++j) M.Data[i, j] = x.Data[j] / v.Data[i, j];
            return M;
        }

        /// <summary>
        /// Divides the value by the matrix element by element.
        /// </summary>
        public static RMatrix Division(double x, RMatrix v)
        {
            int n = v.RowCount - 1;
            int m = v.ColumnCount - 1;
            RMatrix M = new RMatrix(n + 1, m + 1); // create the product
            for (int i = 0; i <= n; ++i)
                for (int j = 0; j <= m; ++j) M.Data[i, j] = x / v.Data[i, j];
            return M;
        }

        #endregion
    }
}
