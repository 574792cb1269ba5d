using System;
using System.Globalization;

namespace Mathematics.LA
{
    /// <summary>
    /// General second order tensor in 3D, stored row by row.
    /// </summary>
    public struct Tensor3D
    {
        private static double FTensorPrecision = 0.000000000000001;

        /// <summary>
        /// Absolute per-component tolerance of the tensor comparisons. Negative and NaN values are ignored.
        /// </summary>
        public static double TensorPrecision
        {
            get { return FTensorPrecision; }
            set
            {
                if (value >= 0)
                    FTensorPrecision = value;
            }
        }

        /// <summary>
        /// Components, row by row.
        /// </summary>
        public double X11, X12, X13, X21, X22, X23, X31, X32, X33;

        /// <summary>
        /// All components zero.
        /// </summary>
        public static readonly Tensor3D Zero = new Tensor3D(0.0);

        /// <summary>
        /// Unit tensor.
        /// </summary>
        public static readonly Tensor3D Identity = new Tensor3D(1.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 1.0);

        /// <summary>
        /// All components not a number.
        /// </summary>
        public static readonly Tensor3D NaN = new Tensor3D(double.NaN);

        /// <summary>
        /// All components equal to x.
        /// </summary>
        public Tensor3D(double x)
        {
            X11 = X12 = X13 = X21 = X22 = X23 = X31 = X32 = X33 = x;
        }

        /// <summary>
        /// Components given row by row.
        /// </summary>
        public Tensor3D(double x11, double x12, double x13, double x21, double x22, double x23, double x31, double x32, double x33)
        {
            X11 = x11; X12 = x12; X13 = x13;
            X21 = x21; X22 = x22; X23 = x23;
            X31 = x31; X32 = x32; X33 = x33;
        }

        /// <summary>
        /// 1-based component access [row, column].
        /// </summary>
        public double this[int row, int col]
        {
            get
            {
                switch (row * 10 + col)
                {
                    case 11: return X11;
                    case 12: return X12;
                    case 13: return X13;
                    case 21: return X21;
                    case 22: return X22;
                    case 23: return X23;
                    case 31: return X31;
                    case 32: return X32;
                    case 33: return X33;
                }
                throw new IndexOutOfRangeException("Tensor index " + row.ToString() + "," + col.ToString());
            }
            set
            {
                switch (row * 10 + col)
                {
                    case 11: X11 = value; return;
                    case 12: X12 = value; return;
                    case 13: X13 = value; return;
                    case 21: X21 = value; return;
                    case 22: X22 = value; return;
                    case 23: X23 = value; return;
                    case 31: X31 = value; return;
                    case 32: X32 = value; return;
                    case 33: X33 = value; return;
                }
                throw new IndexOutOfRangeException("Tensor index " + row.ToString() + "," + col.ToString());
            }
        }

        /// <summary>
        /// Writes column index (1-based).
        /// </summary>
        public void SetColumn(int index, Vector3D value)
        {
            this[1, index] = value.X1;
            this[2, index] = value.X2;
            this[3, index] = value.X3;
        }

        /// <summary>
        /// Determinant.
        /// </summary>
        public double Invariant3()
        {
            return X11 * (X22 * X33 - X23 * X32) - X12 * (X21 * X33 - X23 * X31) + X13 * (X21 * X32 - X22 * X31);
        }

        /// <summary>
        /// Inverse tensor; false (and NaN) when singular.
        /// </summary>
        public bool Inversed(out Tensor3D inverse)
        {
            double det = Invariant3();
            inverse = Tensor3D.NaN;
            if (det == 0.0 || double.IsNaN(det))
            {
                return false;
            }
            double d = 1.0 / det;
            inverse.X11 = (X22 * X33 - X23 * X32) * d;
            inverse.X12 = (X13 * X32 - X12 * X33) * d;
            inverse.X13 = (X12 * X23 - X13 * X22) * d;
            inverse.X21 = (X23 * X31 - X21 * X33) * d;
            inverse.X22 = (X11 * X33 - X13 * X31) * d;
            inverse.X23 = (X13 * X21 - X11 * X23) * d;
            inverse.X31 = (X21 * X32 - X22 * X31) * d;
            inverse.X32 = (X12 * X31 - X11 * X32) * d;
            inverse.X33 = (X11 * X22 - X12 * X21) * d;
            return true;
        }

        /// <summary>
        /// Integer power; 0 gives Identity, negative n the inverse of the |n| power (NaN if singular).
        /// </summary>
        public Tensor3D Power(int n)
        {
            Tensor3D result = Tensor3D.Identity;
            int e = Math.Abs(n);
            for (int i = 0; i < e; i++)
            {
                result = result * this;
            }
            Tensor3D inverse;
            if (n < 0)
            {
                result.Inversed(out inverse);
                result = inverse;
            }
            return result;
        }

        /// <summary>
        /// Symmetric within TensorPrecision.
        /// </summary>
        public bool IsSymmetric()
        {
            return Math.Abs(X12 - X21) <= TensorPrecision && Math.Abs(X13 - X31) <= TensorPrecision &&
                Math.Abs(X23 - X32) <= TensorPrecision;
        }

        /// <summary>
        /// Antisymmetric with zero diagonal, within TensorPrecision.
        /// </summary>
        public bool IsAntisymmetric()
        {
            return Math.Abs(X12 + X21) <= TensorPrecision && Math.Abs(X13 + X31) <= TensorPrecision &&
                Math.Abs(X23 + X32) <= TensorPrecision && Math.Abs(X11) <= TensorPrecision &&
                Math.Abs(X22) <= TensorPrecision && Math.Abs(X33) <= TensorPrecision;
        }

