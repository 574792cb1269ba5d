using System;
using System.Numerics;

namespace Mathematics.LA {
    /// <summary>
    /// CMatrix is a value type, but Data is a reference to a two-dimensional array. Copying a
    /// CMatrix copies only that reference, so every copy sees changes made through SetRow,
    /// SetColumn, Transpose, Conjugate, Scale and AddValue. The same holds for an array handed to
    /// the sharing constructor. A default instance has a null Data, which RowCount and ColumnCount
    /// report as 0 by 0.
    /// </summary>
    public struct CMatrix {
        /// <summary>
        /// A storage representation of a complex matrix by means of a two dimensional array.
        ///	NOTE: this public field is not recommended to be used directly
        /// </summary>
        public Complex[,] Data;

        /// <summary>
        /// Initializes a new instance of the <see cref="CMatrix"/> struct.
        /// The size of the created matrix still has to be filled up. The indices in the range [0...<paramref name="m"/>-1, 0...<paramref name="n"/>-1] are accessible.
        /// </summary>
        /// <param name="m">Amount of rows in the matrix to be created.</param>
        /// <param name="n">Amount of columns in the matrix to be created.</param>
        public CMatrix(int m, int n) {
            // Every element starts as Complex zero. A negative m or n makes the array allocation
            // throw an OverflowException.
            Data = new Complex[m, n];

        }
        /// <summary>
        /// Initializes a new instance of the <see cref="CMatrix"/> struct.
        /// </summary>
        /// <param name="m">The amount of rows.</param>
        /// <param name="n">The amount of columns.</param>
        /// <param name="value">The constant value to which each element of the matrix will be set.</param>
        public CMatrix(int m, int n, Complex value) {
            // Every element receives the same value. With a size of zero the loops do nothing and
            // an empty matrix results.
            Data = new Complex[m, n];
            for (int i = 0; i < m; i++) {
                for (int j = 0; j < n; j++) {
                    Data[i, j] = value;
                }
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="CMatrix"/> struct.
        /// </summary>
        /// <param name="n">The amount of columns and rows.</param>
        /// <param name="value">The constant value to which each diagonal element of the matrix will be set. Every other element will be set to the value of 0.0.</param>
        public CMatrix(int n, Complex value) {
            // Only the diagonal is set; all other elements keep the array default of zero, so a
            // value of 1 gives the identity matrix.
            Data = new Complex[n, n];
            for (int i = 0; i < n; i++) {
                Data[i, i] = value;
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="CMatrix"/> struct as an anti-diagonal matrix.
        /// </summary>
        /// <param name="antidiag">Distinguishes this constructor; an anti-diagonal matrix is always created.</param>
        /// <param name="n">The amount of columns and rows.</param>
        /// <param name="value">The constant value to which each anti-diagonal element of the matrix will be set. Every other element will be set to the value of 0.0.</param>
        public CMatrix(bool antidiag, int n, Complex value) {
            Data = new Complex[n, n];
            for (int i = 0; i < n; i++) {
                // Sets row n - 1 - i in column i. For n = 3 the set elements are [2, 0], [1, 1]
                // and [0, 2], and all others keep the array default of zero. The antidiag flag is
                // never read; it only separates this overload from CMatrix(int, Complex).
                Data[n - i - 1, i] = value;
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="CMatrix"/> struct.
        /// NOTE: by making use of this constructor, the given object is transferred to be managed by this struct.
        /// Inside it this method, no copy is made, the given matrix will be directly used and accessed.
        /// If the original matrix will still be accessed in the future, it is advisable to consider to call the "deep copy" constructor instead
        /// </summary>
        /// <param name="a">A two dimensional array to which this instance should refer.
        /// WARNING: No copy of the array is created. Instead this package directly makes use of the argument in further manipulation of the array. Hence, the original array in the original context will be changed as well.
        /// If this is unwanted, please consider the "deep copy" constructor.</param>
        public CMatrix(Complex[,] a) {
            // The array is shared, not copied. Later changes made through this matrix show up in
            // a, and changes to a show up here. A null a is accepted and gives a matrix whose
            // counts are 0 by 0.
            Data = a;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="CMatrix"/> struct.
        /// NOTE: by making use of this constructor, the contents of the given matrix is copied into a new created object.
        /// If it is unlikely that the original matrix will be accessed anymore in the future, it either might be more efficient not to make use
        /// of constructor, or consider to call the "Shallow copy" constructor instead.
        /// </summary>
        /// <param name="Source">The matrix from which the contents should be copied.</param>
        public CMatrix(CMatrix Source) {
            // Copying from a default CMatrix gives a new 0 by 0 array, since the counts of a null
            // Data are 0. The result never shares storage with Source.
            int rows = Source.RowCount;
            int cols = Source.ColumnCount;
            Data = new Complex[rows, cols];
            for (int r = 0; r < rows; r++) {
                for (int c = 0; c < cols; c++) {
                    Data[r, c] = Source.Data[r, c];
                }
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="CMatrix"/> struct.
        /// NOTE: by making use of this constructor, the contents of the given matrix is copied into a newly created object.
        /// </summary>
        /// <param name="re">The real part of this complex valued matrix.</param>
        public CMatrix(double[,] re) {
            // WARNING: The following results in a "deep" copy (that is, the contents of the given matrix is copied to a new object).
            RMatrix v = new RMatrix(re);
            // The sizes come from v, while the element values are read directly from re. Every
            // imaginary part is set to 0.
            int rows = v.RowCount;
            int cols = v.ColumnCount;
            Data = new Complex[rows, cols];
            // Copy the data from the double[,] to Complex[,]
            for (int r = 0; r < rows; r++) {
                for (int c = 0; c < cols; c++) {
                    Data[r, c] = new Complex(re[r, c], 0.0);
                }
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="CMatrix"/> struct.
        /// NOTE: by making use of this constructor, the contents of the given matrices are copied into a newly created object.
        /// </summary>
        /// <param name="re">The real part of this complex valued matrix.</param>
        /// <param name="im">The imaginary part of this complex valued matrix.</param>
        public CMatrix(double[,] re, double[,] im) {
            // WARNING: The following results in a "deep" copy (that is, the contents of the given matrix is copied to a new object).
            RMatrix v = new RMatrix(re);
            int rows = v.RowCount;
            int cols = v.ColumnCount;
            // The following just to ensure the given dimensions correspond.
            RMatrix u = new RMatrix(im); if (rows != u.RowCount || cols != u.ColumnCount) throw new EMatrixDimensions(rows, cols, u.RowCount, u.ColumnCount);
            Data = new Complex[rows, cols];
            for (int r = 0; r < rows; r++) {
                for (int c = 0; c < cols; c++) {
                    // Element [r, c] pairs re[r, c] as its real part with im[r, c] as its
                    // imaginary part.
                    Data[r, c] = new Complex(re[r, c], im[r, c]);
                }
            }
        }

        /// <summary>
        /// Gets the amount of rows in the current matrix.
        /// </summary>
        /// <value>
        /// The amount of rows.
        /// </value>
        public int RowCount {
            get {
                // A default CMatrix has no array. Reporting 0 here makes every loop bounded by
                // RowCount run zero times instead of throwing.
                if (Data == null) { return 0; }
                return Data.GetLength(0);
            }
        }
        /// <summary>
        /// Gets the amount of columns in the current matrix.
        /// </summary>
        /// <value>
        /// The amount of columns.
        /// </value>
        public int ColumnCount {
            get {
                // Same rule as RowCount: a null Data counts as zero columns.
                if (Data == null) { return 0; }
                return Data.GetLength(1);
            }
        }

        /// <summary>
        /// Retrieves a vector representation of the indicated row.
        /// WARNING: this method constructs a copy of the row. If the original matrix is to be adjusted, the user is better advised to use the array access (property)
        /// </summary>
        /// <param name="index">The index of the row to retrieve.</param>
        /// <returns>The retrieved row in a vector format.</returns>
        public CVector GetRow(int index) {
            // The index is checked against the row count. The returned vector holds a copy, so
            // changing it does not alter this matrix.
            if (index < 0 || index >= RowCount) { throw new ERowIndex(index); }
            int cols = ColumnCount;
            Complex[] v = new Complex[cols];
            for (int c = 0; c < cols; c++) {
                v[c] = Data[index, c];
            }
            return new CVector(v);
        }
        /// <summary>
        /// This methods sets the values of an indicated row of this matrix.
        /// The values of the given vector are copied into the row.
        /// </summary>
        /// <param name="index">The index of the row to set.</param>
        /// <param name="Value">The values to which the row of this matrix should be set.</param>
        public void SetRow(int index, CVector Value) {
            // The index is checked before the length, so a bad index is reported even when the
            // vector length is also wrong. The vector must have exactly ColumnCount elements.
            if (index < 0 || index >= RowCount) { throw new ERowIndex(index); }
            int cols = ColumnCount;
            if (Value.Length != cols) { throw new EVectorDimensions(Value.Length, ColumnCount); }
            for (int c = 0; c < cols; c++) {
                // Values are copied one by one, so the vector and the matrix stay independent
                // afterwards.
                Data[index, c] = Value.Data[c];
            }
        }
        /// <summary>
        /// Retrieves a vector representation of the indicated column.
        /// WARNING: this method constructs a copy of the column. If the original matrix is to be adjusted, the user is better advised to use the array access (property)
        /// </summary>
        /// <param name="index">The index of the column to retrieve.</param>
        /// <returns>The retrieved column in a vector format.</returns>
        public CVector GetColumn(int index) {
            // The index is checked against the column count. The returned vector is a copy with
            // one entry per row.
            if (index < 0 || index >= ColumnCount) { throw new EColumnIndex(index); }
            int rows = RowCount;
            Complex[] v = new Complex[rows];
            for (int r = 0; r < rows; r++) {
                v[r] = Data[r, index];
            }
            return new CVector(v);
        }
        /// <summary>
        /// This methods sets the values of an indicated column of this matrix.
        /// The values of the given vector are copied into the column.
        /// </summary>
        /// <param name="index">The index of the column to set.</param>
        /// <param name="Value">The values to which the column of this matrix should be set.</param>
        public void SetColumn(int index, CVector Value) {
            // The index is checked before the length. The vector must have exactly RowCount
            // elements.
            if (index < 0 || index >= ColumnCount) { throw new EColumnIndex(index); }
            int rows = RowCount;
            if (Value.Length != rows) { throw new EVectorDimensions(Value.Length, RowCount); }
            for (int r = 0; r < rows; r++) {
                Data[r, index] = Value.Data[r];
            }
        }
        /// <summary>
        /// Gets the main diagonal of this matrix.
        /// </summary>
        /// <returns></returns>
        public CVector Diagonal() {
            int rows = RowCount;
            int cols = ColumnCount;
            int n;
            // On a non-square matrix the diagonal has as many elements as the smaller dimension. A
            // 2 by 3 matrix gives the elements [0, 0] and [1, 1].
            if (rows < cols) { n = rows; }
            else { n = cols; }
            Complex[] v = new Complex[n];
            for (int i = 0; i < n; i++) {
                v[i] = Data[i, i];
            }
            return new CVector(v);
        }
        /// <summary>
        /// Gets the anti-diagonal of this (quadratic) matrix.
        /// </summary>
        /// <returns></returns>
        public CVector AntiDiag() {
            int rows = RowCount;
            int cols = ColumnCount;
            // The anti-diagonal is taken only from square matrices; any other shape throws with
            // the actual sizes.
            if (rows != cols) { throw new EMatrixDimensions(rows, cols); }
            Complex[] v = new Complex[rows];
            for (int i = 0; i < rows; i++) {
                // Element i is read from row n - 1 - i, column i, so the vector runs from the
                // bottom-left corner to the top-right. Example for a 3 by 3 matrix: [2, 0], [1,
                // 1], [0, 2].
                v[i] = Data[(rows - i - 1), i];
            }
            return new CVector(v);
        }
        /// <summary>
        /// Produces a minor of this matrix by omitting the values at the indicated row and the indicated column.
        /// WARNING: this method constructs a copy of the minoredmatrix. If the original matrix is to be adjusted, the user is better advised not to make use of this method.
        /// </summary>
        /// <param name="row">The row to minor.</param>
        /// <param name="column">The column to minor.</param>
        /// <returns>The minored matrix.</returns>
        public CMatrix GetMinor(int row, int column) {
            // Retrieve the dimensions of the original matrix.
            int r = RowCount - 1;
            // r and c are the row and column counts of the result, so valid indices to remove run
            // from 0 to r and from 0 to c. A 1 by 1 matrix gives a 0 by 0 minor.
            if (row < 0 || row > r) { throw new ERowIndex(row); }
            int c = ColumnCount - 1;
            if (column < 0 || column > c) { throw new EColumnIndex(column); }
            // Create a new one with a height minored by one to the current matrix.
            Complex[,] v = new Complex[r, c];
            // Rows above the removed row keep their index. Within them, columns left of the
            // removed column keep their index, and those right of it shift one place to the left.
            for (int i = 0; i < row; i++) {
                for (int j = 0; j < column; j++) {
                    v[i, j] = Data[i, j];
                }
                for (int j = column; j < c; j++) {
                    v[i, j] = Data[i, j + 1];
                }
            }
            // Rows below the removed row are read from one row further down (ip), with the same
            // column shift. Example: removing row 1 and column 1 of a 3 by 3 matrix keeps only the
            // four corner elements.
            for (int i = row; i < r; i++) {
                int ip = i + 1;
                for (int j = 0; j < column; j++) {
                    v[i, j] = Data[ip, j];
                }
                for (int j = column; j < c; j++) {
                    v[i, j] = Data[ip, j + 1];
                }
            }
            return new CMatrix(v);
        }
        /// <summary>
        /// Gets a sub-matrix from this instance selected by the given range indices.
        /// </summary>
        /// <param name="i1">The first index of the row from which sub-matrix should be made of.</param>
        /// <param name="i2">The last index of the row from which the sub-matrix should be made of.</param>
        /// <param name="j1">The first index of the column from which the sub-matrix should be made of.</param>
        /// <param name="j2">The last index of the column from which the sub-matrix should be made of.</param>
        /// <returns></returns>
        public CMatrix Range(int i1, int i2, int j1, int j2) {
            // Both bounds are inclusive, so the result has i2 - i1 + 1 rows and j2 - j1 + 1
            // columns. For example, i1 = 1 and i2 = 2 on a 4-row matrix takes rows 1 and 2. Unlike
            // the other checks, the exception carries the requested bounds, not the matrix sizes.
            if (i1 < 0 || i2 >= RowCount) { throw new EMatrixDimensions(i1, i2); }
            if (j1 < 0 || j2 >= ColumnCount) { throw new EMatrixDimensions(j1, j2); }
            int r = i2 - i1 + 1;
            int c = j2 - j1 + 1;
            Complex[,] v = new Complex[r, c];
            for (int i = i1; i <= i2; i++) {
                for (int j = j1; j <= j2; j++) {
                    // Indices are shifted by i1 and j1 so that the sub-matrix starts at [0, 0].
                    // The result is a new array, independent of this matrix.
                    v[i - i1, j - j1] = Data[i, j];
                }
            }
            return new CMatrix(v);
        }
        /// <summary>
        /// Gets a new matrix that is the transposition of the current matrix.
        /// WARNING: this method constructs a transposed copy of the original. If the original matrix is to be adjusted, the user is better advised to use the array access (property)
        /// </summary>
        /// <returns></returns>
        public CMatrix Transposed() {
            // rows and cols hold the last valid indices. The result has cols + 1 rows and rows + 1
            // columns, so a 2 by 3 matrix becomes 3 by 2. An empty matrix gives an empty result.
            int rows = RowCount - 1;
            int cols = ColumnCount - 1;
            Complex[,] v = new Complex[cols + 1, rows + 1];
            for (int j = 0; j <= cols; j++) {
                for (int i = 0; i <= rows; i++) {
                    v[j, i] = Data[i, j];
                }
            }
            return new CMatrix(v);
        }
        /// <summary>
        /// This method transposes the current (quadratic) matrix.
        /// WARNING: this method directly affects the information contained within the current instance! 
        /// In case of doubt consider to:
        /// - store this transposed matrix in a different one instance
        /// - use the method "Transposed()" instead
        /// </summary>
        public void Transpose() {
            int rows = RowCount - 1;
            int cols = ColumnCount - 1;
            // An in-place transpose needs a square matrix, because the shape of the array cannot
            // change. The exception reports the real sizes, hence the + 1 on each last index.
            if (rows != cols) { throw new EMatrixDimensions(rows + 1, cols + 1); }
            for (int i = 0; i <= rows; i++) {
                // Starting j at i + 1 visits each pair above the diagonal exactly once. If j ran
                // over the whole row, every pair would be swapped twice and the matrix would come
                // back unchanged. Diagonal elements never move.
                for (int j = i + 1; j <= rows; j++) {
                    Complex temp = Data[i, j];
                    Data[i, j] = Data[j, i];
                    Data[j, i] = temp;
                }
            }
        }
        /// <summary>
        /// Scales the linear space.
        /// </summary>
        /// <param name="f">The factor with which to scale.</param>
        public void Scale(Complex f) {
            // This works in place on the shared array, so every copy of this struct sees the
            // scaled values. An empty matrix is left as it is.
            int r1 = RowCount - 1;
            int c1 = ColumnCount - 1;
            for (int i = 0; i <= r1; i++) {
                for (int j = 0; j <= c1; j++) {
                    Data[i, j] = f * Data[i, j];
                }
            }
        }
        /// <summary>
        /// Summates the the elements of each column.
        /// </summary>
        public CVector Sum() {
            int rows = RowCount;
            int cols = ColumnCount;
            // Each column is summed top to bottom, giving one entry per column. Example: [[1, 2],
            // [3, 4]] gives [4, 6]. A matrix with no rows gives a vector of zeros of length
            // ColumnCount.
            CVector v = new CVector(cols, (Complex)0.0);
            for (int i = 0; i < rows; i++) {
                for (int j = 0; j < cols; j++) {
                    v.Data[j] += Data[i, j];
                }
            }
            return v;
        }
        /// <summary>
        /// Product of the the elements of each column.
        /// </summary>
        public CVector Product() {
            int rows = RowCount;
            int cols = ColumnCount;
            // Starting from 1 means a matrix with no rows gives a vector of ones. Example: [[1,
            // 2], [3, 4]] gives [3, 8].
            CVector v = new CVector(cols, (Complex)1.0);
            for (int i = 0; i < rows; i++) {
                for (int j = 0; j < cols; j++) {
                    v.Data[j] *= Data[i, j];
                }
            }
            return v;
        }
        /// <summary>
        /// Cumulative summation of the the elements along each row.
        /// </summary>
        public CMatrix CumSum() {
            int rows = RowCount;
            int cols = ColumnCount;
            CMatrix res = new CMatrix(rows, cols);
            // Without this return, a matrix with rows but no columns would index column 0 below
            // and throw. The empty result already has the requested shape.
            if (rows == 0 || cols == 0) { return res; }
            for (int i = 0; i < rows; i++) {
                // The first column is copied as is, and each later element adds the current input
                // to the running total of its row. Example: the row [1, 2, 3] gives [1, 3, 6].
                res.Data[i, 0] = Data[i, 0];
                for (int j = 1; j < cols; j++) {
                    res.Data[i, j] = res.Data[i, j - 1] + Data[i, j];
                }
            }
            return res;
        }
        /// <summary>
        /// Cumulative product of the the elements along each row.
        /// </summary>
        public CMatrix CumProduct() {
            int rows = RowCount;
            int cols = ColumnCount;
            CMatrix res = new CMatrix(rows, cols);
            // Same guard as in CumSum: with zero columns, reading column 0 below would throw.
            if (rows == 0 || cols == 0) { return res; }
            for (int i = 0; i < rows; i++) {
                // Each later element multiplies the running product of its row by the current
                // input. Example: the row [2, 3, 4] gives [2, 6, 24]. A zero element makes every
                // later entry of that row zero.
                res.Data[i, 0] = Data[i, 0];
                for (int j = 1; j < cols; j++) {
                    res.Data[i, j] = res.Data[i, j - 1] * Data[i, j];
                }
            }
            return res;
        }
        /// <summary>
        /// Conjugates this matrix.
        /// WARNING: this method constructs a copy of the conjugated matrix. If the original matrix is to be adjusted, the user is better advised to alter the values directly.
        /// </summary>
        /// <returns></returns>
        public CMatrix Conjugated() {
            // A new array is filled and this matrix is left unchanged. Example: 1 + 2i becomes 1 -
            // 2i.
            int rows = RowCount - 1;
            int cols = ColumnCount - 1;
            Complex[,] v = new Complex[rows + 1, cols + 1];
            for (int i = 0; i <= rows; i++) {
                for (int j = 0; j <= cols; j++) {
                    v[i, j] = Complex.Conjugate(Data[i, j]);
                }
            }
            return new CMatrix(v);
        }
        /// <summary>
        /// This method conjugates the current matrix. WARNING: this method directly affects the information contained within the current instance! 
        /// In case of doubt consider to:
        /// - store this conjugated matrix in a different one instance
        /// - use the method "Conjugated()" instead
        /// </summary>
        public void Conjugate() {
            // This conjugates in place on the shared array, so the change is visible through every
            // copy of this struct.
            int rows = RowCount - 1;
            int cols = ColumnCount - 1;
            for (int i = 0; i <= rows; i++) {
                for (int j = 0; j <= cols; j++) {
                    Data[i, j] = Complex.Conjugate(Data[i, j]);
                }
            }
        }
        /// <summary>
        /// Gets the modulus of this instance by creating a new real valued matrix of the outcome.
        /// WARNING: this method constructs a copy of the modulus matrix. 
        /// If the original matrix is to be adjusted, the user is better advised to use the array access (property)
        /// </summary>
        /// <returns></returns>
        public RMatrix Modulus() {
            int rows = RowCount - 1;
            int cols = ColumnCount - 1;
            double[,] v = new double[rows + 1, cols + 1];
            for (int i = 0; i <= rows; i++) {
                for (int j = 0; j <= cols; j++) {
                    // Each element becomes its magnitude. Example: 3 + 4i gives 5.
                    v[i, j] = Data[i, j].Magnitude;
                }
            }
            return new RMatrix(v);
        }
        /// <summary>
        /// Computes the trace of this quadratic matrix (i.e. the summation of all its diagonal elements)
        /// </summary>
        /// <returns></returns>
        public Complex Trace() {
            int n = RowCount;
            // Only square matrices have a trace. A 0 by 0 matrix passes the check and gives zero.
            if (n != ColumnCount) {
                throw new EMatrixDimensions(RowCount, ColumnCount);
            }
            Complex res = Complex.Zero;
            for (int i = 0; i < n; i++) {
                res += Data[i, i];
            }
            return res;
        }
        /// <summary>
        /// Funcs the specified function to the certain matrix.
        /// </summary>
        /// <param name="v">The matrix to be altered.</param>
        /// <param name="f">The delegate function to be applied to.</param>
        /// <returns></returns>
        public static CMatrix Func(CMatrix v, ComplexFunc1D f) {
            // f is called once per element in row-major order, and the input matrix is never
            // changed. If f throws, the partly filled local array is simply dropped.
            int rows = v.RowCount;
            int cols = v.ColumnCount;
            Complex[,] qdata = new Complex[rows, cols];
            // Function is applied to each individual element for all its elements
            for (int a = 0; a < rows; a++) {
                for (int b = 0; b < cols; b++) {
                    qdata[a, b] = f(v.Data[a, b]);
                }
            }
            // All the elements are put together within a new matrix
            return new CMatrix(qdata);
        }
        /// <summary>
        /// Funcs the specified function to both certain matrices.
        /// </summary>
        /// <param name="v1">The first matrix to be altered.</param>
        /// <param name="v2">The second matrix to be altered.</param>
        /// <param name="f">The delegate function to be applied to.</param>
        /// <returns></returns>
        public static CMatrix Func(CMatrix v1, CMatrix v2, ComplexFunc2D f) {
            // Ensure that the matrices match in dimensions
            int ra = v1.RowCount;
            int ca = v1.ColumnCount;
            int rb = v2.RowCount;
            int cb = v2.ColumnCount;
            // The shapes must match exactly; no broadcasting of rows or columns is done.
            if (ra != rb || ca != cb) throw new EMatrixDimensions(ra, ca, rb, cb);
            // The function f is applied to each individual element for all the respectives elements in the matrices
            Complex[,] qdata = new Complex[ra, ca];
            for (int a = 0; a < ra; a++) {
                for (int b = 0; b < ca; b++) {
                    // f receives the elements at the same position in v1 and v2, in that order.
                    qdata[a, b] = f(v1.Data[a, b], v2.Data[a, b]);
                }
            }
            // All the elements are put together within a new matrix
            return new CMatrix(qdata);
        }
        /// <summary>
        /// Gets the real-valued matrix of the real parts of this complex valued matrix.
        /// </summary>
        /// <returns></returns>
        public RMatrix Re() {
            // The real parts are copied into a new array, independent of this matrix.
            int rows = RowCount - 1;
            int cols = ColumnCount - 1;
            double[,] re = new double[rows + 1, cols + 1];
            for (int i = 0; i <= rows; i++) {
                for (int j = 0; j <= cols; j++) {
                    re[i, j] = Data[i, j].Real;
                }
            }
            return new RMatrix(re);
        }
        /// <summary>
        /// Gets the real-valued matrix of the imaginary parts of this complex valued matrix.
        /// </summary>
        /// <returns></returns>
        public RMatrix Im() {
            // The imaginary parts are copied into a new array, independent of this matrix.
            int rows = RowCount - 1;
            int cols = ColumnCount - 1;
            double[,] im = new double[rows + 1, cols + 1];
            for (int i = 0; i <= rows; i++) {
                for (int j = 0; j <= cols; j++) {
                    im[i, j] = Data[i, j].Imaginary;
                }
            }
            return new RMatrix(im);
        }

        /// <summary>
        /// Adds (element-wise the) two given matrices.
        /// </summary>
        /// <param name="v1">The first matrix to add.</param>
        /// <param name="v2">The second matrix to add.</param>
        /// <returns></returns>
        public static CMatrix operator +(CMatrix v1, CMatrix v2) {
            CMatrix q;
            // Ensure that the matrices match in dimensions
            int r1 = v1.RowCount - 1;
            int c1 = v1.ColumnCount - 1;
            int r2 = v2.RowCount - 1;
            int c2 = v2.ColumnCount - 1;
            // The shapes must match exactly. The exception reports the real sizes, hence the + 1
            // on each last index.
            if (r1 != r2 || c1 != c2) throw new EMatrixDimensions(r1 + 1, c1 + 1, r2 + 1, c2 + 1);
            // The actual adding of the elements is performed
            q.Data = new Complex[r1 + 1, c2 + 1];
            for (int ii = 0; ii <= r1; ii++) {
                for (int jj = 0; jj <= c1; jj++) {
                    // After the check c1 equals c2, so both the allocation and the loop cover the
                    // same columns.
                    q.Data[ii, jj] = v1.Data[ii, jj] + v2.Data[ii, jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Adds (element-wise the) two given matrices.
        /// </summary>
        /// <param name="v1">The first matrix to add.</param>
        /// <param name="v2">The second matrix to add.</param>
        /// <returns></returns>
        public static CMatrix operator +(CMatrix v1, RMatrix v2) {
            CMatrix q;
            // Ensure that the matrices match in dimensions
            int r1 = v1.RowCount - 1;
            int c1 = v1.ColumnCount - 1;
            int r2 = v2.RowCount - 1;
            int c2 = v2.ColumnCount - 1;
            // The shapes must match exactly. The real elements are added to the real parts of v1.
            if (r1 != r2 || c1 != c2) throw new EMatrixDimensions(r1 + 1, c1 + 1, r2 + 1, c2 + 1);
            // The actual adding of the elements is performed
            q.Data = new Complex[r1 + 1, c1 + 1];
            for (int ii = 0; ii <= r1; ii++) {
                for (int jj = 0; jj <= c1; jj++) {
                    q.Data[ii, jj] = v1.Data[ii, jj] + v2.Data[ii, jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Adds (element-wise the) two given matrices.
        /// </summary>
        /// <param name="v1">The first matrix to add.</param>
        /// <param name="v2">The second matrix to add.</param>
        /// <returns></returns>
        public static CMatrix operator +(RMatrix v1, CMatrix v2) {
            // Addition is commutative, so the real-left form reuses the complex-left one.
            return v2 + v1;
        }
        /// <summary>
        /// Adds (element-wise the) given matrix plus constant
        /// </summary>
        /// <param name="v">The matrix to add.</param>
        /// <param name="x">The constant to add.</param>
        /// <returns></returns>
        public static CMatrix operator +(CMatrix v, double x) {
            CMatrix q;
            // The actual adding of the elements is performed
            int r = v.RowCount - 1;
            int c = v.ColumnCount - 1;
            q.Data = new Complex[r + 1, c + 1];
            for (int ii = 0; ii <= r; ii++) {
                for (int jj = 0; jj <= c; jj++) {
                    // A real constant shifts only the real part of each element. Example: 1 + i
                    // plus 2 gives 3 + i.
                    q.Data[ii, jj] = v.Data[ii, jj] + x;
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Adds (element-wise the) given constant plus matrix
        /// </summary>
        /// <param name="x">The constant to add.</param>
        /// <param name="v">The matrix to add.</param>
        /// <returns></returns>
        public static CMatrix operator +(double x, CMatrix v) {
            // Addition is commutative, so the order of the operands does not change the result.
            return v + x;
        }
        /// <summary>
        /// Adds (element-wise the) given matrix plus constant
        /// </summary>
        /// <param name="v">The matrix to add.</param>
        /// <param name="x">The constant to add.</param>
        /// <returns></returns>
        public static CMatrix operator +(CMatrix v, Complex x) {
            CMatrix q;
            // The actual adding of the elements is performed
            int r = v.RowCount - 1;
            int c = v.ColumnCount - 1;
            q.Data = new Complex[r + 1, c + 1];
            for (int ii = 0; ii <= r; ii++) {
                for (int jj = 0; jj <= c; jj++) {
                    // The complex constant is added to every element. Example: 1 + i plus 2 - i
                    // gives 3.
                    q.Data[ii, jj] = v.Data[ii, jj] + x;
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Adds (element-wise the) given constant plus matrix
        /// </summary>
        /// <param name="x">The constant to add.</param>
        /// <param name="v">The matrix to add.</param>
        /// <returns></returns>
        public static CMatrix operator +(Complex x, CMatrix v) {
            // Addition is commutative, so this reuses the matrix-left form.
            return v + x;
        }
        /// <summary>
        /// Adds (element-wise the) given real matrix plus constant
        /// </summary>
        /// <param name="v">The matrix to add.</param>
        /// <param name="x">The constant to add.</param>
        /// <returns></returns>
        public static CMatrix Add(RMatrix v, Complex x) {
            CMatrix q;
            // The actual adding of the elements is performed
            int r = v.RowCount - 1;
            int c = v.ColumnCount - 1;
            q.Data = new Complex[r + 1, c + 1];
            for (int ii = 0; ii <= r; ii++) {
                for (int jj = 0; jj <= c; jj++) {
                    // The result is complex even for a real matrix. Example: element 2 plus
                    // constant 1 + i gives 3 + i.
                    q.Data[ii, jj] = v.Data[ii, jj] + x;
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Adds (element-wise the) given constant plus real matrix
        /// </summary>
        /// <param name="x">The constant to add.</param>
        /// <param name="v">The matrix to add.</param>
        /// <returns></returns>
        public static CMatrix Add(Complex x, RMatrix v) {
            CMatrix q;
            // The actual adding of the elements is performed
            int r = v.RowCount - 1;
            int c = v.ColumnCount - 1;
            q.Data = new Complex[r + 1, c + 1];
            for (int ii = 0; ii <= r; ii++) {
                for (int jj = 0; jj <= c; jj++) {
                    // The constant comes first here, but since addition is commutative, the result
                    // equals Add(v, x).
                    q.Data[ii, jj] = x + v.Data[ii, jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Adds the given vector to each row of the given matrix
        /// </summary>
        /// <param name="v">The matrix to add.</param>
        /// <param name="x">The vector to add.</param>
        /// <returns></returns>
        public static CMatrix operator +(CMatrix v, Vector x) {
            CMatrix q;
            // Ensure that the matrices match in dimensions
            int r1 = v.RowCount - 1;
            int c1 = v.ColumnCount - 1;
            // The vector is added to every row, so its length must equal the column count.
            // Example: rows [1, 2] and [3, 4] plus [10, 20] give [11, 22] and [13, 24].
            if (c1 + 1 != x.Length) throw new EMatrixDimensions(c1 + 1, x.Length);
            // The actual adding of the elements is performed
            q.Data = new Complex[r1 + 1, c1 + 1];
            for (int ii = 0; ii <= r1; ii++) {
                for (int jj = 0; jj <= c1; jj++) {
                    q.Data[ii, jj] = v.Data[ii, jj] + x.Data[jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Adds the given vector to each row of the given matrix
        /// </summary>
        /// <param name="x">The vector to add.</param>
        /// <param name="v">The matrix to add.</param>
        /// <returns></returns>
        public static CMatrix operator +(Vector x, CMatrix v) {
            // Addition is commutative, so the vector-left form reuses the matrix-left one.
            return v + x;
        }
        /// <summary>
        /// Adds the given vector to each row of the given matrix
        /// </summary>
        /// <param name="v">The matrix to add.</param>
        /// <param name="x">The vector to add.</param>
        /// <returns></returns>
        public static CMatrix operator +(CMatrix v, CVector x) {
            CMatrix q;
            // Ensure that the matrices match in dimensions
            int r1 = v.RowCount - 1;
            int c1 = v.ColumnCount - 1;
            // The vector is added to every row, so its length must equal the column count. A
            // vector of another length throws before any storage is allocated.
            if (c1 + 1 != x.Length) throw new EMatrixDimensions(c1 + 1, x.Length);
            // The actual adding of the elements is performed
            q.Data = new Complex[r1 + 1, c1 + 1];
            for (int ii = 0; ii <= r1; ii++) {
                for (int jj = 0; jj <= c1; jj++) {
                    q.Data[ii, jj] = v.Data[ii, jj] + x.Data[jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Adds the given vector to each row of the given matrix
        /// </summary>
        /// <param name="x">The vector to add.</param>
        /// <param name="v">The matrix to add.</param>
        /// <returns></returns>
        public static CMatrix operator +(CVector x, CMatrix v) {
            // Addition is commutative, so the vector-left form reuses the matrix-left one.
            return v + x;
        }

        /// <summary>
        /// Subtracts (element-wise the) two given matrices.
        /// </summary>
        /// <param name="v1">The first matrix to subtract.</param>
        /// <param name="v2">The second matrix to subtract.</param>
        /// <returns></returns>
        public static CMatrix operator -(CMatrix v1, CMatrix v2) {
            // Ensure the dimensions of the two given matrices correspond
            int rows = v1.RowCount - 1;
            int cols = v1.ColumnCount - 1;
            int rows2 = v2.RowCount - 1;
            int cols2 = v2.ColumnCount - 1;
            // The shapes must match exactly. The exception reports the real sizes, hence the + 1
            // on each last index.
            if (rows != rows2 || cols != cols2) {
                throw new EMatrixDimensions(rows + 1, cols + 1, rows2 + 1, cols2 + 1);
            }
            // Perform the actual subtracting
            CMatrix v;
            v.Data = new Complex[rows + 1, cols + 1];
            for (int i = 0; i <= rows; i++) {
                for (int j = 0; j <= cols; j++) {
                    v.Data[i, j] = v1.Data[i, j] - v2.Data[i, j];
                }
            }
            return v;
        }
        /// <summary>
        /// Subtracts (element-wise the) two given matrices.
        /// </summary>
        /// <param name="v1">The first matrix to subtract.</param>
        /// <param name="v2">The second matrix to subtract.</param>
        /// <returns></returns>
        public static CMatrix operator -(CMatrix v1, RMatrix v2) {
            // Ensure the dimensions of the two given matrices correspond
            int rows = v1.RowCount - 1;
            int cols = v1.ColumnCount - 1;
            int rows2 = v2.RowCount - 1;
            int cols2 = v2.ColumnCount - 1;
            // The shapes must match exactly; the real elements are subtracted from the real parts
            // of v1.
            if (rows != rows2 || cols != cols2) {
                throw new EMatrixDimensions(rows + 1, cols + 1, rows2 + 1, cols2 + 1);
            }
            // Perform the actual subtracting
            CMatrix v;
            v.Data = new Complex[rows + 1, cols + 1];
            for (int i = 0; i <= rows; i++) {
                for (int j = 0; j <= cols; j++) {
                    v.Data[i, j] = v1.Data[i, j] - v2.Data[i, j];
                }
            }
            return v;
        }
        /// <summary>
        /// Subtracts (element-wise the) two given matrices.
        /// </summary>
        /// <param name="v1">The first matrix to subtract.</param>
        /// <param name="v2">The second matrix to subtract.</param>
        /// <returns></returns>
        public static CMatrix operator -(RMatrix v1, CMatrix v2) {
            // Ensure the dimensions of the two given matrices correspond
            int rows = v1.RowCount - 1;
            int cols = v1.ColumnCount - 1;
            int rows2 = v2.RowCount - 1;
            int cols2 = v2.ColumnCount - 1;
            // The shapes must match exactly. Each result element is the real element minus the
            // complex one.
            if (rows != rows2 || cols != cols2) {
                throw new EMatrixDimensions(rows + 1, cols + 1, rows2 + 1, cols2 + 1);
            }
            // Perform the actual subtracting
            CMatrix v;
            v.Data = new Complex[rows + 1, cols + 1];
            for (int i = 0; i <= rows; i++) {
                for (int j = 0; j <= cols; j++) {
                    v.Data[i, j] = v1.Data[i, j] - v2.Data[i, j];
                }
            }
            return v;
        }
        /// <summary>
        /// Subtracts (element-wise the) given matrix minus constant
        /// </summary>
        /// <param name="v">The matrix to subtract from.</param>
        /// <param name="x">The constant to subtract.</param>
        /// <returns></returns>
        public static CMatrix operator -(CMatrix v, double x) {
            CMatrix q;
            // The actual subtracting of the elements is performed
            int r = v.RowCount - 1;
            int c = v.ColumnCount - 1;
            q.Data = new Complex[r + 1, c + 1];
            for (int ii = 0; ii <= r; ii++) {
                for (int jj = 0; jj <= c; jj++) {
                    // A real constant changes only the real part of each element. Example: 3 + i
                    // minus 1 gives 2 + i.
                    q.Data[ii, jj] = v.Data[ii, jj] - x;
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Subtracts (element-wise the) given constant minus matrix
        /// </summary>
        /// <param name="x">The constant to subtract from.</param>
        /// <param name="v">The matrix to subtract.</param>
        /// <returns></returns>
        public static CMatrix operator -(double x, CMatrix v) {
            CMatrix q;
            // The actual subtracting of the elements is performed
            int r = v.RowCount - 1;
            int c = v.ColumnCount - 1;
            q.Data = new Complex[r + 1, c + 1];
            for (int ii = 0; ii <= r; ii++) {
                for (int jj = 0; jj <= c; jj++) {
                    // Each element is x minus the matrix element. Example: 5 minus 1 + i gives 4 -
                    // i.
                    q.Data[ii, jj] = x - v.Data[ii, jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Subtracts (element-wise the) given matrix minus constant
        /// </summary>
        /// <param name="v">The matrix to subtract from.</param>
        /// <param name="x">The constant to subtract.</param>
        /// <returns></returns>
        public static CMatrix operator -(CMatrix v, Complex x) {
            CMatrix q;
            // The actual subtracting of the elements is performed
            int r = v.RowCount - 1;
            int c = v.ColumnCount - 1;
            q.Data = new Complex[r + 1, c + 1];
            for (int ii = 0; ii <= r; ii++) {
                for (int jj = 0; jj <= c; jj++) {
                    // The complex constant is subtracted from every element. Example: 2 + 3i minus
                    // i gives 2 + 2i.
                    q.Data[ii, jj] = v.Data[ii, jj] - x;
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Subtracts (element-wise the) given constant minus matrix
        /// </summary>
        /// <param name="x">The constant to subtract from.</param>
        /// <param name="v">The matrix to subtract.</param>
        /// <returns></returns>
        public static CMatrix operator -(Complex x, CMatrix v) {
            CMatrix q;
            // The actual subtracting of the elements is performed
            int r = v.RowCount - 1;
            int c = v.ColumnCount - 1;
            q.Data = new Complex[r + 1, c + 1];
            for (int ii = 0; ii <= r; ii++) {
                for (int jj = 0; jj <= c; jj++) {
                    // Each element is x minus the matrix element. Example: 2i minus 1 + i gives -1
                    // + i.
                    q.Data[ii, jj] = x - v.Data[ii, jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Subtracts the given vector from each row of the given matrix.
        /// </summary>
        /// <param name="v">The matrix to subtract from.</param>
        /// <param name="x">The vector to subtract.</param>
        /// <returns></returns>
        public static CMatrix operator -(CMatrix v, Vector x) {
            CMatrix q;
            // Ensure the dimensions of the given matrix and vector correspond
            int r = v.RowCount - 1;
            int c = v.ColumnCount - 1;
            // The vector is subtracted from every row, so its length must equal the column count.
            if (c + 1 != x.Length) throw new EMatrixDimensions(c + 1, x.Length);
            // The actual subtracting of the elements is performed
            q.Data = new Complex[r + 1, c + 1];
            for (int ii = 0; ii <= r; ii++) {
                for (int jj = 0; jj <= c; jj++) {
                    q.Data[ii, jj] = v.Data[ii, jj] - x.Data[jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Subtracts each row of the given matrix from the given vector.
        /// </summary>
        /// <param name="x">The vector to subtract from.</param>
        /// <param name="v">The matrix to subtract.</param>
        /// <returns></returns>
        public static CMatrix operator -(Vector x, CMatrix v) {
            CMatrix q;
            // Ensure the dimensions of the given matrix and vector correspond
            int r = v.RowCount - 1;
            int c = v.ColumnCount - 1;
            if (c + 1 != x.Length) throw new EMatrixDimensions(c + 1, x.Length);
            // The actual subtracting of the elements is performed
            q.Data = new Complex[r + 1, c + 1];
            for (int ii = 0; ii <= r; ii++) {
                for (int jj = 0; jj <= c; jj++) {
                    // Here the order is reversed: each result is the vector element minus the
                    // matrix element. Example: [10, 20] minus the row [1, 2] gives [9, 18].
                    q.Data[ii, jj] = x.Data[jj] - v.Data[ii, jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Subtracts the given vector from each row of the given matrix.
        /// </summary>
        /// <param name="v">The matrix to subtract from.</param>
        /// <param name="x">The vector to subtract.</param>
        /// <returns></returns>
        public static CMatrix operator -(CMatrix v, CVector x) {
            CMatrix q;
            // Ensure the dimensions of the given matrix and vector correspond
            int r = v.RowCount - 1;
            int c = v.ColumnCount - 1;
            // The vector is subtracted from every row, so its length must equal the column count.
            if (c + 1 != x.Length) throw new EMatrixDimensions(c + 1, x.Length);
            // The actual subtracting of the elements is performed
            q.Data = new Complex[r + 1, c + 1];
            for (int ii = 0; ii <= r; ii++) {
                for (int jj = 0; jj <= c; jj++) {
                    q.Data[ii, jj] = v.Data[ii, jj] - x.Data[jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Subtracts each row of the given matrix from the given vector.
        /// </summary>
        /// <param name="x">The vector to subtract from.</param>
        /// <param name="v">The matrix to subtract.</param>
        /// <returns></returns>
        public static CMatrix operator -(CVector x, CMatrix v) {
            CMatrix q;
            // Ensure the dimensions of the given matrix and vector correspond
            int r = v.RowCount - 1;
            int c = v.ColumnCount - 1;
            if (c + 1 != x.Length) throw new EMatrixDimensions(c + 1, x.Length);
            // The actual subtracting of the elements is performed
            q.Data = new Complex[r + 1, c + 1];
            for (int ii = 0; ii <= r; ii++) {
                for (int jj = 0; jj <= c; jj++) {
                    // Here the order is reversed: each result is the vector element minus the
                    // matrix element, applied to every row.
                    q.Data[ii, jj] = x.Data[jj] - v.Data[ii, jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Subtracts (element-wise the) given real matrix minus constant.
        /// </summary>
        /// <param name="v">The matrix to subtract from.</param>
        /// <param name="x">The constant to subtract.</param>
        /// <returns></returns>
        public static CMatrix Subtract(RMatrix v, Complex x) {
            CMatrix q;
            // The actual subtracting of the elements is performed
            int r = v.RowCount - 1;
            int c = v.ColumnCount - 1;
            q.Data = new Complex[r + 1, c + 1];
            for (int ii = 0; ii <= r; ii++) {
                for (int jj = 0; jj <= c; jj++) {
                    // The result is complex even for a real matrix. Example: element 3 minus 1 + i
                    // gives 2 - i.
                    q.Data[ii, jj] = v.Data[ii, jj] - x;
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Subtracts (element-wise the) given constant minus real matrix.
        /// </summary>
        /// <param name="x">The constant to subtract from.</param>
        /// <param name="v">The matrix to subtract.</param>
        /// <returns></returns>
        public static CMatrix Subtract(Complex x, RMatrix v) {
            CMatrix q;
            // The actual subtracting of the elements is performed
            int r = v.RowCount - 1;
            int c = v.ColumnCount - 1;
            q.Data = new Complex[r + 1, c + 1];
            for (int ii = 0; ii <= r; ii++) {
                for (int jj = 0; jj <= c; jj++) {
                    // Each element is the constant minus the real element. Example: 1 + i minus 3
                    // gives -2 + i.
                    q.Data[ii, jj] = x - v.Data[ii, jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Negates (element-wise the) given matrix.
        /// </summary>
        /// <param name="v">The matrix to negate.</param>
        public static CMatrix operator -(CMatrix v) {
            CMatrix q;
            // The actual negation of the elements is performed
            int r = v.RowCount - 1;
            int c = v.ColumnCount - 1;
            q.Data = new Complex[r + 1, c + 1];
            for (int ii = 0; ii <= r; ii++) {
                for (int jj = 0; jj <= c; jj++) {
                    // Every element is negated into a new array, and the input is left unchanged.
                    q.Data[ii, jj] = -v.Data[ii, jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }

        /// <summary>
        /// Multiplies (element-wise the) real matrix with a complex scaling
        /// </summary>
        /// <param name="v">The matrix to scale.</param>
        /// <param name="x">The weight factor as C# complex type.</param>
        /// <returns></returns>
        public static CMatrix Multiply(RMatrix v, Complex x) {
            CMatrix q;
            // The actual multiplication of the elements is performed
            int r = v.RowCount - 1;
            int c = v.ColumnCount - 1;
            q.Data = new Complex[r + 1, c + 1];
            for (int ii = 0; ii <= r; ii++) {
                for (int jj = 0; jj <= c; jj++) {
                    // Each real element is scaled by the complex factor. Example: 2 times 1 + i
                    // gives 2 + 2i.
                    q.Data[ii, jj] = v.Data[ii, jj] * x;
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Multiplies (element-wise the) real matrix with a complex scaling
        /// </summary>
        /// <param name="x">The weight factor as C# complex type.</param>
        /// <param name="v">The matrix to scale.</param>
        /// <returns></returns>
        public static CMatrix Multiply(Complex x, RMatrix v) {
            // The actual multiplication of the elements is performed
            CMatrix q;
            int r = v.RowCount - 1;
            int c = v.ColumnCount - 1;
            q.Data = new Complex[r + 1, c + 1];
            for (int ii = 0; ii <= r; ii++) {
                for (int jj = 0; jj <= c; jj++) {
                    // Same as Multiply(RMatrix, Complex), since complex multiplication is
                    // commutative.
                    q.Data[ii, jj] = x * v.Data[ii, jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Division operator of a complex matrix by a real matrix.
        /// </summary>
        /// <param name="v1">The complex-valued matrix.</param>
        /// <param name="v2">The real-valued matrix to divide by.</param>
        /// <returns></returns>
        public static CMatrix operator /(CMatrix v1, RMatrix v2) {
            return v1 * (1.0 / v2);
        }
        /// <summary>
        /// Scaling operator for dividing a complex matrix by a real factor.
        /// </summary>
        /// <param name="v">The complex-valued matrix.</param>
        /// <param name="x">The real-valued factor to divide by.</param>
        /// <returns></returns>
		public static CMatrix operator /(CMatrix v, double x) {
            // Division is done as multiplication by the reciprocal. A zero x raises no exception:
            // the reciprocal is infinity, so the elements become infinite or NaN.
            return v * (1.0 / x);
        }
        /// <summary>
        /// Scaling operator for dividing a complex matrix by a complex factor.
        /// </summary>
        /// <param name="v">The complex-valued matrix.</param>
        /// <param name="x">The complex-valued factor to divide by.</param>
        /// <returns></returns>
        public static CMatrix operator /(CMatrix v, Complex x) {
            // The same reciprocal approach is used for a complex divisor, and no check for zero is
            // made here.
            return v * ((Complex)1 / x);
        }
        /// <summary>
        /// Divides (element-wise the) given real-valued matrix by a given complex-valued factor.
        /// </summary>
        /// <param name="v">The matrix to divide.</param>
        /// <param name="x">The factor to divide by.</param>
        /// <returns></returns>
        public static CMatrix Divide(RMatrix v, Complex x) {
            CMatrix q;
            // The actual division of the elements is performed
            int r = v.RowCount - 1;
            int c = v.ColumnCount - 1;
            q.Data = new Complex[r + 1, c + 1];
            for (int ii = 0; ii <= r; ii++) {
                for (int jj = 0; jj <= c; jj++) {
                    // Each element is divided directly by x. A zero x raises no exception.
                    q.Data[ii, jj] = v.Data[ii, jj] / x;
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Divides a given complex-valued factor by a given real-valued matrix.
        /// </summary>
        /// <param name="x">The factor to divide.</param>
        /// <param name="v">The matrix to divide by.</param>
        /// <returns></returns>
        public static CMatrix Divide(Complex x, RMatrix v) {
            return Multiply(x, 1.0 / v);
        }

        /// <summary>
        /// Equality observer of both the given matrices. 
        /// Only their structure and their values are compared with a certain small acceptable numerical deviation, as given by RMatrix.Precision static property.
        /// The result is either true (both matrices are equal) or false (the operands are distinctive).
        /// </summary>
        /// <param name="v1">The first matrix.</param>
        /// <param name="v2">The second matrix.</param>
        /// <returns></returns>
        public static bool operator ==(CMatrix v1, CMatrix v2) {
            // They must have the same size of course
            if (v1.RowCount != v2.RowCount || v1.ColumnCount != v2.ColumnCount) return false;
            // And all its elements have approximately the same value
            int rows = v1.RowCount;
            int cols = v1.ColumnCount;
            for (int i = 0; i < rows; i++) {
                for (int j = 0; j < cols; j++) {
                    // Two elements count as equal when the magnitude of their difference is at
                    // most RMatrix.Precision. Because of this tolerance the relation is not
                    // transitive: a == b and b == c do not imply a == c. Matrices of different
                    // shapes are never equal, and two empty matrices of the same shape always are.
                    if ((v1.Data[i, j] - v2.Data[i, j]).Magnitude > RMatrix.Precision) return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Unequality observer of both the given matrices. 
        /// Only their structure and their values are compared with a certain small acceptable numerical deviation, as given by RMatrix.Precision static property.
        /// The result is either true (the two operands are distinctive) or false (the given operands are equal).
        /// </summary>
        /// <param name="v1">The first matrix.</param>
        /// <param name="v2">The second matrix.</param>
        /// <returns></returns>
        public static bool operator !=(CMatrix v1, CMatrix v2) {
            // Defined as the negation of ==, so both operators share the same tolerance and shape
            // rule.
            return !(v1 == v2);
        }
        /// <summary>
        /// Determines whether the specified <see cref="System.Object" /> is equal to this instance.
        /// Invokes the == operator for its evaluation.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>
        ///   <c>true</c> If the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
		public override bool Equals(Object obj) {
            // If parameter is null or is not a complex matrix then return false.
            if (obj == null || !(obj is CMatrix)) { return false; }
            // Return true if the matrices match
            CMatrix w = (CMatrix)obj;
            // Equals defers to ==, including its numeric tolerance. Only a boxed CMatrix can
            // compare equal; any other type or null gives false.
            return this == w;
        }
        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode() {
            return base.GetHashCode();
        }

        /// <summary>
        /// Matrix multiplies each element by a constant scaling factor.
        /// </summary>
        /// <param name="v">The matrix to scale.</param>
        /// <param name="x">The scaling factor to use.</param>
        /// <returns></returns>
		public static CMatrix operator *(CMatrix v, double x) {
            CMatrix q;
            // The actual multiplication resulting in the scaled matrix is performed
            int r = v.RowCount - 1;
            int c = v.ColumnCount - 1;
            q.Data = new Complex[r + 1, c + 1];
            for (int ii = 0; ii <= r; ii++) {
                for (int jj = 0; jj <= c; jj++) {
                    // Every element is scaled by the real factor, which scales both its real and
                    // imaginary parts. Example: 1 + 2i times 3 gives 3 + 6i.
                    q.Data[ii, jj] = v.Data[ii, jj] * x;
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Matrix multiplies each element by a constant scaling factor.
        /// </summary>
        /// <param name="x">The scaling factor to use.</param>
        /// <param name="v">The matrix to scale.</param>
        /// <returns></returns>
        public static CMatrix operator *(double x, CMatrix v) {
            CMatrix q;
            // The actual multiplication resulting in the scaled matrix is performed
            int r = v.RowCount - 1;
            int c = v.ColumnCount - 1;
            q.Data = new Complex[r + 1, c + 1];
            for (int ii = 0; ii <= r; ii++) {
                for (int jj = 0; jj <= c; jj++) {
                    // Scaling is commutative, so the result equals v * x.
                    q.Data[ii, jj] = x * v.Data[ii, jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Matrix multiplies each element by a constant complex scaling factor.
        /// </summary>
        /// <param name="v">The matrix to scale.</param>
        /// <param name="x">The scaling factor to use.</param>
        /// <returns></returns>
        public static CMatrix operator *(CMatrix v, Complex x) {
            CMatrix q;
            // The actual multiplication resulting in the scaled matrix is performed
            int r = v.RowCount - 1;
            int c = v.ColumnCount - 1;
            q.Data = new Complex[r + 1, c + 1];
            for (int ii = 0; ii <= r; ii++) {
                for (int jj = 0; jj <= c; jj++) {
                    // Every element is scaled by the complex factor. Example: 1 times i gives i,
                    // and i times i gives -1.
                    q.Data[ii, jj] = v.Data[ii, jj] * x;
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Matrix multiplies each element by a constant complex scaling factor.
        /// </summary>
        /// <param name="x">The scaling factor to use.</param>
        /// <param name="v">The matrix to scale.</param>
        /// <returns></returns>
        public static CMatrix operator *(Complex x, CMatrix v) {
            CMatrix q;
            // The actual multiplication resulting in the scaled matrix is performed
            int r = v.RowCount - 1;
            int c = v.ColumnCount - 1;
            q.Data = new Complex[r + 1, c + 1];
            for (int ii = 0; ii <= r; ii++) {
                for (int jj = 0; jj <= c; jj++) {
                    // Complex multiplication is commutative, so the result equals v * x.
                    q.Data[ii, jj] = x * v.Data[ii, jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Performs matrix multiplication of the given row-vector with a matrix, conjugating the matrix elements.
        /// </summary>
        /// <param name="x">The vector to be multiplied from the left.</param>
        /// <param name="v">The matrix.</param>
        /// <returns></returns>
		public static CVector operator *(Vector x, CMatrix v) {
            int r = v.RowCount - 1;
            int c = v.ColumnCount - 1;
            // The vector acts as a row on the left, so its length must equal the row count. The
            // result has one entry per column.
            if (r != x.Length - 1) throw new EMatrixDimensions(1, x.Length, r + 1, c + 1);
            // The actual matrix multiplication resulting in the vector is performed
            CVector q;
            q.Data = new Complex[c + 1];
            for (int jj = 0; jj <= c; jj++) {
                Complex s = Complex.Zero;
                for (int kk = 0; kk <= r; kk++) {
                    // As the summary states, each matrix element is conjugated before multiplying.
                    // Example: [1] times the 1 by 1 matrix [i] gives -i.
                    s += x.Data[kk] * Complex.Conjugate(v.Data[kk, jj]);
                }
                q.Data[jj] = s;
            }
            // The resulting vector is returned
            return q;
        }
        /// <summary>
        /// Performs matrix multiplication on the given matrix with a column-vector to the right.
        /// </summary>
        /// <param name="v">The matrix.</param>
        /// <param name="x">The vector to be multiplied.</param>
        /// <returns></returns>
		public static CVector operator *(CMatrix v, Vector x) {
            int r = v.RowCount - 1;
            int c = v.ColumnCount - 1;
            // The vector acts as a column on the right, so its length must equal the column count.
            // The result has one entry per row, and no element is conjugated in this overload.
            if (c != x.Length - 1) throw new EMatrixDimensions(r + 1, c + 1, x.Length, 1);
            // The actual matrix multiplication resulting in the vector is performed
            CVector q;
            q.Data = new Complex[r + 1];
            for (int ii = 0; ii <= r; ii++) {
                Complex s = Complex.Zero;
                for (int kk = 0; kk <= c; kk++) {
                    s += v.Data[ii, kk] * x.Data[kk];
                }
                q.Data[ii] = s;
            }
            // The resulting vector is returned
            return q;
        }
        /// <summary>
        /// Performs matrix multiplication of the given row-vector with a matrix, conjugating the matrix elements.
        /// </summary>
        /// <param name="x">The vector to be multiplied from the left.</param>
        /// <param name="v">The matrix.</param>
        /// <returns></returns>
        public static CVector operator *(CVector x, CMatrix v) {
            int r = v.RowCount - 1;
            int c = v.ColumnCount - 1;
            // The vector acts as a row on the left, so its length must equal the row count. The
            // result has one entry per column.
            if (r != x.Length - 1) throw new EMatrixDimensions(1, x.Length, r + 1, c + 1);
            // The actual matrix multiplication resulting in the vector is performed
            CVector q;
            q.Data = new Complex[c + 1];
            for (int jj = 0; jj <= c; jj++) {
                Complex s = Complex.Zero;
                for (int kk = 0; kk <= r; kk++) {
                    // As the summary states, the matrix element is conjugated, not the vector
                    // element. Example: [i] times the 1 by 1 matrix [i] gives i times -i, which is
                    // 1.
                    s += x.Data[kk] * Complex.Conjugate(v.Data[kk, jj]);
                }
                q.Data[jj] = s;
            }
            // The resulting vector is returned
            return q;
        }
        /// <summary>
        /// Performs matrix multiplication on the given matrix with a column-vector to the right, conjugating the vector elements.
        /// </summary>
        /// <param name="v">The matrix.</param>
        /// <param name="x">The vector to be multiplied.</param>
        /// <returns></returns>
        public static CVector operator *(CMatrix v, CVector x) {
            int r = v.RowCount - 1;
            int c = v.ColumnCount - 1;
            // The vector acts as a column on the right, so its length must equal the column count.
            // The result has one entry per row.
            if (c != x.Length - 1) throw new EMatrixDimensions(r + 1, c + 1, x.Length, 1);
            // The actual matrix multiplication resulting in the vector is performed
            CVector q;
            q.Data = new Complex[r + 1];
            for (int ii = 0; ii <= r; ii++) {
                Complex s = Complex.Zero;
                for (int kk = 0; kk <= c; kk++) {
                    // As the summary states, each vector element is conjugated. Example: the 1 by
                    // 1 matrix [1] times [i] gives -i.
                    s += v.Data[ii, kk] * Complex.Conjugate(x.Data[kk]);
                }
                q.Data[ii] = s;
            }
            // The resulting vector is returned
            return q;
        }
        /// <summary>
        /// Performs matrix multiplication of the given row-vector with a real matrix.
        /// </summary>
        /// <param name="x">The vector to be multiplied from the left.</param>
        /// <param name="v">The matrix.</param>
        /// <returns></returns>
        public static CVector Multiply(CVector x, RMatrix v) {
            int r = v.RowCount - 1;
            int c = v.ColumnCount - 1;
            // The vector acts as a row on the left, so its length must equal the row count of the
            // real matrix. Neither operand is conjugated here.
            if (r != x.Length - 1) throw new EMatrixDimensions(1, x.Length, r + 1, c + 1);
            // The actual matrix multiplication resulting in the vector is performed
            CVector q;
            q.Data = new Complex[c + 1];
            for (int jj = 0; jj <= c; jj++) {
                Complex s = Complex.Zero;
                for (int kk = 0; kk <= r; kk++) {
                    s += x.Data[kk] * v.Data[kk, jj];
                }
                q.Data[jj] = s;
            }
            // The resulting vector is returned
            return q;
        }
        /// <summary>
        /// Performs matrix multiplication on the given real matrix with a column-vector to the right, conjugating the vector elements.
        /// </summary>
        /// <param name="v">The matrix.</param>
        /// <param name="x">The vector to be multiplied.</param>
        /// <returns></returns>
        public static CVector Multiply(RMatrix v, CVector x) {
            int r = v.RowCount - 1;
            int c = v.ColumnCount - 1;
            // The vector acts as a column on the right, so its length must equal the column count
            // of the real matrix.
            if (c != x.Length - 1) throw new EMatrixDimensions(r + 1, c + 1, x.Length, 1);
            // The actual matrix multiplication resulting in the vector is performed
            CVector q;
            q.Data = new Complex[r + 1];
            for (int ii = 0; ii <= r; ii++) {
                Complex s = Complex.Zero;
                for (int kk = 0; kk <= c; kk++) {
                    // As the summary states, each vector element is conjugated. Example: the 1 by
                    // 1 matrix [2] times [1 + i] gives 2 - 2i.
                    s += v.Data[ii, kk] * Complex.Conjugate(x.Data[kk]);
                }
                q.Data[ii] = s;
            }
            // The resulting vector is returned
            return q;
        }
        /// <summary>
        /// Implements the operator for matrix multiplication with the right operand being the matrix.
        /// </summary>
        /// <param name="v1">The left matrix.</param>
        /// <param name="v2">The right matrix.</param>
        /// <returns></returns>
        public static CMatrix operator *(CMatrix v1, CMatrix v2) {
            // Mathematical background information:
            // http://en.wikipedia.org/wiki/Row_and_column_spaces
            // http://en.wikipedia.org/wiki/Change_of_basis
            // http://en.wikipedia.org/wiki/Hermitian_matrix
            // http://en.wikipedia.org/wiki/Unitary_transformation
            int r1 = v1.RowCount - 1;
            int c1 = v1.ColumnCount - 1;
            int r2 = v2.RowCount - 1;
            int c2 = v2.ColumnCount - 1;
            // The inner dimensions must agree. For example, a 2 by 3 matrix times a 3 by 4 matrix
            // gives 2 by 4. If both inner dimensions are zero, the inner loop never runs and every
            // result element stays zero.
            if (c1 != r2) throw new EMatrixDimensions(r1 + 1, c1 + 1, r2 + 1, c2 + 1);
            // The actual matrix multiplication resulting in the result is performed
            CMatrix q;
            q.Data = new Complex[r1 + 1, c2 + 1];
            for (int ii = 0; ii <= r1; ii++) {
                for (int jj = 0; jj <= c2; jj++) {
                    Complex s = Complex.Zero;
                    for (int kk = 0; kk <= c1; kk++) {
                        s += v1.Data[ii, kk] * v2.Data[kk, jj];
                    }
                    q.Data[ii, jj] = s;
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Implements the operator for matrix multiplication with the right operand being the matrix.
        /// </summary>
        /// <param name="v1">The left matrix.</param>
        /// <param name="v2">The right matrix.</param>
        /// <returns></returns>
        public static CMatrix operator *(RMatrix v1, CMatrix v2) {
            // Mathematical background information:
            // http://en.wikipedia.org/wiki/Row_and_column_spaces
            // http://en.wikipedia.org/wiki/Change_of_basis
            // http://en.wikipedia.org/wiki/Hermitian_matrix
            // http://en.wikipedia.org/wiki/Unitary_transformation
            int r1 = v1.RowCount - 1;
            int c1 = v1.ColumnCount - 1;
            int r2 = v2.RowCount - 1;
            int c2 = v2.ColumnCount - 1;
            // The inner dimensions must agree: the column count of the real matrix must equal the
            // row count of the complex one.
            if (c1 != r2) throw new EMatrixDimensions(r1 + 1, c1 + 1, r2 + 1, c2 + 1);
            // The actual matrix multiplication resulting in the result is performed
            CMatrix q;
            q.Data = new Complex[r1 + 1, c2 + 1];
            for (int ii = 0; ii <= r1; ii++) {
                for (int jj = 0; jj <= c2; jj++) {
                    Complex s = Complex.Zero;
                    for (int kk = 0; kk <= c1; kk++) {
                        s += v1.Data[ii, kk] * v2.Data[kk, jj];
                    }
                    q.Data[ii, jj] = s;
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Implements the operator for matrix multiplication with the right operand being the matrix.
        /// </summary>
        /// <param name="v1">The left matrix.</param>
        /// <param name="v2">The right matrix.</param>
        /// <returns></returns>
        public static CMatrix operator *(CMatrix v1, RMatrix v2) {
            // Mathematical background information:
            // http://en.wikipedia.org/wiki/Row_and_column_spaces
            // http://en.wikipedia.org/wiki/Change_of_basis
            // http://en.wikipedia.org/wiki/Hermitian_matrix
            // http://en.wikipedia.org/wiki/Unitary_transformation
            int r1 = v1.RowCount - 1;
            int c1 = v1.ColumnCount - 1;
            int r2 = v2.RowCount - 1;
            int c2 = v2.ColumnCount - 1;
            // The inner dimensions must agree. The result takes its row count from v1 and its
            // column count from v2.
            if (c1 != r2) throw new EMatrixDimensions(r1 + 1, c1 + 1, r2 + 1, c2 + 1);
            // The actual matrix multiplication resulting in the result is performed
            CMatrix q;
            q.Data = new Complex[r1 + 1, c2 + 1];
            for (int ii = 0; ii <= r1; ii++) {
                for (int jj = 0; jj <= c2; jj++) {
                    Complex s = Complex.Zero;
                    for (int kk = 0; kk <= c1; kk++) {
                        s += v1.Data[ii, kk] * v2.Data[kk, jj];
                    }
                    q.Data[ii, jj] = s;
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Implements the operator for matrix element-wise multiplication with the right operand being the matrix.
        /// </summary>
        /// <param name="v1">The left matrix.</param>
        /// <param name="v2">The right matrix.</param>
        /// <returns></returns>
        public static CMatrix Multiplication(CMatrix v1, CMatrix v2) {
            CMatrix q;
            // Ensure the dimensions of both the matrices correspond
            int r1 = v1.RowCount - 1;
            int c1 = v1.ColumnCount - 1;
            int r2 = v2.RowCount - 1;
            int c2 = v2.ColumnCount - 1;
            // The shapes must match exactly. This is the element-wise product, not the matrix
            // product of operator *. Example: [1, 2] times [3, 4] gives [3, 8].
            if (r1 != r2 || c1 != c2) throw new EMatrixDimensions(r1 + 1, c1 + 1, r2 + 1, c2 + 1);
            // The actual element-wise multiplication is performed
            q.Data = new Complex[r1 + 1, c2 + 1];
            for (int ii = 0; ii <= r1; ii++) {
                for (int jj = 0; jj <= c1; jj++) {
                    q.Data[ii, jj] = v1.Data[ii, jj] * v2.Data[ii, jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Implements the operator for matrix element-wise multiplication with the right operand being the matrix.
        /// </summary>
        /// <param name="v1">The left matrix.</param>
        /// <param name="v2">The right matrix.</param>
        /// <returns></returns>
        public static CMatrix Multiplication(RMatrix v1, CMatrix v2) {
            CMatrix q;
            // Ensure the dimensions of both the matrices correspond
            int r1 = v1.RowCount - 1;
            int c1 = v1.ColumnCount - 1;
            int r2 = v2.RowCount - 1;
            int c2 = v2.ColumnCount - 1;
            // The shapes must match exactly, and each element pairs the real and complex values at
            // the same position.
            if (r1 != r2 || c1 != c2) throw new EMatrixDimensions(r1 + 1, c1 + 1, r2 + 1, c2 + 1);
            // The actual element-wise multiplication is performed
            q.Data = new Complex[r1 + 1, c1 + 1];
            for (int ii = 0; ii <= r1; ii++) {
                for (int jj = 0; jj <= c1; jj++) {
                    q.Data[ii, jj] = v1.Data[ii, jj] * v2.Data[ii, jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Implements the operator for matrix element-wise multiplication with the right operand being the matrix.
        /// </summary>
        /// <param name="v1">The left matrix.</param>
        /// <param name="v2">The right matrix.</param>
        /// <returns></returns>
        public static CMatrix Multiplication(CMatrix v1, RMatrix v2) {
            CMatrix q;
            // Ensure the dimensions of both the matrices correspond
            int r1 = v1.RowCount - 1;
            int c1 = v1.ColumnCount - 1;
            int r2 = v2.RowCount - 1;
            int c2 = v2.ColumnCount - 1;
            // The shapes must match exactly, and each element pairs the complex and real values at
            // the same position.
            if (r1 != r2 || c1 != c2) throw new EMatrixDimensions(r1 + 1, c1 + 1, r2 + 1, c2 + 1);
            // The actual element-wise multiplication is performed
            q.Data = new Complex[r1 + 1, c1 + 1];
            for (int ii = 0; ii <= r1; ii++) {
                for (int jj = 0; jj <= c1; jj++) {
                    q.Data[ii, jj] = v1.Data[ii, jj] * v2.Data[ii, jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Multiplies each row of the given matrix element-wise with the given vector.
        /// </summary>
        /// <param name="v">The matrix.</param>
        /// <param name="x">The vector.</param>
        /// <returns></returns>
        public static CMatrix Multiplication(CMatrix v, CVector x) {
            CMatrix q;
            // Ensure the dimensions of the matrix and the vector correspond
            int r1 = v.RowCount - 1;
            int c1 = v.ColumnCount - 1;
            // The vector multiplies every row element-wise, so its length must equal the column
            // count. Example: rows [1, 2] and [3, 4] times [2, 10] give [2, 20] and [6, 40].
            if (c1 + 1 != x.Length) throw new EMatrixDimensions(c1 + 1, x.Length);
            // The actual element-wise multiplication is performed
            q.Data = new Complex[r1 + 1, c1 + 1];
            for (int ii = 0; ii <= r1; ii++) {
                for (int jj = 0; jj <= c1; jj++) {
                    q.Data[ii, jj] = v.Data[ii, jj] * x.Data[jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Multiplies the given vector element-wise with each row of the given matrix.
        /// </summary>
        /// <param name="x">The vector.</param>
        /// <param name="v">The matrix.</param>
        /// <returns></returns>
        public static CMatrix Multiplication(CVector x, CMatrix v) {
            CMatrix q;
            // Ensure the dimensions of the matrix and the vector correspond
            int r1 = v.RowCount - 1;
            int c1 = v.ColumnCount - 1;
            // The vector length must equal the column count. The result is the same as
            // Multiplication(v, x), since the product is commutative.
            if (c1 + 1 != x.Length) throw new EMatrixDimensions(c1 + 1, x.Length);
            // The actual element-wise multiplication is performed
            q.Data = new Complex[r1 + 1, c1 + 1];
            for (int ii = 0; ii <= r1; ii++) {
                for (int jj = 0; jj <= c1; jj++) {
                    q.Data[ii, jj] = x.Data[jj] * v.Data[ii, jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Multiplies each row of the given matrix element-wise with the given vector.
        /// </summary>
        /// <param name="v">The matrix.</param>
        /// <param name="x">The vector.</param>
        /// <returns></returns>
        public static CMatrix Multiplication(CMatrix v, Vector x) {
            CMatrix q;
            // Ensure the dimensions of the matrix and the vector correspond
            int r1 = v.RowCount - 1;
            int c1 = v.ColumnCount - 1;
            // The real vector multiplies every row element-wise, so its length must equal the
            // column count.
            if (c1 + 1 != x.Length) throw new EMatrixDimensions(c1 + 1, x.Length);
            // The actual element-wise multiplication is performed
            q.Data = new Complex[r1 + 1, c1 + 1];
            for (int ii = 0; ii <= r1; ii++) {
                for (int jj = 0; jj <= c1; jj++) {
                    q.Data[ii, jj] = v.Data[ii, jj] * x.Data[jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Multiplies the given vector element-wise with each row of the given matrix.
        /// </summary>
        /// <param name="x">The vector.</param>
        /// <param name="v">The matrix.</param>
        /// <returns></returns>
        public static CMatrix Multiplication(Vector x, CMatrix v) {
            CMatrix q;
            // Ensure the dimensions of the matrix and the vector correspond
            int r1 = v.RowCount - 1;
            int c1 = v.ColumnCount - 1;
            // The real vector length must equal the column count, and the vector is applied to
            // every row.
            if (c1 + 1 != x.Length) throw new EMatrixDimensions(c1 + 1, x.Length);
            // The actual element-wise multiplication is performed
            q.Data = new Complex[r1 + 1, c1 + 1];
            for (int ii = 0; ii <= r1; ii++) {
                for (int jj = 0; jj <= c1; jj++) {
                    q.Data[ii, jj] = x.Data[jj] * v.Data[ii, jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Multiplies each row of the given real matrix element-wise with the given vector.
        /// </summary>
        /// <param name="v">The matrix.</param>
        /// <param name="x">The vector.</param>
        /// <returns></returns>
        public static CMatrix Multiplication(RMatrix v, CVector x) {
            CMatrix q;
            // Ensure the dimensions of the matrix and the vector correspond
            int r1 = v.RowCount - 1;
            int c1 = v.ColumnCount - 1;
            // The vector multiplies every row of the real matrix element-wise, so its length must
            // equal the column count.
            if (c1 + 1 != x.Length) throw new EMatrixDimensions(c1 + 1, x.Length);
            // The actual element-wise multiplication is performed
            q.Data = new Complex[r1 + 1, c1 + 1];
            for (int ii = 0; ii <= r1; ii++) {
                for (int jj = 0; jj <= c1; jj++) {
                    q.Data[ii, jj] = v.Data[ii, jj] * x.Data[jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Multiplies the given vector element-wise with each row of the given real matrix.
        /// </summary>
        /// <param name="x">The vector.</param>
        /// <param name="v">The matrix.</param>
        /// <returns></returns>
        public static CMatrix Multiplication(CVector x, RMatrix v) {
            CMatrix q;
            // Ensure the dimensions of the matrix and the vector correspond
            int r1 = v.RowCount - 1;
            int c1 = v.ColumnCount - 1;
            // The vector length must equal the column count, and the result is complex-valued.
            if (c1 + 1 != x.Length) throw new EMatrixDimensions(c1 + 1, x.Length);
            // The actual element-wise multiplication is performed
            q.Data = new Complex[r1 + 1, c1 + 1];
            for (int ii = 0; ii <= r1; ii++) {
                for (int jj = 0; jj <= c1; jj++) {
                    q.Data[ii, jj] = x.Data[jj] * v.Data[ii, jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Implements the operator for matrix element-wise division with the right operand being the matrix.
        /// </summary>
        /// <param name="v1">The left matrix.</param>
        /// <param name="v2">The right matrix.</param>
        /// <returns></returns>
        public static CMatrix Division(CMatrix v1, CMatrix v2) {
            CMatrix q;
            // Ensure the dimensions of both the matrices correspond
            int r1 = v1.RowCount - 1;
            int c1 = v1.ColumnCount - 1;
            int r2 = v2.RowCount - 1;
            int c2 = v2.ColumnCount - 1;
            // The shapes must match exactly. The division is element-wise, and there is no check
            // for zero divisors, so a zero element does not throw.
            if (r1 != r2 || c1 != c2) throw new EMatrixDimensions(r1 + 1, c1 + 1, r2 + 1, c2 + 1);
            // The actual element-wise division is performed
            q.Data = new Complex[r1 + 1, c1 + 1];
            for (int ii = 0; ii <= r1; ii++) {
                for (int jj = 0; jj <= c1; jj++) {
                    q.Data[ii, jj] = v1.Data[ii, jj] / v2.Data[ii, jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Implements the operator for matrix element-wise division with the right operand being the matrix.
        /// </summary>
        /// <param name="v1">The left matrix.</param>
        /// <param name="v2">The right matrix.</param>
        /// <returns></returns>
        public static CMatrix Division(RMatrix v1, CMatrix v2) {
            CMatrix q;
            // Ensure the dimensions of both the matrices correspond
            int r1 = v1.RowCount - 1;
            int c1 = v1.ColumnCount - 1;
            int r2 = v2.RowCount - 1;
            int c2 = v2.ColumnCount - 1;
            // The shapes must match exactly. Each real element is divided by the complex element
            // at the same position.
            if (r1 != r2 || c1 != c2) throw new EMatrixDimensions(r1 + 1, c1 + 1, r2 + 1, c2 + 1);
            // The actual element-wise division is performed
            q.Data = new Complex[r1 + 1, c1 + 1];
            for (int ii = 0; ii <= r1; ii++) {
                for (int jj = 0; jj <= c1; jj++) {
                    q.Data[ii, jj] = v1.Data[ii, jj] / v2.Data[ii, jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Implements the operator for matrix element-wise division with the right operand being the matrix.
        /// </summary>
        /// <param name="v1">The left matrix.</param>
        /// <param name="v2">The right matrix.</param>
        /// <returns></returns>
        public static CMatrix Division(CMatrix v1, RMatrix v2) {
            CMatrix q;
            // Ensure the dimensions of both the matrices correspond
            int r1 = v1.RowCount - 1;
            int c1 = v1.ColumnCount - 1;
            int r2 = v2.RowCount - 1;
            int c2 = v2.ColumnCount - 1;
            // The shapes must match exactly. Each complex element is divided by the real element
            // at the same position.
            if (r1 != r2 || c1 != c2) throw new EMatrixDimensions(r1 + 1, c1 + 1, r2 + 1, c2 + 1);
            // The actual element-wise division is performed
            q.Data = new Complex[r1 + 1, c1 + 1];
            for (int ii = 0; ii <= r1; ii++) {
                for (int jj = 0; jj <= c1; jj++) {
                    q.Data[ii, jj] = v1.Data[ii, jj] / v2.Data[ii, jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Divides each row of the given matrix element-wise by the given vector.
        /// </summary>
        /// <param name="v">The matrix.</param>
        /// <param name="x">The vector.</param>
        /// <returns></returns>
        public static CMatrix Division(CMatrix v, CVector x) {
            CMatrix q;
            // Ensure the dimensions of the matrix and the vector correspond
            int r1 = v.RowCount - 1;
            int c1 = v.ColumnCount - 1;
            if (c1 + 1 != x.Length) throw new EMatrixDimensions(c1 + 1, x.Length);
            // The actual element-wise division is performed
            q.Data = new Complex[r1 + 1, c1 + 1];
            for (int ii = 0; ii <= r1; ii++) {
                for (int jj = 0; jj <= c1; jj++) {
                    // Every row is divided element-wise by the vector. Example: the row [2, 6]
                    // divided by [2, 3] gives [1, 2].
                    q.Data[ii, jj] = v.Data[ii, jj] / x.Data[jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Divides the given vector element-wise by each row of the given matrix.
        /// </summary>
        /// <param name="x">The vector.</param>
        /// <param name="v">The matrix.</param>
        /// <returns></returns>
        public static CMatrix Division(CVector x, CMatrix v) {
            CMatrix q;
            // Ensure the dimensions of the matrix and the vector correspond
            int r1 = v.RowCount - 1;
            int c1 = v.ColumnCount - 1;
            if (c1 + 1 != x.Length) throw new EMatrixDimensions(c1 + 1, x.Length);
            // The actual element-wise division is performed
            q.Data = new Complex[r1 + 1, c1 + 1];
            for (int ii = 0; ii <= r1; ii++) {
                for (int jj = 0; jj <= c1; jj++) {
                    // Here the order is reversed: the vector element is divided by each matrix
                    // element. Example: [6, 6] divided by the row [2, 3] gives [3, 2].
                    q.Data[ii, jj] = x.Data[jj] / v.Data[ii, jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Divides each row of the given matrix element-wise by the given vector.
        /// </summary>
        /// <param name="v">The matrix.</param>
        /// <param name="x">The vector.</param>
        /// <returns></returns>
        public static CMatrix Division(CMatrix v, Vector x) {
            CMatrix q;
            // Ensure the dimensions of the matrix and the vector correspond
            int r1 = v.RowCount - 1;
            int c1 = v.ColumnCount - 1;
            if (c1 + 1 != x.Length) throw new EMatrixDimensions(c1 + 1, x.Length);
            // The actual element-wise division is performed
            q.Data = new Complex[r1 + 1, c1 + 1];
            for (int ii = 0; ii <= r1; ii++) {
                for (int jj = 0; jj <= c1; jj++) {
                    // Every row is divided element-wise by the real vector, whose length must
                    // equal the column count.
                    q.Data[ii, jj] = v.Data[ii, jj] / x.Data[jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Divides the given vector element-wise by each row of the given matrix.
        /// </summary>
        /// <param name="x">The vector.</param>
        /// <param name="v">The matrix.</param>
        /// <returns></returns>
        public static CMatrix Division(Vector x, CMatrix v) {
            CMatrix q;
            // Ensure the dimensions of the matrix and the vector correspond
            int r1 = v.RowCount - 1;
            int c1 = v.ColumnCount - 1;
            if (c1 + 1 != x.Length) throw new EMatrixDimensions(c1 + 1, x.Length);
            // The actual element-wise division is performed
            q.Data = new Complex[r1 + 1, c1 + 1];
            for (int ii = 0; ii <= r1; ii++) {
                for (int jj = 0; jj <= c1; jj++) {
                    // Here the order is reversed: the real vector element is divided by each
                    // matrix element.
                    q.Data[ii, jj] = x.Data[jj] / v.Data[ii, jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Divides each row of the given real matrix element-wise by the given vector.
        /// </summary>
        /// <param name="v">The matrix.</param>
        /// <param name="x">The vector.</param>
        /// <returns></returns>
        public static CMatrix Division(RMatrix v, CVector x) {
            CMatrix q;
            // Ensure the dimensions of the matrix and the vector correspond
            int r1 = v.RowCount - 1;
            int c1 = v.ColumnCount - 1;
            if (c1 + 1 != x.Length) throw new EMatrixDimensions(c1 + 1, x.Length);
            // The actual element-wise division is performed
            q.Data = new Complex[r1 + 1, c1 + 1];
            for (int ii = 0; ii <= r1; ii++) {
                for (int jj = 0; jj <= c1; jj++) {
                    // Every row of the real matrix is divided element-wise by the complex vector.
                    q.Data[ii, jj] = v.Data[ii, jj] / x.Data[jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Divides the given vector element-wise by each row of the given real matrix.
        /// </summary>
        /// <param name="x">The vector.</param>
        /// <param name="v">The matrix.</param>
        /// <returns></returns>
        public static CMatrix Division(CVector x, RMatrix v) {
            CMatrix q;
            // Ensure the dimensions of the matrix and the vector correspond
            int r1 = v.RowCount - 1;
            int c1 = v.ColumnCount - 1;
            if (c1 + 1 != x.Length) throw new EMatrixDimensions(c1 + 1, x.Length);
            // The actual element-wise division is performed
            q.Data = new Complex[r1 + 1, c1 + 1];
            for (int ii = 0; ii <= r1; ii++) {
                for (int jj = 0; jj <= c1; jj++) {
                    // Here the order is reversed: the complex vector element is divided by each
                    // real matrix element.
                    q.Data[ii, jj] = x.Data[jj] / v.Data[ii, jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Divides the given constant element-wise by the given real matrix.
        /// </summary>
        /// <param name="x">The constant.</param>
        /// <param name="v">The matrix.</param>
        /// <returns></returns>
        public static CMatrix Division(Complex x, RMatrix v) {
            CMatrix q;
            // The actual element-wise division is performed
            int r1 = v.RowCount - 1;
            int c1 = v.ColumnCount - 1;
            q.Data = new Complex[r1 + 1, c1 + 1];
            for (int ii = 0; ii <= r1; ii++) {
                for (int jj = 0; jj <= c1; jj++) {
                    // The constant is divided by each element. Example: 1 + i divided by 2 gives
                    // 0.5 + 0.5i.
                    q.Data[ii, jj] = x / v.Data[ii, jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Divides the given constant element-wise by the given matrix.
        /// </summary>
        /// <param name="x">The constant.</param>
        /// <param name="v">The matrix.</param>
        /// <returns></returns>
        public static CMatrix Division(Complex x, CMatrix v) {
            CMatrix q;
            // The actual element-wise division is performed
            int r1 = v.RowCount - 1;
            int c1 = v.ColumnCount - 1;
            q.Data = new Complex[r1 + 1, c1 + 1];
            for (int ii = 0; ii <= r1; ii++) {
                for (int jj = 0; jj <= c1; jj++) {
                    // The constant is divided by each element. Example: 1 divided by i gives -i.
                    q.Data[ii, jj] = x / v.Data[ii, jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Divides the given constant element-wise by the given matrix.
        /// </summary>
        /// <param name="x">The constant.</param>
        /// <param name="v">The matrix.</param>
        /// <returns></returns>
        public static CMatrix Division(double x, CMatrix v) {
            CMatrix q;
            // The actual element-wise division is performed
            int r1 = v.RowCount - 1;
            int c1 = v.ColumnCount - 1;
            q.Data = new Complex[r1 + 1, c1 + 1];
            for (int ii = 0; ii <= r1; ii++) {
                for (int jj = 0; jj <= c1; jj++) {
                    // The real constant is divided by each complex element. Example: 2 divided by
                    // 1 + i gives 1 - i.
                    q.Data[ii, jj] = x / v.Data[ii, jj];
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Adds the values to the matrix.
        /// </summary>
        /// <param name="v">The matrix to be added.</param>
        public void AddValue(CMatrix v) {
            // Ensure the matrices match in dimensions
            int r1 = RowCount - 1;
            int c1 = ColumnCount - 1;
            int r2 = v.RowCount - 1;
            int c2 = v.ColumnCount - 1;
            // This adds in place on the shared array, so every copy of this struct sees the
            // change. The shapes must match exactly.
            if (r1 != r2 || c1 != c2) throw new EMatrixDimensions(r1 + 1, c1 + 1, r2 + 1, c2 + 1);
            // The actual adding of the elements is performed
            for (int ii = 0; ii <= r1; ii++) {
                for (int jj = 0; jj <= c1; jj++) {
                    Data[ii, jj] = Data[ii, jj] + v.Data[ii, jj];
                }
            }
        }
        /// <summary>
        /// Adds the values to the matrix.
        /// </summary>
        /// <param name="v">The matrix to be added.</param>
        /// <param name="weight">The sum weight to be applied.</param>
        public void AddValue(CMatrix v, double weight) {
            // Ensure the matrices match in dimensions
            int r1 = RowCount - 1;
            int c1 = ColumnCount - 1;
            int r2 = v.RowCount - 1;
            int c2 = v.ColumnCount - 1;
            if (r1 != r2 || c1 != c2) throw new EMatrixDimensions(r1 + 1, c1 + 1, r2 + 1, c2 + 1);
            // The actual adding of the elements is performed
            for (int ii = 0; ii <= r1; ii++) {
                for (int jj = 0; jj <= c1; jj++) {
                    // The weight scales v before it is added. Example: element 1, v element 2 and
                    // weight 0.5 give 2.
                    Data[ii, jj] = Data[ii, jj] + ((Complex)weight) * v.Data[ii, jj];
                }
            }
        }

        /// <summary>
        /// Powers the given matrix element-wise to the given constant.
        /// </summary>
        /// <param name="v">The matrix to take to its power.</param>
        /// <param name="x">The scalar power constant.</param>
        /// <returns></returns>
        public static CMatrix Power(CMatrix v, double x) {
            CMatrix q;
            // The actual power of the elements is performed
            int r = v.RowCount - 1;
            int c = v.ColumnCount - 1;
            q.Data = new Complex[r + 1, c + 1];
            for (int ii = 0; ii <= r; ii++) {
                for (int jj = 0; jj <= c; jj++) {
                    // Complex.Pow is applied to each element with x as the exponent. Example: i to
                    // the power 2 gives about -1.
                    q.Data[ii, jj] = Complex.Pow(v.Data[ii, jj], x);
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Powers the given constant element-wise to the given matrix.
        /// </summary>
        /// <param name="x">The scalar base constant.</param>
        /// <param name="v">The matrix of exponents.</param>
        /// <returns></returns>
        public static CMatrix Power(double x, CMatrix v) {
            CMatrix q;
            // The actual power of the elements is performed
            int r = v.RowCount - 1;
            int c = v.ColumnCount - 1;
            q.Data = new Complex[r + 1, c + 1];
            for (int ii = 0; ii <= r; ii++) {
                for (int jj = 0; jj <= c; jj++) {
                    // The roles are swapped here: x is the base and each matrix element is the
                    // exponent.
                    q.Data[ii, jj] = Complex.Pow(x, v.Data[ii, jj]);
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Powers the given matrix element-wise to the given constant.
        /// </summary>
        /// <param name="v">The matrix to take to its power.</param>
        /// <param name="x">The scalar power constant.</param>
        /// <returns></returns>
        public static CMatrix Power(CMatrix v, Complex x) {
            CMatrix q;
            // The actual power of the elements is performed
            int r = v.RowCount - 1;
            int c = v.ColumnCount - 1;
            q.Data = new Complex[r + 1, c + 1];
            for (int ii = 0; ii <= r; ii++) {
                for (int jj = 0; jj <= c; jj++) {
                    // Each element is raised to the complex exponent x.
                    q.Data[ii, jj] = Complex.Pow(v.Data[ii, jj], x);
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Powers the given constant element-wise to the given matrix.
        /// </summary>
        /// <param name="x">The scalar base constant.</param>
        /// <param name="v">The matrix of exponents.</param>
        /// <returns></returns>
        public static CMatrix Power(Complex x, CMatrix v) {
            CMatrix q;
            // The actual power of the elements is performed
            int r = v.RowCount - 1;
            int c = v.ColumnCount - 1;
            q.Data = new Complex[r + 1, c + 1];
            for (int ii = 0; ii <= r; ii++) {
                for (int jj = 0; jj <= c; jj++) {
                    // x is the base and each matrix element is the exponent.
                    q.Data[ii, jj] = Complex.Pow(x, v.Data[ii, jj]);
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Element-wise powers the first operand to the second operand.
        /// </summary>
        /// <param name="v1">The first operand matrix.</param>
        /// <param name="v2">The second operand matrix.</param>
        /// <returns></returns>
        public static CMatrix Power(CMatrix v1, CMatrix v2) {
            CMatrix q;
            // Ensure that the matrices match in dimensions
            int r1 = v1.RowCount - 1;
            int c1 = v1.ColumnCount - 1;
            int r2 = v2.RowCount - 1;
            int c2 = v2.ColumnCount - 1;
            // The shapes must match exactly. v1 supplies the bases and v2 the exponents, position
            // by position.
            if (r1 != r2 || c1 != c2) throw new EMatrixDimensions(r1 + 1, c1 + 1, r2 + 1, c2 + 1);
            // The actual power of the elements is performed
            q.Data = new Complex[r1 + 1, c1 + 1];
            for (int ii = 0; ii <= r1; ii++) {
                for (int jj = 0; jj <= c1; jj++) {
                    q.Data[ii, jj] = Complex.Pow(v1.Data[ii, jj], v2.Data[ii, jj]);
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Element-wise powers the first operand to the second operand.
        /// </summary>
        /// <param name="v1">The first operand matrix.</param>
        /// <param name="v2">The second operand matrix.</param>
        /// <returns></returns>
        public static CMatrix Power(RMatrix v1, CMatrix v2) {
            CMatrix q;
            // Ensure that the matrices match in dimensions
            int r1 = v1.RowCount - 1;
            int c1 = v1.ColumnCount - 1;
            int r2 = v2.RowCount - 1;
            int c2 = v2.ColumnCount - 1;
            // The shapes must match exactly. The real v1 supplies the bases and v2 the exponents.
            if (r1 != r2 || c1 != c2) throw new EMatrixDimensions(r1 + 1, c1 + 1, r2 + 1, c2 + 1);
            // The actual power of the elements is performed
            q.Data = new Complex[r1 + 1, c1 + 1];
            for (int ii = 0; ii <= r1; ii++) {
                for (int jj = 0; jj <= c1; jj++) {
                    q.Data[ii, jj] = Complex.Pow(v1.Data[ii, jj], v2.Data[ii, jj]);
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Element-wise powers the first operand to the second operand.
        /// </summary>
        /// <param name="v1">The first operand matrix.</param>
        /// <param name="v2">The second operand matrix.</param>
        /// <returns></returns>
        public static CMatrix Power(CMatrix v1, RMatrix v2) {
            CMatrix q;
            // Ensure that the matrices match in dimensions
            int r1 = v1.RowCount - 1;
            int c1 = v1.ColumnCount - 1;
            int r2 = v2.RowCount - 1;
            int c2 = v2.ColumnCount - 1;
            // The shapes must match exactly. v1 supplies the bases and the real v2 the exponents.
            if (r1 != r2 || c1 != c2) throw new EMatrixDimensions(r1 + 1, c1 + 1, r2 + 1, c2 + 1);
            // The actual power of the elements is performed
            q.Data = new Complex[r1 + 1, c1 + 1];
            for (int ii = 0; ii <= r1; ii++) {
                for (int jj = 0; jj <= c1; jj++) {
                    q.Data[ii, jj] = Complex.Pow(v1.Data[ii, jj], v2.Data[ii, jj]);
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Powers the given real matrix element-wise to the given constant.
        /// </summary>
        /// <param name="v">The matrix to take to its power.</param>
        /// <param name="x">The scalar power constant.</param>
        /// <returns></returns>
        public static CMatrix Power(RMatrix v, Complex x) {
            CMatrix q;
            // The actual power of the elements is performed
            int r = v.RowCount - 1;
            int c = v.ColumnCount - 1;
            q.Data = new Complex[r + 1, c + 1];
            for (int ii = 0; ii <= r; ii++) {
                for (int jj = 0; jj <= c; jj++) {
                    // Each real element is raised to the complex exponent, giving a complex
                    // result.
                    q.Data[ii, jj] = Complex.Pow(v.Data[ii, jj], x);
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Powers the given constant element-wise to the given real matrix.
        /// </summary>
        /// <param name="x">The scalar base constant.</param>
        /// <param name="v">The matrix of exponents.</param>
        /// <returns></returns>
        public static CMatrix Power(Complex x, RMatrix v) {
            CMatrix q;
            // The actual power of the elements is performed
            int r = v.RowCount - 1;
            int c = v.ColumnCount - 1;
            q.Data = new Complex[r + 1, c + 1];
            for (int ii = 0; ii <= r; ii++) {
                for (int jj = 0; jj <= c; jj++) {
                    // x is the base and each real matrix element is the exponent.
                    q.Data[ii, jj] = Complex.Pow(x, v.Data[ii, jj]);
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Takes the square root of the matrix in an element-wise manner.
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static CMatrix SquareRoot(CMatrix v) {
            CMatrix q;
            // The actual square root of the elements is performed
            int r = v.RowCount - 1;
            int c = v.ColumnCount - 1;
            q.Data = new Complex[r + 1, c + 1];
            for (int ii = 0; ii <= r; ii++) {
                for (int jj = 0; jj <= c; jj++) {
                    // Complex.Sqrt returns the principal root, so -4 gives 2i rather than -2i.
                    q.Data[ii, jj] = Complex.Sqrt(v.Data[ii, jj]);
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Element-wisely logarithms the matrix v given matrix N; i.e. log_{N}v.
        /// </summary>
        /// <param name="N">The real valued matrix whose values specify the logarithm bases.</param>
        /// <param name="v">The complex matrix to to logarithm from v.</param>
        /// <returns></returns>
        public static CMatrix LogN(RMatrix N, CMatrix v) {
            CMatrix q;
            // Ensure the sizes match
            int rows1 = N.RowCount - 1;
            int cols1 = N.ColumnCount - 1;
            int rows2 = v.RowCount - 1;
            int cols2 = v.ColumnCount - 1;
            // The shapes must match exactly, since each element has its own base.
            if (rows1 != rows2 || cols1 != cols2) throw new EMatrixDimensions(rows1 + 1, cols1 + 1, rows2 + 1, cols2 + 1);
            q.Data = new Complex[rows1 + 1, cols1 + 1];
            for (int ii = 0; ii <= rows1; ii++) {
                for (int jj = 0; jj <= cols1; jj++) {
                    // The element of N is passed first and the element of v second, matching the
                    // log_{N}v order in the summary.
                    q.Data[ii, jj] = Functions.Log((Complex)N.Data[ii, jj], v.Data[ii, jj]);
                }
            }
            // The resulting matrix is returned
            return q;
        }
        /// <summary>
        /// Differences the matrix 'forward' in the indicated direction. That is, v(t+1)-v(t).
        /// </summary>
        /// <param name="direct">1 to difference successive rows, 2 to difference successive columns.</param>
        /// <param name="v"></param>
        /// <returns></returns>
        public static CMatrix Difference(int direct, CMatrix v) {
            Int32 rows = v.RowCount;
            Int32 cols = v.ColumnCount;
            // An empty matrix returns 0 by 0 before the direction is examined. So an unsupported
            // direct value does not throw in this case.
            if (rows == 0) return new CMatrix(0, 0);
            Complex[,] qdata;
            switch (direct) {
                case 1: // difference of successive rows
                    // A single row has no successor, so the result is 0 by 0 rather than 0 rows by
                    // cols columns. Example: rows [1, 2], [4, 7], [9, 7] give [3, 5] and [5, 0].
                    // The result has one row fewer than the input.
                    if (rows < 2) return new CMatrix(0, 0);
                    qdata = new Complex[rows - 1, cols];
                    for (int ii = 0; ii < rows - 1; ii++) {
                        for (int jj = 0; jj < cols; jj++) {
                            qdata[ii, jj] = v.Data[ii + 1, jj] - v.Data[ii, jj];
                        }
                    }
                    break;
                case 2: // difference of successive columns
                    // Example for direction 2: the row [1, 3, 6] gives [2, 3]. The result has one
                    // column fewer than the input, and a single column gives 0 by 0.
                    if (cols < 2) return new CMatrix(0, 0);
                    qdata = new Complex[rows, cols - 1];
                    for (int ii = 0; ii < rows; ii++) {
                        for (int jj = 0; jj < cols - 1; jj++) {
                            qdata[ii, jj] = v.Data[ii, jj + 1] - v.Data[ii, jj];
                        }
                    }
                    break;
                default:
                    // Only 1 and 2 are accepted; any other value is rejected here with the
                    // offending value in the message.
                    throw new System.ArgumentException("Unsupported difference direction: " + direct.ToString());
            }
            return new CMatrix(qdata);
        }

        /// <summary>
        /// Calculates the conjugate outer-product of both vectors.
        /// </summary>
        /// <param name="v1">The first of both vectors.</param>
        /// <param name="v2">The second of both vectors.</param>
        /// <returns></returns>
        public static CMatrix Outer(CVector v1, CVector v2) {
            // Ensure the vectors are valid
            Int32 rows = v1.Length;
            Int32 cols = v2.Length;
            // If either vector is empty, the result is 0 by 0 rather than a matrix with one zero
            // dimension.
            if (rows == 0 || cols == 0) { return new CMatrix(0, 0); }
            // Outer-product itself
            Complex[,] qdata = new Complex[rows, cols];
            for (int r = 0; r < rows; r++) {
                for (int c = 0; c < cols; c++) {
                    // Element [r, c] is v1[r] times the conjugate of v2[c]. Example: v1 = [1, i]
                    // and v2 = [i] give -i and 1.
                    qdata[r, c] = v1.Data[r] * Complex.Conjugate(v2.Data[c]);
                }
            }
            return new CMatrix(qdata);
        }
        /// <summary>
        /// Calculates the conjugate outer-product of both vectors.
        /// </summary>
        /// <param name="v1">The first of both vectors.</param>
        /// <param name="v2">The second of both vectors.</param>
        /// <returns></returns>
        public static CMatrix Outer(Vector v1, CVector v2) {
            // Ensure the vectors are valid
            Int32 rows = v1.Length;
            Int32 cols = v2.Length;
            if (rows == 0 || cols == 0) { return new CMatrix(0, 0); }
            // Outer-product itself
            Complex[,] qdata = new Complex[rows, cols];
            for (int r = 0; r < rows; r++) {
                for (int c = 0; c < cols; c++) {
                    // The same rule applies with a real v1: element [r, c] is v1[r] times the
                    // conjugate of v2[c].
                    qdata[r, c] = v1.Data[r] * Complex.Conjugate(v2.Data[c]);
                }
            }
            return new CMatrix(qdata);
        }
        /// <summary>
        /// Calculates the outer-product of both vectors.
        /// </summary>
        /// <param name="v1">The first of both vectors.</param>
        /// <param name="v2">The second of both vectors.</param>
        /// <returns></returns>
        public static CMatrix Outer(CVector v1, Vector v2) {
            // Ensure the vectors are valid
            Int32 rows = v1.Length;
            Int32 cols = v2.Length;
            if (rows == 0 || cols == 0) { return new CMatrix(0, 0); }
            // Outer-product itself
            Complex[,] qdata = new Complex[rows, cols];
            for (int r = 0; r < rows; r++) {
                for (int c = 0; c < cols; c++) {
                    // v2 is real, so no conjugation is applied; element [r, c] is the plain
                    // product of v1[r] and v2[c].
                    qdata[r, c] = v1.Data[r] * (Complex)v2.Data[c];
                }
            }
            return new CMatrix(qdata);
        }
    }
}
