/*
 * Solves dense square linear systems by Gaussian elimination, inverts matrices, takes
 * determinants, and solves a tridiagonal system by a forward and a backward sweep. The three Gauss
 * methods each copy their inputs and reduce the copy to upper triangular form, applying the same
 * row operations to the right-hand side, then back-substitute. The pivoting forms also swap
 * columns and record that permutation in an index array, so the unknowns can be put back in order.
 * InverseMatrix and Determinant share one path: LUExpansion reduces a copy and records multipliers
 * and row swaps, LUToArray replays them on a right-hand side, and BackPassage solves against the
 * reduced copy. A column with no nonzero entry from the diagonal down raises EZeroElement.
 */
namespace Mathematics.LA
{
    using System;

    /// <summary>
    /// Linear Algebraic Equations system
    /// </summary>
    public class LES
    {
        /// <summary>
        /// Returns a fresh array with the same values, or null for null input, so the solvers can
        /// overwrite and swap entries without touching the caller's data.
        /// </summary>
        private static double[] CopyArrayData(double[] Source)
        {
            double[] Result = null;
            if (Source != null)
            {
                int l = Source.Length;
                Result = new double[l];
                Array.Copy(Source, Result, l);
            }
            return Result;
        }

        /// <summary>
        /// Copies each row separately, so the result shares no row array with the source and
        /// in-place elimination writes only to the copy; a null row stays null.
        /// </summary>
        private static double[][] CopyMatrixData(double[][] Source)
        {
            double[][] Result = null;
            if (Source != null)
            {
                int m = Source.Length;
                Result = new double[m][];
                for (int m_i = 0; m_i < m; m_i++)
                    Result[m_i] = CopyArrayData(Source[m_i]);
            }
            return Result;
        }


        /// <summary>
        /// Solves the system by Gaussian elimination.
        /// </summary>
        public static bool Gauss(double[][] matrix, double[] vector, out double[] x)
        {
            int n;         // order of square matrix
            int i;         // row number/index
            int j;         // column number/index
            int k;         // column number/index
            int nr;
            double mrr;      // Multiplying Row
            double mtr;      // Multiplication Time Row
            double lbc;      // back-substitution sum
            double dblTemp;
            // x stays null on every false return. The order comes from the vector, so matrix must
            // have at least vector.Length rows, each with at least that many columns.
            x = null;
            if (matrix == null)
                return false;
            if (vector == null)
                return false;
            n = vector.Length - 1;
            if (n < 0)
                return false;
            double[][] m = CopyMatrixData(matrix);
            double[] v = CopyArrayData(vector);
            // reduce to upper triangular matrix
            for (i = 1; i <= n; i++)
            {
                // step3
                if (m[i-1][i-1] == 0)
                {
                    // The diagonal entry is zero, so this column is searched from the diagonal
                    // down for the first nonzero entry; any hit lies below the diagonal.
                    nr = -1;
                    for (k = i-1; k <= n; k++)
                    {
                        if (m[k][i-1] != 0)
                        {
                            nr = k;
                            break;
                        }
                    }
                    // Every entry from the diagonal down in this column is zero, so elimination
                    // cannot go on; the exception carries the 0-based column index.
                    if (nr < 0)
                        throw new EZeroElement(i - 1);
                    // swap rows
                    double[] mrow = m[i - 1];
                    // Swapping the row references in m together with the matching entries of v
                    // keeps each equation whole. The unknowns keep their order, so no index record
                    // is needed here.
                    m[i - 1] = m[nr];
                    m[nr] = mrow;
                    // swap result
                    dblTemp = v[i - 1];
                    v[i - 1] = v[nr];
                    v[nr] = dblTemp;
                }
                // step2 and step4
                for (j = i; j <= n; j++)
                {
                    // step 2
                    mrr = m[j][i - 1] / m[i - 1][i - 1];
                    // step 4
                    v[j] = v[j] - v[i-1]*mrr;
                    // step 3
                    for (k = i - 1; k <= n; k++)
                        m[j][k] = m[j][k] - m[i - 1][k] * mrr;
                }
            }
            // calculate x value
            x = new double[n + 1];
            // When v[n] is zero the last unknown is set to 0 without dividing, so a zero m[n][n]
            // gives 0 there rather than NaN.
            if (v[n] == 0)
                x[n] = 0;
            else
                x[n] = v[n] / m[n][n];
            for (j = n - 1; j >= 0; j--)
            {
                lbc = 0;
                for (k = j + 1; k <= n; k++)
                {
                    mtr = m[j][k] * x[k];
                    lbc = lbc + mtr;
                }
                // Each earlier unknown is its right-hand side minus the already solved terms to
                // its right, divided by the diagonal. Example: matrix [[2,1],[4,3]] and vector
                // [3,7] give multiplier 2, reduced row [0,1] and v[1]=1, so x[1]=1 and
                // x[0]=(3-1)/2=1.
                x[j] = (v[j] - lbc) / m[j][j];
            }
            return true;
        }