        /// <summary>
        /// Off-diagonal components zero within TensorPrecision.
        /// </summary>
        public bool IsDiagonal()
        {
            return Math.Abs(X12) <= TensorPrecision && Math.Abs(X13) <= TensorPrecision && Math.Abs(X21) <= TensorPrecision &&
                Math.Abs(X23) <= TensorPrecision && Math.Abs(X31) <= TensorPrecision && Math.Abs(X32) <= TensorPrecision;
        }

        /// <summary>
        /// Matrix product.
        /// </summary>
        public static Tensor3D operator *(Tensor3D a, Tensor3D b)
        {
            return new Tensor3D(
                a.X11 * b.X11 + a.X12 * b.X21 + a.X13 * b.X31, a.X11 * b.X12 + a.X12 * b.X22 + a.X13 * b.X32, a.X11 * b.X13 + a.X12 * b.X23 + a.X13 * b.X33,
                a.X21 * b.X11 + a.X22 * b.X21 + a.X23 * b.X31, a.X21 * b.X12 + a.X22 * b.X22 + a.X23 * b.X32, a.X21 * b.X13 + a.X22 * b.X23 + a.X23 * b.X33,
                a.X31 * b.X11 + a.X32 * b.X21 + a.X33 * b.X31, a.X31 * b.X12 + a.X32 * b.X22 + a.X33 * b.X32, a.X31 * b.X13 + a.X32 * b.X23 + a.X33 * b.X33);
        }

        /// <summary>
        /// Component-wise sum.
        /// </summary>
        public static Tensor3D operator +(Tensor3D a, Tensor3D b)
        {
            return new Tensor3D(a.X11 + b.X11, a.X12 + b.X12, a.X13 + b.X13, a.X21 + b.X21, a.X22 + b.X22, a.X23 + b.X23,
                a.X31 + b.X31, a.X32 + b.X32, a.X33 + b.X33);
        }

        /// <summary>
        /// Component-wise difference.
        /// </summary>
        public static Tensor3D operator -(Tensor3D a, Tensor3D b)
        {
            return a + (-b);
        }

        /// <summary>
        /// Negation.
        /// </summary>
        public static Tensor3D operator -(Tensor3D a)
        {
            return a * -1.0;
        }

        /// <summary>
        /// Scaling.
        /// </summary>
        public static Tensor3D operator *(Tensor3D a, double x)
        {
            return new Tensor3D(a.X11 * x, a.X12 * x, a.X13 * x, a.X21 * x, a.X22 * x, a.X23 * x, a.X31 * x, a.X32 * x, a.X33 * x);
        }

        /// <summary>
        /// Scaling.
        /// </summary>
        public static Tensor3D operator *(double x, Tensor3D a)
        {
            return a * x;
        }

        /// <summary>
        /// Scaling by 1/x.
        /// </summary>
        public static Tensor3D operator /(Tensor3D a, double x)
        {
            return a * (1.0 / x);
        }

        /// <summary>
        /// x times the inverse; NaN if singular.
        /// </summary>
        public static Tensor3D operator /(double x, Tensor3D a)
        {
            Tensor3D inverse;
            return a.Inversed(out inverse) ? x * inverse : Tensor3D.NaN;
        }

        /// <summary>
        /// Right division t1·t2⁻¹; NaN if t2 is singular.
        /// </summary>
        public static Tensor3D operator /(Tensor3D t1, Tensor3D t2)
        {
            Tensor3D inverse;
            return t2.Inversed(out inverse) ? t1 * inverse : Tensor3D.NaN;
        }

        /// <summary>
        /// Tensor times column vector.
        /// </summary>
        public static Vector3D operator *(Tensor3D t, Vector3D v)
        {
            return new Vector3D(t.X11 * v.X1 + t.X12 * v.X2 + t.X13 * v.X3, t.X21 * v.X1 + t.X22 * v.X2 + t.X23 * v.X3,
                t.X31 * v.X1 + t.X32 * v.X2 + t.X33 * v.X3);
        }

        /// <summary>
        /// Row vector times tensor.
        /// </summary>
        public static Vector3D operator *(Vector3D v, Tensor3D t)
        {
            return new Vector3D(v.X1 * t.X11 + v.X2 * t.X21 + v.X3 * t.X31, v.X1 * t.X12 + v.X2 * t.X22 + v.X3 * t.X32,
                v.X1 * t.X13 + v.X2 * t.X23 + v.X3 * t.X33);
        }

        /// <summary>
        /// Row vector times the inverse; NaN if singular.
        /// </summary>
        public static Vector3D operator /(Vector3D v, Tensor3D t)
        {
            Tensor3D inverse;
            return t.Inversed(out inverse) ? v * inverse : Vector3D.NaN;
        }

        /// <summary>
        /// "(x11 x12 x13 x21 x22 x23 x31 x32 x33)" in the given culture.
        /// </summary>
        public string ToString(CultureInfo culture)
        {
            return "(" + X11.ToString(culture) + " " + X12.ToString(culture) + " " + X13.ToString(culture) + " " +
                X21.ToString(culture) + " " + X22.ToString(culture) + " " + X23.ToString(culture) + " " +
                X31.ToString(culture) + " " + X32.ToString(culture) + " " + X33.ToString(culture) + ")";
        }

        /// <summary>
        /// "(x11 x12 x13 x21 x22 x23 x31 x32 x33)" in the current culture.
        /// </summary>
        public override string ToString()
        {
            return ToString(CultureInfo.CurrentCulture);
        }
    }
}
