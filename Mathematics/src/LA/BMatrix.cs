/*
 * Holds a rectangular grid of booleans in a two-dimensional array. It offers constructors for
 * filled, diagonal and anti-diagonal shapes, row and column access through BVector, sub-matrix
 * extraction, transposition and component-wise logic. The logic operators combine two masks of
 * equal size, or a mask with a scalar. The multiply operators use the mask to keep or zero the
 * entries of a real or complex matrix, while the static comparison methods go the other way and
 * turn real matrices into masks. The struct only carries a reference to its array, so copies of a
 * BMatrix share storage unless built with the copy constructor.
 */
using System;

namespace Mathematics.LA
{
    /// <summary>
    /// Structure representing a simple rectangular matrix with boolean components
    /// </summary>
    public struct BMatrix
    {
        #region Public fields
        /// <summary>
        /// Data container
        /// </summary>
        public bool[,] Data;
        #endregion

        #region New BMatrix
        /// <summary>
        /// Create a zero-matrix of the given dimensions
        /// </summary>
        /// <param name="m">Row count</param>
        /// <param name="n">Column count</param>
        public BMatrix(int m, int n)
        {
            // Storage is indexed [row, column], as RowCount reads GetLength(0). The new array
            // starts all false, which is the zero value here, and a negative m or n makes the
            // allocation throw.
            Data = new bool[m, n];
        }
        /// <summary>
        /// Create a mn-matrix with all components of the same "value"
        /// </summary>
        /// <param name="m">Row count</param>
        /// <param name="n">Column count</param>
        /// <param name="value">Initialising value of all components</param>
        public BMatrix(int m, int n, bool value)
        {
            Data = new bool[m, n];
            // The fill loop only matters when value is true; for false it rewrites what the fresh
            // array already holds.
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++)
                {
                    Data[i, j] = value;
                }
            }
        }
        /// <summary>
        /// Create a diagonal n-matrix with the same diagonal "value"
        /// </summary>
        /// <param name="n">Column/Row count</param>
        /// <param name="value">Diagonal element value</param>
        public BMatrix(int n, bool value)
        {
            Data = new bool[n, n];
            // Only cells with equal indices are written and every other cell keeps the default
            // false, so value false yields an all-false n-by-n matrix.
            for (int i = 0; i < n; i++) Data[i, i] = value;
        }
        /// <summary>
        /// Create a anti-diagonal n-matrix with the same anti-diagonal "value"
        /// </summary>
        /// <param name="antidiag">Only distinguishes this constructor from the diagonal one</param>
        /// <param name="n">Column/Row count</param>
        /// <param name="value">Anti-diagonal element value</param>
        public BMatrix(bool antidiag, int n, bool value)
        {
            // The antidiag argument is never read; its bool type only gives this overload a
            // signature different from (int, bool).
            Data = new bool[n, n];
            // Row n-i-1 pairs with column i, so for n = 3 the set cells are (2,0), (1,1) and
            // (0,2), running from bottom-left to top-right.
            for (int i = 0; i < n; i++) Data[n - i - 1, i] = value;
        }
        /// <summary>
        /// Create a matrix initialized with a 2D array
        /// </summary>
        /// <param name="a">Initialising array</param>
        public BMatrix(bool[,] a)
        {
            // Stores the given array reference without copying, so later writes through a or
            // through this matrix are seen by both. A null array gives a matrix whose counts read
            // as zero.
            Data = a;
        }
        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="Source">mn-Matrix</param>
        public BMatrix(BMatrix Source)
        {
            // Assigning one BMatrix to another copies only the array reference, but this allocates
            // a fresh array and copies each component, so the two matrices can change
            // independently. A source with null Data has zero counts and yields an empty 0-by-0
            // array rather than null.
            int m = Source.RowCount;
            int n = Source.ColumnCount;
            Data = new bool[m, n];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++)
                {
                    Data[i, j] = Source.Data[i, j];
                }
            }
        }
        #endregion

        #region Get Info: Counts and properties
        /// <summary>
        /// Number of rows in this matrix
        /// </summary>
        public int RowCount
        {
            get
            {
                // A default-constructed struct has null Data. Reporting zero here lets the loops
                // elsewhere run no iterations instead of failing on the dimension query.
                if (Data == null) return 0;
                return Data.GetLength(0);
            }
        }
        /// <summary>
        /// Number of columns in this matrix
        /// </summary>
        public int ColumnCount
        {
            get
            {
                if (Data == null) return 0;
                // GetLength(1) is the second dimension, the columns, matching the [row, column]
                // order used throughout.
                return Data.GetLength(1);
            }
        }
        #endregion

        #region Indexers: Rows and Columns
        /// <summary>
        /// Gets a certain row of the matrix
        /// </summary>
        /// <param name="index">Row index</param>
        /// <returns>n-Vector</returns>
        public BVector GetRow(int index)
        {
            // The check uses RowCount, so on a matrix with null Data every index is rejected with
            // ERowIndex before the array is touched.
            if (index < 0 || index >= RowCount) throw new ERowIndex(index);
            int n = ColumnCount;
            // The row is copied into a new array, so changing the returned BVector does not alter
            // this matrix.
            bool[] a = new bool[n];
            for (int i = 0; i < n; i++)
            {
                a[i] = Data[index, i];
            }
            return new BVector(a);
        }
        /// <summary>
        /// Sets a certain row of the matrix
        /// </summary>
        /// <param name="index">Row index</param>
        /// <param name="Value">n-Vector</param>
        public void SetRow(int index, BVector Value)
        {
            // The index check comes before the length check, so a call with both a bad index and a
            // wrong-length vector reports the index.
            if (index < 0 || index >= RowCount) throw new ERowIndex(index);
            int n = ColumnCount;
            if (Value.Length != n) throw new EVectorDimensions(Value.Length, ColumnCount);
            for (int i = 0; i < n; i++)
            {
                // Writes go into the shared array, so the change is visible through every BMatrix
                // holding the same Data reference, even when this method runs on a copy of the
                // struct.
                Data[index, i] = Value.Data[i];
            }
        }
        /// <summary>
        /// Gets a certain column of the matrix
        /// </summary>
        /// <param name="index">Column index</param>
        /// <returns>m-Vector</returns>
        public BVector GetColumn(int index)
        {
            // Mirrors GetRow with the roles swapped: the column index is fixed and the row index
            // runs from 0 to RowCount-1.
            if (index < 0 || index >= ColumnCount) throw new EColumnIndex(index);
            int m = RowCount;
            bool[] a = new bool[m];
            for (int i = 0; i < m; i++)
            {
                a[i] = Data[i, index];
            }
            return new BVector(a);
        }
        /// <summary>
        /// Sets a certain column of the matrix
        /// </summary>
        /// <param name="index">Column index</param>
        /// <param name="Value">m-Vector</param>
        public void SetColumn(int index, BVector Value)
        {
            if (index < 0 || index >= ColumnCount) throw new EColumnIndex(index);
            int m = RowCount;
            // The vector needs one entry per row; for a 3-by-2 matrix SetColumn needs a length-3
            // vector.
            if (Value.Length != m) throw new EVectorDimensions(Value.Length, RowCount);
            for (int i = 0; i < m; i++)
            {
                Data[i, index] = Value.Data[i];
            }
        }
        #endregion

        #region Special sub-matrices
        /// <summary>
        /// Get main diagonal of this matrix
        /// </summary>
        /// <returns>Vector of the lesser order of the two dimensions</returns>
        public BVector Diagonal()
        {
            int m = RowCount;
            int n = ColumnCount;
            int q;
            // q is the shorter side, so the diagonal never indexes past either dimension: a 2-by-3
            // matrix yields [Data[0,0], Data[1,1]].
            if (m < n) q = m;
            else q = n;
            bool[] z = new bool[q];
            for (int i = 0; i < q; i++) z[i] = Data[i, i];
            return new BVector(z);
        }
        /// <summary>
        /// Get anti-diagonal of this matrix (m = n)
        /// </summary>
        /// <returns>n-Vector</returns>
        public BVector AntiDiag()
        {
            int m = RowCount;
            int n = ColumnCount;
            // Only square matrices are accepted; other shapes throw EMatrixDimensions with the two
            // counts.
            if (m != n) throw new EMatrixDimensions(m, n);
            bool[] z = new bool[m];
            // Entry i comes from row m-i-1, column i, so the vector reads from the bottom-left
            // corner upward. For m = 3 it is Data[2,0], Data[1,1], Data[0,2], the same cells the
            // anti-diagonal constructor fills.
            for (int i = 0; i < m; i++) z[i] = Data[m - i - 1, i];
            return new BVector(z);
        }
        /// <summary>
        /// Get the sub-(m-1,n-1)-matrix smaller matrix
        /// </summary>
        /// <param name="row">Row index to exclude</param>
        /// <param name="column">Column index to exclude</param>
        /// <returns>(m-1,n-1)-Matrix</returns>
        public BMatrix GetMinor(int row, int column)
        {
            // m and n hold the result's dimensions, one less than this matrix's. They also serve
            // as the largest valid row and column indices in the checks that follow.
            int m = RowCount - 1;
            if (row < 0 || row > m) throw new ERowIndex(row);
            int n = ColumnCount - 1;
            if (column < 0 || column > n) throw new EColumnIndex(column);
            bool[,] a = new bool[m, n];
            // Rows above the removed one keep their position. Within each row, columns from the
            // removed one onward shift left by reading source column j+1.
            for (int i = 0; i < row; i++)
            {
                for (int j = 0; j < column; j++) a[i, j] = Data[i, j];
                for (int j = column; j < n; j++) a[i, j] = Data[i, j + 1];
            }
            // Rows at and below the removed index read from source row i+1. Example: removing row
            // 1 and column 0 of a 3-by-3 matrix gives a 2-by-2 result whose row 0 is source row 0,
            // columns 1 and 2, and whose row 1 is source row 2, columns 1 and 2.
            for (int i = row; i < m; i++)
            {
                int u = i + 1;
                for (int j = 0; j < column; j++) a[i, j] = Data[u, j];
                for (int j = column; j < n; j++) a[i, j] = Data[u, j + 1];
            }
            // The new array goes to the array constructor, which keeps it without another copy.
            return new BMatrix(a);
        }
        /// <summary>
        /// Get a sub-matrix which is a range of this matrix with given bounds
        /// </summary>
        /// <param name="i1">Row index lower bound</param>
        /// <param name="i2">Row index upper bound</param>
        /// <param name="j1">Column index lower bound</param>
        /// <param name="j2">Column index upper bound</param>
        /// <returns>(i2-i1+1,j2-j1+1)-Matrix</returns>
        public BMatrix Range(int i1, int i2, int j1, int j2)
        {
            // The lower bound is checked against zero and the upper bound against the count, and
            // both bounds are inclusive.
            if (i1 < 0 || i2 >= RowCount) throw new EMatrixDimensions(i1, i2);
            if (j1 < 0 || j2 >= ColumnCount) throw new EMatrixDimensions(j1, j2);
            // Inclusive bounds set the size: rows 1 to 3 with columns 0 to 1 produce a 3-by-2
            // matrix.
            int p = i2 - i1 + 1;
            int q = j2 - j1 + 1;
            bool[,] a = new bool[p, q];
            for (int i = i1; i <= i2; i++)
            {
                // Subtracting the lower bounds shifts each source cell to the result's origin, so
                // source cell (i1, j1) lands at (0, 0).
                for (int j = j1; j <= j2; j++) a[i - i1, j - j1] = Data[i, j];
            }
            return new BMatrix(a);
        }
        #endregion

        #region Transposed, Transposing, Inverse
        /// <summary>
        /// Switch the matrix's columns with its rows
        /// </summary>
        /// <returns>A new matrix which is the transpose of this one</returns>
        public BMatrix Transposed()
        {
            // s and r are the last row and column indices, so the result gets r+1 rows and s+1
            // columns. A 2-by-3 matrix becomes 3-by-2 with a[i, j] taken from Data[j, i], and null
            // Data gives an empty 0-by-0 result.
            int s = RowCount - 1;
            int r = ColumnCount - 1;
            bool[,] a = new bool[r + 1, s + 1];
            for (int i = 0; i <= r; i++)
            {
                for (int j = 0; j <= s; j++) a[i, j] = Data[j, i];
            }
            return new BMatrix(a);
        }
        /// <summary>
        /// Switch the matrix's columns with its rows
        /// </summary>
        public void Transpose()
        {
            int r = RowCount - 1;
            int c = ColumnCount - 1;
            // In-place transposition cannot change the shape of the existing array, so non-square
            // matrices throw EMatrixDimensions.
            if (r != c) throw new EMatrixDimensions(r + 1, c + 1);
            for (int i = 0; i <= r; i++)
            {
                // j starts past the diagonal so each off-diagonal pair is swapped exactly once;
                // visiting both (i,j) and (j,i) would swap each pair back. Diagonal entries stay
                // where they are.
                for (int j = i + 1; j <= r; j++)
                {
                    bool x = Data[i, j];
                    Data[i, j] = Data[j, i];
                    Data[j, i] = x;
                }
            }
        }
        /// <summary>
        /// Negate every component of the matrix
        /// </summary>
        public void Inverse()
        {
            // Negates in place, so every BMatrix sharing this Data array sees the flipped values.
            // Operator ! gives the same values in a new array and leaves its operand alone.
            for (int i = 0; i < RowCount; i++)
            {
                for (int j = 0; j < ColumnCount; j++) Data[i, j] = !Data[i, j];
            }
        }
        #endregion

        #region Matrix logic
        /// <summary>
        /// Returns a new matrix with every component flipped; the operand's array is read but not
        /// changed.
        /// </summary>
        public static BMatrix operator !(BMatrix v)
        {
            int m = v.RowCount, n = v.ColumnCount;
            // The parameterless struct constructor leaves Data null, so the array must be assigned
            // before any write.
            BMatrix M = new BMatrix();
            M.Data = new bool[m, n];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++) M.Data[i, j] = !v.Data[i, j];
            }
            return M;
        }
        /// <summary>
        /// Component-wise OR of two equal-sized matrices. A size mismatch throws EMatrixDimensions
        /// carrying both shapes before any result is allocated.
        /// </summary>
        public static BMatrix operator |(BMatrix v1, BMatrix v2)
        {
            int m = v1.RowCount, n = v1.ColumnCount;
            if (m != v2.RowCount || n != v2.ColumnCount) throw new EMatrixDimensions(m, n, v2.RowCount, v2.ColumnCount);
            BMatrix M = new BMatrix();
            M.Data = new bool[m, n];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++) M.Data[i, j] = v1.Data[i, j] || v2.Data[i, j];
            }
            return M;
        }
        /// <summary>
        /// With a scalar the result is all true when x is true, or a copy of v when x is false. No
        /// size check is needed since only one matrix is involved.
        /// </summary>
        public static BMatrix operator |(BMatrix v, bool x)
        {
            int m = v.RowCount, n = v.ColumnCount;
            BMatrix M = new BMatrix();
            M.Data = new bool[m, n];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++) M.Data[i, j] = v.Data[i, j] | x;
            }
            return M;
        }
        /// <summary>
        /// Gives the same result as the overload with the scalar on the right, so the scalar can be
        /// written first.
        /// </summary>
        public static BMatrix operator |(bool x, BMatrix v)
        {
            int m = v.RowCount, n = v.ColumnCount;
            BMatrix M = new BMatrix();
            M.Data = new bool[m, n];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++) M.Data[i, j] = x || v.Data[i, j];
            }
            return M;
        }
        /// <summary>
        /// Component-wise AND: only cells true in both inputs become true, and mismatched shapes
        /// throw as with OR.
        /// </summary>
        public static BMatrix operator &(BMatrix v1, BMatrix v2)
        {
            int m = v1.RowCount, n = v1.ColumnCount;
            if (m != v2.RowCount || n != v2.ColumnCount) throw new EMatrixDimensions(m, n, v2.RowCount, v2.ColumnCount);
            BMatrix M = new BMatrix();
            M.Data = new bool[m, n];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++) M.Data[i, j] = v1.Data[i, j] && v2.Data[i, j];
            }
            return M;
        }
        /// <summary>
        /// A true scalar copies v; a false scalar yields an all-false matrix of v's shape.
        /// </summary>
        public static BMatrix operator &(BMatrix v, bool x)
        {
            int m = v.RowCount, n = v.ColumnCount;
            BMatrix M = new BMatrix();
            M.Data = new bool[m, n];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++) M.Data[i, j] = v.Data[i, j] & x;
            }
            return M;
        }
        public static BMatrix operator &(bool x, BMatrix v)
        {
            int m = v.RowCount, n = v.ColumnCount;
            BMatrix M = new BMatrix();
            M.Data = new bool[m, n];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++) M.Data[i, j] = x && v.Data[i, j];
            }
            return M;
        }
        #endregion

        #region Multiply/Scale
        /// <summary>
        /// Uses the boolean matrix as a mask over a real matrix of the same shape, not as a matrix
        /// product: true keeps the real entry and false writes zero. Example: mask [true, false]
        /// times [2.5, 7] gives [2.5, 0].
        /// </summary>
        public static RMatrix operator *(BMatrix v, RMatrix x)
        {
            RMatrix y = new RMatrix();
            int m = v.RowCount, n = v.ColumnCount;
            // Shapes must match exactly, since each output cell is taken from the same position in
            // both inputs.
            if (m != x.RowCount || n != x.ColumnCount) throw new EMatrixDimensions(m, n, x.RowCount, x.ColumnCount);
            y.Data = new double[m, n];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++)
                {
                    if (v.Data[i, j]) y.Data[i, j] = x.Data[i, j];
                    else y.Data[i, j] = 0;
                }
            }
            return y;
        }
        /// <summary>
        /// Masking is symmetric, so this order delegates to the BMatrix-first overload.
        /// </summary>
        public static RMatrix operator *(RMatrix x, BMatrix v)
        {
            return v * x;
        }
        /// <summary>
        /// Builds a real matrix holding x where the mask is true and 0 elsewhere; with x = 1 this
        /// converts true/false to 1/0.
        /// </summary>
        public static RMatrix operator *(BMatrix v, double x)
        {
            RMatrix y = new RMatrix();
            int m = v.RowCount, n = v.ColumnCount;
            y.Data = new double[m, n];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++)
                {
                    if (v.Data[i, j]) y.Data[i, j] = x;
                    else y.Data[i, j] = 0;
                }
            }
            return y;
        }
        public static RMatrix operator *(double x, BMatrix v)
        {
            return v * x;
        }
        /// <summary>
        /// Complex counterpart of the real masking operator: true copies the complex entry and
        /// false stores Complex.Zero.
        /// </summary>
        public static CMatrix operator *(BMatrix v, CMatrix x)
        {
            CMatrix y = new CMatrix();
            int m = v.RowCount, n = v.ColumnCount;
            if (m != x.RowCount || n != x.ColumnCount) throw new EMatrixDimensions(m, n, x.RowCount, x.ColumnCount);
            y.Data = new System.Numerics.Complex[m, n];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++)
                {
                    if (v.Data[i, j]) y.Data[i, j] = x.Data[i, j];
                    else y.Data[i, j] = System.Numerics.Complex.Zero;
                }
            }
            return y;
        }
        public static CMatrix operator *(CMatrix x, BMatrix v)
        {
            return v * x;
        }
        /// <summary>
        /// Fills a new complex matrix with x at true positions and Complex.Zero at the rest.
        /// </summary>
        public static CMatrix operator *(BMatrix v, System.Numerics.Complex x)
        {
            CMatrix y = new CMatrix();
            int m = v.RowCount, n = v.ColumnCount;
            y.Data = new System.Numerics.Complex[m, n];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++)
                {
                    if (v.Data[i, j]) y.Data[i, j] = x;
                    else y.Data[i, j] = System.Numerics.Complex.Zero;
                }
            }
            return y;
        }
        public static CMatrix operator *(System.Numerics.Complex x, BMatrix v)
        {
            return v * x;
        }
        #endregion

        #region Relational operators
        #region Real matrix, real matrix or scalar
        /// <summary>
        /// The comparisons are static methods rather than operators. Each compares cell by cell and
        /// returns a mask of the operand's shape, and the two-matrix forms throw EMatrixDimensions
        /// on unequal shapes.
        /// </summary>
        public static BMatrix GreaterThan(RMatrix v1, RMatrix v2)
        {
            int m = v1.RowCount, n = v1.ColumnCount;
            if (m != v2.RowCount || n != v2.ColumnCount) throw new EMatrixDimensions(m, n, v2.RowCount, v2.ColumnCount);
            BMatrix M = new BMatrix();
            M.Data = new bool[m, n];
            for (int i = 0; i < m; i++)
            {
                // Standard double comparison applies, so any cell where either side is NaN
                // compares false.
                for (int j = 0; j < n; j++) M.Data[i, j] = v1.Data[i, j] > v2.Data[i, j];
            }
            return M;
        }
        /// <summary>
        /// Compares every cell against the same scalar; the result has v's shape and no dimension
        /// check is made.
        /// </summary>
        public static BMatrix GreaterThan(RMatrix v, double x)
        {
            int m = v.RowCount, n = v.ColumnCount;
            BMatrix M = new BMatrix();
            M.Data = new bool[m, n];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++) M.Data[i, j] = v.Data[i, j] > x;
            }
            return M;
        }
        /// <summary>
        /// The scalar is the left operand, so each cell holds x &gt; v, the same as LessThan(v, x).
        /// </summary>
        public static BMatrix GreaterThan(double x, RMatrix v)
        {
            int m = v.RowCount, n = v.ColumnCount;
            BMatrix M = new BMatrix();
            M.Data = new bool[m, n];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++) M.Data[i, j] = x > v.Data[i, j];
            }
            return M;
        }
        /// <summary>
        /// Cells holding equal values are true here but false in GreaterThan.
        /// </summary>
        public static BMatrix GreaterThanOrEqual(RMatrix v1, RMatrix v2)
        {
            int m = v1.RowCount, n = v1.ColumnCount;
            if (m != v2.RowCount || n != v2.ColumnCount) throw new EMatrixDimensions(m, n, v2.RowCount, v2.ColumnCount);
            BMatrix M = new BMatrix();
            M.Data = new bool[m, n];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++) M.Data[i, j] = v1.Data[i, j] >= v2.Data[i, j];
            }
            return M;
        }
        public static BMatrix GreaterThanOrEqual(RMatrix v, double x)
        {
            int m = v.RowCount, n = v.ColumnCount;
            BMatrix M = new BMatrix();
            M.Data = new bool[m, n];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++) M.Data[i, j] = v.Data[i, j] >= x;
            }
            return M;
        }
        public static BMatrix GreaterThanOrEqual(double x, RMatrix v)
        {
            int m = v.RowCount, n = v.ColumnCount;
            BMatrix M = new BMatrix();
            M.Data = new bool[m, n];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++) M.Data[i, j] = x >= v.Data[i, j];
            }
            return M;
        }

        /// <summary>
        /// LessThan(v1, v2) matches GreaterThan(v2, v1) cell for cell.
        /// </summary>
        public static BMatrix LessThan(RMatrix v1, RMatrix v2)
        {
            int m = v1.RowCount, n = v1.ColumnCount;
            if (m != v2.RowCount || n != v2.ColumnCount) throw new EMatrixDimensions(m, n, v2.RowCount, v2.ColumnCount);
            BMatrix M = new BMatrix();
            M.Data = new bool[m, n];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++) M.Data[i, j] = v1.Data[i, j] < v2.Data[i, j];
            }
            return M;
        }
        public static BMatrix LessThan(RMatrix v, double x)
        {
            int m = v.RowCount, n = v.ColumnCount;
            BMatrix M = new BMatrix();
            M.Data = new bool[m, n];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++) M.Data[i, j] = v.Data[i, j] < x;
            }
            return M;
        }
        public static BMatrix LessThan(double x, RMatrix v)
        {
            int m = v.RowCount, n = v.ColumnCount;
            BMatrix M = new BMatrix();
            M.Data = new bool[m, n];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++) M.Data[i, j] = x < v.Data[i, j];
            }
            return M;
        }
        /// <summary>
        /// This differs from the negation of GreaterThan only where NaN appears: a NaN cell is
        /// false in both.
        /// </summary>
        public static BMatrix LessThanOrEqual(RMatrix v1, RMatrix v2)
        {
            int m = v1.RowCount, n = v1.ColumnCount;
            if (m != v2.RowCount || n != v2.ColumnCount) throw new EMatrixDimensions(m, n, v2.RowCount, v2.ColumnCount);
            BMatrix M = new BMatrix();
            M.Data = new bool[m, n];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++) M.Data[i, j] = v1.Data[i, j] <= v2.Data[i, j];
            }
            return M;
        }
        public static BMatrix LessThanOrEqual(RMatrix v, double x)
        {
            int m = v.RowCount, n = v.ColumnCount;
            BMatrix M = new BMatrix();
            M.Data = new bool[m, n];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++) M.Data[i, j] = v.Data[i, j] <= x;
            }
            return M;
        }
        public static BMatrix LessThanOrEqual(double x, RMatrix v)
        {
            int m = v.RowCount, n = v.ColumnCount;
            BMatrix M = new BMatrix();
            M.Data = new bool[m, n];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++) M.Data[i, j] = x <= v.Data[i, j];
            }
            return M;
        }

        /// <summary>
        /// Doubles are compared exactly here, so values that differ only by rounding compare false;
        /// ApproxEqual allows for that.
        /// </summary>
        public static BMatrix Equal(RMatrix v1, RMatrix v2)
        {
            int m = v1.RowCount, n = v1.ColumnCount;
            if (m != v2.RowCount || n != v2.ColumnCount) throw new EMatrixDimensions(m, n, v2.RowCount, v2.ColumnCount);
            BMatrix M = new BMatrix();
            M.Data = new bool[m, n];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++) M.Data[i, j] = v1.Data[i, j] == v2.Data[i, j];
            }
            return M;
        }
        public static BMatrix Equal(RMatrix v, double x)
        {
            int m = v.RowCount, n = v.ColumnCount;
            BMatrix M = new BMatrix();
            M.Data = new bool[m, n];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++) M.Data[i, j] = v.Data[i, j] == x;
            }
            return M;
        }
        public static BMatrix Equal(double x, RMatrix v)
        {
            int m = v.RowCount, n = v.ColumnCount;
            BMatrix M = new BMatrix();
            M.Data = new bool[m, n];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++) M.Data[i, j] = x == v.Data[i, j];
            }
            return M;
        }
        /// <summary>
        /// Written as the negation of ==, so a NaN cell, which is never equal to anything, comes
        /// out true.
        /// </summary>
        public static BMatrix NotEqual(RMatrix v1, RMatrix v2)
        {
            int m = v1.RowCount, n = v1.ColumnCount;
            if (m != v2.RowCount || n != v2.ColumnCount) throw new EMatrixDimensions(m, n, v2.RowCount, v2.ColumnCount);
            BMatrix M = new BMatrix();
            M.Data = new bool[m, n];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++) M.Data[i, j] = !(v1.Data[i, j] == v2.Data[i, j]);
            }
            return M;
        }
        public static BMatrix NotEqual(RMatrix v, double x)
        {
            int m = v.RowCount, n = v.ColumnCount;
            BMatrix M = new BMatrix();
            M.Data = new bool[m, n];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++) M.Data[i, j] = !(v.Data[i, j] == x);
            }
            return M;
        }
        public static BMatrix NotEqual(double x, RMatrix v)
        {
            int m = v.RowCount, n = v.ColumnCount;
            BMatrix M = new BMatrix();
            M.Data = new bool[m, n];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++) M.Data[i, j] = !(x == v.Data[i, j]);
            }
            return M;
        }

        /// <summary>
        /// Two cells count as equal when their absolute difference is at most RMatrix.Precision.
        /// For example, 0.1+0.2 and 0.3 differ by about 5.6e-17, so they match whenever Precision
        /// is at least that gap, though Equal reports false.
        /// </summary>
        public static BMatrix ApproxEqual(RMatrix v1, RMatrix v2)
        {
            BMatrix M = new BMatrix();
            int m = v1.RowCount, n = v1.ColumnCount;
            if (m != v2.RowCount || n != v2.ColumnCount) throw new EMatrixDimensions(m, n, v2.RowCount, v2.ColumnCount);
            M.Data = new bool[m, n];
            for (int i = 0; i < m; i++)
            {
                // The absolute difference makes the test symmetric in the two operands. The bound
                // is inclusive, so a difference exactly equal to Precision counts as equal.
                for (int j = 0; j < n; j++) M.Data[i, j] = (Math.Abs(v1.Data[i, j] - v2.Data[i, j]) <= RMatrix.Precision);
            }
            return M;
        }
        public static BMatrix ApproxEqual(RMatrix v, double x)
        {
            BMatrix M = new BMatrix();
            int m = v.RowCount, n = v.ColumnCount;
            M.Data = new bool[m, n];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++) M.Data[i, j] = (Math.Abs(v.Data[i, j] - x) <= RMatrix.Precision);
            }
            return M;
        }
        public static BMatrix ApproxEqual(double x, RMatrix v)
        {
            BMatrix M = new BMatrix();
            int m = v.RowCount, n = v.ColumnCount;
            M.Data = new bool[m, n];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++) M.Data[i, j] = (Math.Abs(x - v.Data[i, j]) <= RMatrix.Precision);
            }
            return M;
        }
        /// <summary>
        /// For ordinary numbers this is the exact complement of ApproxEqual, using &gt; where
        /// ApproxEqual uses &lt;=. A NaN cell gives NaN from Abs and fails both tests, so it is
        /// false in ApproxEqual and ApproxNotEqual alike.
        /// </summary>
        public static BMatrix ApproxNotEqual(RMatrix v1, RMatrix v2)
        {
            BMatrix M = new BMatrix();
            int m = v1.RowCount, n = v1.ColumnCount;
            if (m != v2.RowCount || n != v2.ColumnCount) throw new EMatrixDimensions(m, n, v2.RowCount, v2.ColumnCount);
            M.Data = new bool[m, n];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++) M.Data[i, j] = (Math.Abs(v1.Data[i, j] - v2.Data[i, j]) > RMatrix.Precision);
            }
            return M;
        }
        public static BMatrix ApproxNotEqual(RMatrix v, double x)
        {
            BMatrix M = new BMatrix();
            int m = v.RowCount, n = v.ColumnCount;
            M.Data = new bool[m, n];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++) M.Data[i, j] = (Math.Abs(v.Data[i, j] - x) > RMatrix.Precision);
            }
            return M;
        }
        /// <summary>
        /// Scalar-first form; because the absolute difference is symmetric, it matches
        /// ApproxNotEqual(v, x).
        /// </summary>
        public static BMatrix ApproxNotEqual(double x, RMatrix v)
        {
            BMatrix M = new BMatrix();
            int m = v.RowCount, n = v.ColumnCount;
            M.Data = new bool[m, n];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++) M.Data[i, j] = (Math.Abs(x - v.Data[i, j]) > RMatrix.Precision);
            }
            return M;
        }
        #endregion
        #endregion
    }
}