        /// <summary>
        /// Solves the system by Gaussian elimination with partial pivoting.
        /// </summary>
        public static bool GaussPartialPivoting(double[][] matrix, double[] vector, out double[] x)
        {
            int n;         // order of square matrix
            int i;         // row number/index
            int j;         // column number/index
            int k;         // column number/index
            int nr;
            double mrr;      // Multiplying Row
            double mtr;      // Multiplication Time Row
            double lbc;      // back-substitution sum
            double dblTemp;
            x = null;
            if (matrix == null)
                return false;
            if (vector == null)
                return false;
            n = vector.Length - 1;
            if (n < 0)
                return false;

            double[][] m = CopyMatrixData(matrix);
            double[] v = CopyArrayData(vector);
            // create the index
            int[] inx = new int[n + 1];
            // inx[p] is the original index of the unknown now in column p. It starts as the
            // identity and is swapped whenever columns are.
            for (i = 0; i <= n; i++)
                inx[i] = i;

            // reduce to upper triangular matrix
            for (i = 1; i <= n; i++)
            {
                // step3 [expensive procedure]
                dblTemp = Math.Abs(m[i-1][i-1]);
                // The pivot is chosen only among the remaining diagonal entries, by largest
                // absolute value, because a diagonal entry reaches position (i-1,i-1) by swapping
                // both its row and its column. The strict comparison keeps the current diagonal on
                // ties.
                nr = i-1;
                for (k = i; k <= n; k++)
                {
                    if (Math.Abs(m[k][k]) > dblTemp)
                    {
                        dblTemp = Math.Abs(m[k][k]);
                        nr = k;
                    }
                }
                if (nr < 0 || m[nr][nr] == 0)
                {
                    // No remaining diagonal entry is nonzero. As in Gauss, the first nonzero entry
                    // below the pivot comes up by a row swap alone, which keeps the unknowns in order.
                    nr = i;
                    while (nr <= n && m[nr][i-1] == 0)
                        nr++;
                    if (nr > n)
                        throw new EZeroElement(i - 1);
                    double[] zrow = m[i-1];
                    m[i-1] = m[nr];
                    m[nr] = zrow;
                    dblTemp = v[i-1];
                    v[i-1] = v[nr];
                    v[nr] = dblTemp;
                    // Resetting nr to i-1 skips the row-and-column swap below, so inx is unchanged
                    // for this step.
                    nr = i-1;
                }
                if (nr != i-1)
                {
                    // swap rows
                    double[] mrow = m[i-1];
                    m[i-1] = m[nr];
                    m[nr] = mrow;
                    dblTemp = v[i-1];
                    v[i-1] = v[nr];
                    v[nr] = dblTemp;
                    // Swapping columns i-1 and nr in every row reorders the unknowns, so inx is
                    // swapped with them. Example: for [[1,2],[3,4]], |4|>|1| gives nr=1; after
                    // both swaps the matrix is [[4,3],[2,1]], v is swapped, and inx becomes [1,0].
                    for (k = 0; k <= n; k++)
                    {
                        dblTemp = m[k][i-1];
                        m[k][i-1] = m[k][nr];
                        m[k][nr] = dblTemp;
                    }
                    k = inx[i-1];
                    inx[i-1] = inx[nr];
                    inx[nr] = k;
                }

                // step2 and step4
                for (j = i; j <= n; j++)
                {
                    // step 2
                    mrr = m[j][i-1] / m[i-1][i-1];
                    // step 4
                    v[j] = v[j] - v[i-1]*mrr;
                    // step 3
                    for (k = i-1; k <= n; k++)
                        m[j][k] = m[j][k] - m[i-1][k] * mrr;
                }
            }
            // calculate x value
            double[] recover = new double[n + 1];
            x = new double[n + 1];
            if (v[n] == 0)
                recover[n] = 0;
            else
                recover[n] = v[n] / m[n][n];
            for (j = n - 1; j >= 0; j--)
            {
                lbc = 0;
                for (k = j + 1; k <= n; k++)
                {
                    mtr = m[j][k] * recover[k];
                    lbc = lbc + mtr;
                }
                recover[j] = (v[j] - lbc) / m[j][j];
            }
            // recover holds the solution in column order, and recover[j] belongs to original
            // unknown inx[j]. In the [[1,2],[3,4]] example, recover[0] is x[1] and recover[1] is
            // x[0].
            for (j = 0; j <= n; j++)
                x[inx[j]] = recover[j];
            for (j = 0; j <= n; j++)
            {
                for (k = j; k <= n; k++)
                {
                    if (inx[k] == j)
                    {
                        for (i = 0; i <= n; i++)
                        {
                            dblTemp = m[i][j];
                            m[i][j] = m[i][k];
                            m[i][k] = dblTemp;
                        }
                        i = inx[j];
                        inx[j] = inx[k];
                        inx[k] = i;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Works like GaussPartialPivoting, but the pivot is the largest-magnitude entry in the
        /// whole remaining lower-right block. Its row is moved into row i-1 and its column into
        /// column i-1. Returns false for null inputs or an empty vector.
        /// </summary>
        public static bool GaussCompletePivoting(double[][] matrix, double[] vector, out double[] x)
        {
            int n;         // order of square matrix
            int i;         // row number/index
            int j;         // column number/index
            int k;         // column number/index
            int l;         // row number/index
            int nr;
            int nc;
            double mrr;      // Multiplying Row
            double mtr;      // Multiplication Time Row
            double lbc;      // back-substitution sum
            double dblTemp;
            x = null;
            if (matrix == null)
                return false;
            if (vector == null)
                return false;
            n = vector.Length - 1;
            if (n < 0)
                return false;
            double[][] m = CopyMatrixData(matrix);
            double[] v = CopyArrayData(vector);
            // create the index
            int[] inx = new int[n + 1];
            for (i = 0; i <= n; i++)
                inx[i] = i;
            // reduce to upper triangular matrix
            for (i = 1; i <= n; i++)
            {
                // step3 [expensive procedure]
                dblTemp = Math.Abs(m[i-1][i-1]);
                nr = i-1;
                nc = i-1;
                // Scans the block in row-major order. The strict comparison, starting from the
                // current diagonal, keeps the earliest entry on ties.
                for (l = i-1; l <= n; l++)
                    for (k = i-1; k <= n; k++)
                        if (Math.Abs(m[l][k]) > dblTemp)
                        {
                            dblTemp = Math.Abs(m[l][k]);
                            nr = l;
                            nc = k;
                        }
                // Thrown when no entry of the block exceeds zero in absolute value, so no pivot
                // exists for this column.
                if (nr < 0 || nc < 0 || m[nr][nc] == 0)
                    throw new EZeroElement(i - 1);
                // The row swap also runs when only the column differs, and the column swap when
                // only the row differs; swapping a row or column with itself changes nothing.
                if (nr != i-1 || nc != i-1)
                {
                    // swap rows
                    double[] mrow = m[i-1];
                    m[i-1] = m[nr];
                    m[nr] = mrow;
                    // swap result
                    dblTemp = v[i-1];
                    v[i-1] = v[nr];
                    v[nr] = dblTemp;
                    // swap colomns
                    for (k = 0; k <= n; k++)
                    {
                        dblTemp = m[k][i-1];
                        m[k][i-1] = m[k][nc];
                        m[k][nc] = dblTemp;
                    }
                    // Only the column move changes the order of the unknowns, so only nc is
                    // recorded in inx. The row move needs no record because v moves with it.
                    k = inx[i-1];
                    inx[i-1] = inx[nc];
                    inx[nc] = k;
                }

                // step2 and step4
                for (j = i; j <= n; j++)
                {
                    // step 2
                    mrr = m[j][i-1] / m[i-1][i-1];
                    // step 4
                    v[j] = v[j] - v[i-1]*mrr;
                    // step 3
                    for (k = i-1; k <= n; k++)
                        m[j][k] = m[j][k] - m[i-1][k] * mrr;
                }
            }
            // calculate x value
            x = new double[n + 1];
            double[] recover = new double[n + 1];
            if (v[n] == 0)
                recover[n] = 0;
            else
                recover[n] = v[n] / m[n][n];
            for (j = n - 1; j >= 0; j--)
            {
                lbc = 0;
                for (k = j + 1; k <= n; k++)
                {
                    mtr = m[j][k] * recover[k];
                    lbc = lbc + mtr;
                }
                recover[j] = (v[j] - lbc) / m[j][j];
            }
            // Maps the column-order solution back to the original unknown order through inx.
            for (j = 0; j <= n; j++)
                x[inx[j]] = recover[j];
            for (j = 0; j <= n; j++)
            {
                for (k = j; k <= n; k++)
                {
                    if (inx[k] == j)
                    {
                        for (i = 0; i <= n; i++)
                        {
                            dblTemp = m[i][j];
                            m[i][j] = m[i][k];
                            m[i][k] = dblTemp;
                        }
                        i = inx[j];
                        inx[j] = inx[k];
                        inx[k] = i;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Allocates a lower-triangular jagged array in which row i has i+1 entries, enough for the
        /// multipliers stored at LU[l][c] with c &lt; l.
        /// </summary>
        private static double[][] LBTM(int len)
        {
            double[][] LBTM = new double[len][];
            for (int i = 0; i < len; i++)
                LBTM[i] = new double[(i + 1)];
            return LBTM;
        }

        /// <summary>
        /// Builds the identity index 0..len-1. In LUExpansion, an entry equal to its own index
        /// means that step swapped no rows.
        /// </summary>
        private static int[] Numbers(int len)
        {
            int[] Numbers = new int[len];
            for (int i = 0; i < len; i++)
                Numbers[i] = i;
            return Numbers;
        }

        /// <summary>
        /// Reduces m in place to upper triangular form, swapping rows only when the diagonal entry
        /// is zero, and writes each elimination multiplier into LU[row][step]. rc[s] is the row
        /// swapped into row s at step s, and rcn counts the swaps. m must be at least len by len;
        /// LU is allocated when null.
        /// </summary>
        public static void LUExpansion(int len, ref double[][] m, ref double[][] LU, out int[] rc, out int rcn)
        {
            if (LU == null)
                LU = LBTM(len);
            rcn = 0;
            rc = Numbers(len);
            int s1 = len - 1;
            for (int i = 1; i <= s1; i++)
            {
                // nlar is the 0-based step and pivot index. The steps cover every column but the
                // last, whose diagonal is never checked, so a zero there raises no exception.
                int nlar = i - 1;
                if (m[nlar][nlar] == 0)
                {
                    int nln = -1;
                    for (int j = nlar; j <= s1; j++)
                    {
                        if (m[j][nlar] != 0)
                        {
                            nln = j;
                            break;
                        }
                    }
                    if (nln < 0)
                        throw new EZeroElement(nlar);
                    if (nln != nlar)
                    {
                        double[] rowtrans = m[nlar];
                        m[nlar] = m[nln];
                        m[nln] = rowtrans;
                        rc[nlar] = nln;
                        rcn = rcn + 1;
                    }
                }
                double multiplyer;
                for (int l = i; l <= s1; l++)
                {
                    // Example: m = [[2,1],[4,3]] gives multiplier 4/2 = 2 for row 1, leaving m =
                    // [[2,1],[0,1]] and LU[1][0] = 2.
                    multiplyer = m[l][nlar] / m[nlar][nlar];
                    for (int k = nlar; k <= s1; k++)
                        m[l][k] = m[l][k] - m[nlar][k] * multiplyer;
                    // Rows of LU are not swapped when rows of m are. LUToArray replays swaps and
                    // eliminations in the same step order, so at step nlar the right-hand-side
                    // entry at position l is the one this multiplier was computed for.
                    LU[l][nlar] = multiplyer;
                }
            }
        }

        /// <summary>
        /// Applies to a, in place, the row swaps and row subtractions that LUExpansion applied to
        /// m, step by step. Afterwards a matches the upper-triangular m left by that call. Example:
        /// with LU[1][0]=2 from [[2,1],[4,3]], a=[3,7] becomes [3,1].
        /// </summary>
        public static void LUToArray(int len, double[][] LU, int[] rc, ref double[] a)
        {
            int n = len - 1;
            for (int i = 1; i <= n; i++)
            {
                int nlar = i - 1;
                // A step's swap must come before that step's subtractions, matching the order in
                // LUExpansion.
                if (rc[nlar] != nlar)
                {
                    double rowtrans = a[nlar];
                    a[nlar] = a[rc[nlar]];
                    a[rc[nlar]] = rowtrans;
                }

                for (int l = i; l <= n; l++)
                    a[l] = a[l] - a[nlar] * LU[l][nlar];
            }
        }

        /// <summary>
        /// Solves the upper-triangular system m x = a from the last row up and assigns a new array
        /// to x; only the upper triangle of m is read. Continuing the example, m=[[2,1],[0,1]] and
        /// a=[3,1] give x=[1,1].
        /// </summary>
        public static void BackPassage(int len, double[][] m, double[] a, ref double[] x)
        {
            double sum;
            double mtr;
            x = new double[len];
            int k = len - 1;
            // A zero last diagonal entry sets x[k] to 0 without dividing.
            if (m[k][k] == 0)
                x[k] = 0;
            else
                x[k] = a[k] / m[k][k];
            for (int i = k - 1; i >= 0; i--)
            {
                sum = 0;
                for (int j = i + 1; j <= k; j++)
                {
                    mtr = m[i][j] * x[j];
                    sum = sum + mtr;
                }
                x[i] = (a[i] - sum) / m[i][i];
            }
        }

        /// <summary>
        /// Builds the inverse one column at a time: solving with each unit vector e_i gives column
        /// i of the inverse. Returns false only for an empty matrix. EZeroElement from LUExpansion
        /// is not caught here, so it reaches the caller.
        /// </summary>
        public static bool InverseMatrix(double[][] matrix, out double[][] inversed)
        {
            inversed = null;
            int i;
            int len = matrix.Length;
            if (len < 1)
                return false;
            inversed = new double[len][];
            int k;
            double[][] LU;
            // The copy m is the matrix being reduced, so it ends upper triangular. LU receives the
            // multipliers.
            double[][] m = CopyMatrixData(matrix);
            LU = LBTM(len);
            double[] a;
            int[] l;
            int n;
            // LUExpansion runs once, and its multipliers, swap record l and reduced m are reused
            // for every column.
            LUExpansion(len, ref m, ref LU, out l, out n);
            k = len - 1;
            a = new double[len];
            for (i = 0; i < len; i++)
            {
                inversed[i] = new double[len];
                // a is refilled with e_i on each pass because LUToArray overwrites it in place.
                VectorDij(k, i, ref a);
                LUToArray(len, LU, l, ref a);
                // The solution for e_i lands in row i, so the rows hold the inverse's columns
                // until the transpose below.
                BackPassage(len, m, a, ref inversed[i]);
            }
            SelfTranspose(k, ref inversed);
            return true;
        }

        /// <summary>
        /// Transposes indices 0..max of a square array in place by swapping each entry above the
        /// diagonal with its mirror below; diagonal entries stay where they are.
        /// </summary>
        private static void SelfTranspose(int max, ref double[][] m)
        {
            double op;
            for (int j = 0; j <= max; j++)
            {
                for (int i = j + 1; i <= max; i++)
                {
                    op = m[j][i];
                    m[j][i] = m[i][j];
                    m[i][j] = op;
                }
            }
        }

        /// <summary>
        /// Zeroes indices 0..max and sets index i to 1, making the unit vector e_i.
        /// </summary>
        private static void VectorDij(int max, int i, ref double[] dij)
        {
            for (int j = 0; j <= max; j++)
                dij[j] = 0;
            dij[i] = 1.0;
        }

        /// <summary>
        /// Returns true with the determinant for a non-empty matrix, and false with NaN for an
        /// empty one. The value is the product of the reduced copy's diagonal, with the sign
        /// flipped for an odd number of row swaps.
        /// </summary>
        public static bool Determinant(double[][] matrix, out double d)
        {
            d = double.NaN;
            int i;
            int len = matrix.Length;
            if (len < 1)
                return false;
            double[][] LU;
            double[][] m = CopyMatrixData(matrix);
            LU = LBTM(len);
            int[] l;
            int nr;
            try
            {
                LUExpansion(len, ref m, ref LU, out l, out nr);
            }
            catch (EZeroElement)
            {
                // A column that is zero from the diagonal down makes the matrix singular.
                d = 0.0;
                return true;
            }
            double det = 1;
            for (i = 0; i < len; i++)
                det = det * m[i][i];
            // Each row swap flips the sign. Example: [[0,1],[1,0]] needs one swap, leaving
            // diagonal 1 and 1, so the result is -1.
            if (nr % 2 == 1)
                det = -det;
            d = det;
            return true;
        }

        // d2y(x)     d[k(x)*dy(x)/dx] 
        // --------- - ---------------  =  q(x)*y(x)+f(x)
        // dx*dx      dx                 
        // There are variables as below:
        // a(x) = k(x-h/2)           
        // c(x) = k(x+h/2)
        // b(x) = a(x)+c(x)+h*h*q(x)       
        // f(x) = -h*h*f(x)

        public static bool RunMethod(double[] a, double[] c, double[] b, double[] f, out double[] y)
        {
            // Solves the tridiagonal system a[i]*y[i-1] + c[i]*y[i] + b[i]*y[i+1] = f[i] for i =
            // 0..n, where c is the main diagonal; a[0] and b[n] are never read. The forward pass
            // builds coefficients with y[i-1] = A[i]*y[i] + B[i], and the backward pass applies
            // them from y[n] down.
            y = null;
            // Returns false, with y null, when the four lengths differ.
            if ((a.Length != b.Length) || (a.Length != c.Length) || (a.Length != f.Length))
                return false;

            // A[1] is indexed, so the arrays need at least two entries; index 0 of A and B is
            // never used.
            int n = c.Length - 1;
            double[] A = new double[n + 1];
            double[] B = new double[n + 1];
            // The first equation alone gives y[0] = -b[0]/c[0]*y[1] + f[0]/c[0].
            A[1] = -b[0] / c[0];
            B[1] = f[0] / c[0];
            // Substituting y[i-1] = A[i]*y[i] + B[i] into equation i and solving for y[i] gives
            // these two lines, which share the denominator -(c[i] + a[i]*A[i]).
            for (int i = 1; i < n; i++)
            {
                A[i + 1] = b[i] / (-c[i] - A[i] * a[i]);
                B[i + 1] = (a[i] * B[i] - f[i]) / (-c[i] - A[i] * a[i]);
            }

            y = new double[n + 1];
            // The last equation has no y[n+1] term, so substitution gives y[n] directly. Example:
            // c=[2,2], b[0]=1, a[1]=1 and f=[3,3] give A[1]=-0.5 and B[1]=1.5, so
            // y[1]=(3-1.5)/(2-0.5)=1 and then y[0]=-0.5+1.5=1.
            y[n] = (f[n] - a[n] * B[n]) / (c[n] + a[n] * A[n]);
            for (int i = n; i >= 1; i--)
                y[i - 1] = A[i] * y[i] + B[i];

            return true;
        }
    }
}
