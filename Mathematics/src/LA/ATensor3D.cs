/*
 * Represents a 3×3 antisymmetric matrix by its three below-diagonal entries X21, X31 and X32. The
 * entries above the diagonal are their negatives and the diagonal is zero, and indexing, row and
 * column access and the conversion to Tensor3D all expand the matrix by that rule. Operations
 * whose result stays antisymmetric (sum, difference, negation, scaling, interpolation) return
 * ATensor3D. Products and mixed arithmetic with Tensor3D or STensor3D return a full Tensor3D,
 * built entry by entry from the three fields. The == operators compare exactly, while Equals and
 * Equal let each component differ by up to Tensor3D.TensorPrecision.
 */
using System;

namespace Mathematics.LA {

  /// <summary>
  /// ATensor3D - antisymmetric tensor of 2nd rank in 3D space
  /// </summary>

  public struct ATensor3D {

    /// <summary>
    /// Lower-triangle entries. The full matrix is [[0, -X21, -X31], [X21, 0, -X32], [X31, X32, 0]],
    /// so every member that needs an upper entry negates the matching field.
    /// </summary>
    public double X21, X31, X32;

    /// <summary>
    /// Each constant comes from the single-value constructor, so its three fields are equal.
    /// Infinity therefore expands to +∞ below the diagonal, -∞ above it and zeros on it.
    /// </summary>
    public static readonly ATensor3D Zero;
    public static readonly ATensor3D NaN;
    public static readonly ATensor3D Infinity;
    public static readonly ATensor3D NegInfinity;

    static ATensor3D() {
      Zero = new ATensor3D(0.0);
      NaN = new ATensor3D(double.NaN);
      Infinity = new ATensor3D(double.PositiveInfinity);
      NegInfinity = new ATensor3D(double.NegativeInfinity);
    }

    /// <summary>
    /// Rows are numbered 1 to 3, and any other index, including 0, throws. Row i is the negation of
    /// column i, e.g. for (1, 2, 3) row 2 is (1, 0, -3) and column 2 is (-1, 0, 3).
    /// </summary>
    public Vector3D GetRow(int index) {
      switch (index) {
        case 1: return new Vector3D(0.0,-X21,-X31);
        case 2: return new Vector3D(X21,0.0,-X32);
        case 3: return new Vector3D(X31,X32,0.0);
        default: throw new Exception("Tensor row index is out of range.");
      }
    }

    public Vector3D GetColumn(int index) {
      switch (index) {
        case 1: return new Vector3D(0.0,X21,X31);
        case 2: return new Vector3D(-X21,0.0,X32);
        case 3: return new Vector3D(-X31,-X32,0.0);
        default: throw new Exception("Tensor column index is out of range.");
      }
    }

    /// <summary>
    /// Uses 1-based indices. An invalid first index throws the row message whatever the second
    /// index is. A valid first index with an invalid second falls out of the inner switch through
    /// break and reaches the column exception at the end.
    /// </summary>
    public double this[int index1, int index2] {
      get {
        switch (index1) {
          case 1:
            switch (index2) {
              case 1: return 0.0;
              case 2: return -X21;
              case 3: return -X31;
            };
            break;
          case 2: 
            switch (index2) {
              case 1: return X21;
              case 2: return 0.0;
              case 3: return -X32;
            };
            break;
          case 3:
            switch (index2) {
              case 1: return X31;
              case 2: return X32;
              case 3: return 0.0;
            };
            break;
          default: throw new Exception("Tensor row index is out of range.");
        };
        throw new Exception("Tensor column index is out of range.");
      }
    }    

    /// <summary>
    /// Sets all three fields to x; the static constants are built this way.
    /// </summary>
    public ATensor3D(double x) {
      X21 = x;
      X31 = x;
      X32 = x;
    }

    public ATensor3D(double x21, double x31, double x32) {
      X21 = x21;
      X31 = x31;
      X32 = x32;   
    }

    /// <summary>
    /// The trace of an antisymmetric matrix is zero, so the first invariant is constant.
    /// </summary>
    public double Invariant1() {
      return 0.0;
    }

    /// <summary>
    /// Sum of the principal 2×2 minors: each minor is 0·0 - (-Xij)·Xij = Xij², so (1, 2, 3) gives 1
    /// + 4 + 9 = 14.
    /// </summary>
    public double Invariant2() {
      return Math.Pow(X21,2.0) + Math.Pow(X31,2.0) + Math.Pow(X32,2.0);
    }

    /// <summary>
    /// A 3×3 antisymmetric matrix has zero determinant, because det(A) = det(Aᵀ) = det(-A) =
    /// -det(A).
    /// </summary>
    public double Invariant3() {
      return 0.0;
    }

    /// <summary>
    /// Changes this value in place, unlike operator *, which returns a new tensor. Called on a
    /// readonly field such as Zero, it changes only a temporary copy.
    /// </summary>
    public void Scale(double r) {
      X21 *= r; X31 *= r; X32 *= r;
    }

    /// <summary>
    /// Transposing an antisymmetric matrix negates it, so this matches unary minus.
    /// </summary>
    public ATensor3D Transposed() {
      ATensor3D tt;
      tt.X21 = -X21; tt.X31 = -X31; tt.X32 = -X32;
      return tt;
    }

    public bool IsZero() {
      return X21 == 0.0 && X31 == 0.0 && X32 == 0.0;
    }

    public bool IsNaN() {
      return double.IsNaN(X21) || double.IsNaN(X31) || double.IsNaN(X32);
    }

    public bool IsInfinite() {
      return double.IsInfinity(X21) || double.IsInfinity(X31) || double.IsInfinity(X32);
    }

    /// <summary>
    /// Computes A·A, which is symmetric because (A²)ᵀ = (-A)² = A², so only six lower-triangle
    /// entries are kept. Each diagonal entry is minus a sum of two squares, e.g. X11 = -X21² -
    /// X31².
    /// </summary>
    private STensor3D SelfProduct() {
      STensor3D q;
      q.X11 = -X21*X21 - X31*X31; q.X21 = -X32*X31; q.X22 = -X21*X21 - X32*X32;
      q.X31 = X32*X21; q.X32 = -X31*X21; q.X33 = -X31*X31 - X32*X32;
      return q;
    }

    /// <summary>
    /// Returns the lower entries of S·A and treats the result as antisymmetric. That holds only
    /// when S commutes with this tensor, as powers of SelfProduct do. For an arbitrary symmetric S
    /// the product is general, and its upper entries would not be the negatives of these.
    /// </summary>
    private ATensor3D SymProduct(STensor3D s) {
      ATensor3D sym;
      sym.X21 = s.X22*X21 + s.X32*X31;
      sym.X31 = s.X32*X21 + s.X33*X31;
      sym.X32 = -s.X31*X21 + s.X33*X32;
      return sym;
    }

    /// <summary>
    /// Splits Aⁿ into (A²)^(n/2), taken as a symmetric power, times one more A when n is odd. For n
    /// = 5, n/2 = 2 gives q = A⁴, and the odd branch returns A⁴·A = A⁵. Negative exponents yield
    /// Tensor3D.NaN, since a 3×3 antisymmetric matrix has no inverse.
    /// </summary>
    public Tensor3D Power(int n) {
      if (n == 0) return Tensor3D.Identity;
      if (n < 0) return Tensor3D.NaN;
      STensor3D q = SelfProduct();
      q = q.Power(n/2);
      if (n % 2 == 0) return (Tensor3D)q;
      return (Tensor3D)SymProduct(q);
    }

    /// <summary>
    /// Exact comparison; a NaN component makes a tensor unequal even to itself.
    /// </summary>
    public static bool operator ==(ATensor3D t1, ATensor3D t2) {
      if (t1.X21 != t2.X21) return false;
      if (t1.X31 != t2.X31) return false;
      if (t1.X32 != t2.X32) return false;
      return true;
    }

    public static bool operator !=(ATensor3D t1, ATensor3D t2) {
      return !(t1 == t2);
    }

    /// <summary>
    /// Tolerant comparison, unlike ==, so two tensors can be Equal and still not ==.
    /// </summary>
    public override bool Equals(object obj) {
      if (obj == null || !(obj is ATensor3D)) return false;
      ATensor3D t = (ATensor3D)obj;
      if (Math.Abs(X21 - t.X21) > Tensor3D.TensorPrecision) return false;
      if (Math.Abs(X31 - t.X31) > Tensor3D.TensorPrecision) return false;
      if (Math.Abs(X32 - t.X32) > Tensor3D.TensorPrecision) return false;
      return true;
    }

    public override int GetHashCode() {
      // Equals uses a tolerance, so only a constant hash code stays consistent with it.
      return 0;
    }

    public static ATensor3D operator +(ATensor3D t1, ATensor3D t2) {
      ATensor3D t;
      t.X21 = t1.X21 + t2.X21; t.X31 = t1.X31 + t2.X31; t.X32 = t1.X32 + t2.X32;
      return t;
    }

    public static ATensor3D operator -(ATensor3D t1, ATensor3D t2) {
      ATensor3D t;
      t.X21 = t1.X21 - t2.X21; t.X31 = t1.X31 - t2.X31; t.X32 = t1.X32 - t2.X32;
      return t;
    }

    public static ATensor3D operator -(ATensor3D t) {
      ATensor3D tt;
      tt.X21 = -t.X21; tt.X31 = -t.X31; tt.X32 = -t.X32;
      return tt;
    }
    
    public static ATensor3D operator *(ATensor3D t, double x) {
      ATensor3D tx;
      tx.X21 = t.X21*x; tx.X31 = t.X31*x; tx.X32 = t.X32*x;
      return tx;
    }

    public static ATensor3D operator *(double x, ATensor3D t) {
      ATensor3D xt;
      xt.X21 = t.X21*x; xt.X31 = t.X31*x; xt.X32 = t.X32*x;
      return xt;
    }

    /// <summary>
    /// Multiplies by the reciprocal instead of dividing three times. With x = 0 the reciprocal is
    /// +∞, so (2, 0, -1) becomes (+∞, NaN, -∞), because 0·∞ is NaN.
    /// </summary>
    public static ATensor3D operator /(ATensor3D t, double x) {
      ATensor3D q;
      double r = 1.0/x;
      q.X21 = t.X21*r; q.X31 = t.X31*r; q.X32 = t.X32*r;
      return q;
    }

    /// <summary>
    /// Matrix times column vector, using the expanded matrix. For (1, 2, 3) times (1, 0, 0) the
    /// result is column 1, (0, 1, 2).
    /// </summary>
    public static Vector3D operator *(ATensor3D t, Vector3D v) {
      Vector3D p;
      p.X1 = -t.X21*v.X2 -  t.X31*v.X3;
      p.X2 =  t.X21*v.X1 -  t.X32*v.X3;
      p.X3 =  t.X31*v.X1 +  t.X32*v.X2;
      return p;
    }

    /// <summary>
    /// Row vector times matrix equals Aᵀ·v, which for an antisymmetric matrix is -(A·v).
    /// </summary>
    public static Vector3D operator *(Vector3D v, ATensor3D t) {
      Vector3D p;
      p.X1 =  v.X2*t.X21 +  v.X3*t.X31;
      p.X2 = -v.X1*t.X21 +  v.X3*t.X32;
      p.X3 = -v.X1*t.X31 -  v.X2*t.X32;
      return p;
    }

    /// <summary>
    /// The product of two antisymmetric matrices is in general neither symmetric nor antisymmetric,
    /// so all nine entries are returned. With both operands equal, it matches SelfProduct.
    /// </summary>
    public static Tensor3D operator *(ATensor3D t1, ATensor3D t2) {
      Tensor3D p;
      p.X11 = -t1.X21*t2.X21 - t1.X31*t2.X31; p.X12 = -t1.X31*t2.X32;                p.X13 =  t1.X21*t2.X32;
      p.X21 = -t1.X32*t2.X31;                 p.X22 = -t1.X21*t2.X21 - t1.X32*t2.X32;p.X23 = -t1.X21*t2.X31;
      p.X31 =  t1.X32*t2.X21;                 p.X32 = -t1.X31*t2.X21;                p.X33 = -t1.X31*t2.X31 - t1.X32*t2.X32;
      return p;
    }

    /// <summary>
    /// Applies the transpose of tt to v. Since that transpose is -tt, the formulas match operator
    /// *(Vector3D, ATensor3D).
    /// </summary>
    public static Vector3D TransposedVectorProduct(ATensor3D tt, Vector3D v) {
      Vector3D p;
      p.X1 =  tt.X21*v.X2 +  tt.X31*v.X3;
      p.X2 = -tt.X21*v.X1 +  tt.X32*v.X3;
      p.X3 = -tt.X31*v.X1 -  tt.X32*v.X2;
      return p;
    }

    /// <summary>
    /// Row vector times the transpose of tt equals tt·v, so this matches operator *(ATensor3D,
    /// Vector3D) term for term.
    /// </summary>
    public static Vector3D VectorTransposedProduct(Vector3D v, ATensor3D tt) {
      Vector3D p;
      p.X1 = -v.X2*tt.X21 -  v.X3*tt.X31;
      p.X2 =  v.X1*tt.X21  - v.X3*tt.X32;
      p.X3 =  v.X1*tt.X31  + v.X2*tt.X32;
      return p;
    }

    /// <summary>
    /// t1ᵀ·t2 equals -(t1·t2), so each entry is the negation of the matching entry of operator
    /// *(ATensor3D, ATensor3D).
    /// </summary>
    public static Tensor3D Transposed1Product(ATensor3D t1t, ATensor3D t2) {
      Tensor3D p;
      p.X11 = t1t.X21*t2.X21 +  t1t.X31*t2.X31; p.X12 = t1t.X31*t2.X32;                 p.X13 = -t1t.X21*t2.X32;
      p.X21 = t1t.X32*t2.X31;                   p.X22 = t1t.X21*t2.X21 + t1t.X32*t2.X32;p.X23 = t1t.X21*t2.X31;
      p.X31 = -t1t.X32*t2.X21;                  p.X32 = t1t.X31*t2.X21;                 p.X33 = t1t.X31*t2.X31 + t1t.X32*t2.X32;
      return p;
    }

    /// <summary>
    /// t1·t2ᵀ is also -(t1·t2), which makes these formulas identical to Transposed1Product.
    /// </summary>
    public static Tensor3D Transposed2Product(ATensor3D t1, ATensor3D t2t) {
      Tensor3D p;
      p.X11 = t1.X21*t2t.X21 +  t1.X31*t2t.X31;  p.X12 = t1.X31*t2t.X32;                  p.X13 = -t1.X21*t2t.X32;
      p.X21 = t1.X32*t2t.X31;                    p.X22 = t1.X21*t2t.X21 + t1.X32*t2t.X32;p.X23 = t1.X21*t2t.X31;
      p.X31 = -t1.X32*t2t.X21;                   p.X32 = t1.X31*t2t.X21;                 p.X33 = t1.X31*t2t.X31 + t1.X32*t2t.X32;
      return p;
    }

    /// <summary>
    /// Entrywise product. The negated upper entries multiply to the same value as the lower ones,
    /// so the result is symmetric with a zero diagonal. For example, (1, 2, 3) with (4, 5, 6) gives
    /// off-diagonal entries 4, 10 and 18.
    /// </summary>
    public static STensor3D MultiplyComponents(ATensor3D t1, ATensor3D t2) {
      STensor3D p;
      p.X11 = 0.0;               p.X21 = t1.X21*t2.X21;     p.X22 = 0.0;
      p.X31 = t1.X31*t2.X31;     p.X32 = t1.X32*t2.X32;     p.X33 = 0.0;
      return p;
    }
    
    /// <summary>
    /// Linear blend: f = 0 returns t1, f = 1 returns t2 and f = 0.5 their average; values outside
    /// 0..1 extrapolate.
    /// </summary>
    public static ATensor3D Interpolate(ATensor3D t1, ATensor3D t2, double f) {
      return t1*(1.0 - f) + t2*f;
    }

    public static explicit operator Tensor3D(ATensor3D t) {
      Tensor3D ti;
      ti.X11 = 0.0; ti.X12 = -t.X21; ti.X13 = -t.X31;
      ti.X21 = t.X21; ti.X22 = 0.0; ti.X23 = -t.X32;
      ti.X31 = t.X31; ti.X32 = t.X32; ti.X33 = 0.0;
      return ti;
    }

    /// <summary>
    /// Throws when IsAntisymmetric returns false. Otherwise it keeps only the three lower entries
    /// and discards the upper ones and the diagonal.
    /// </summary>
    public static explicit operator ATensor3D(Tensor3D t) {
      if (!t.IsAntisymmetric()) throw new Exception("Tensor is not antisymmetric and cannot be explicitely converted.");
      ATensor3D ta;
      ta.X21 = t.X21; ta.X31 = t.X31; ta.X32 = t.X32;
      return ta;  
    }

    /// <summary>
    /// Exact check of all nine entries against the expanded matrix. A nonzero diagonal, or an upper
    /// entry that is not the exact negation, makes it false.
    /// </summary>
    public static bool operator ==(Tensor3D t1, ATensor3D t2) {
      if (t1.X11 != 0.0) return false;
      if (t1.X12 != -t2.X21) return false;
      if (t1.X13 != -t2.X31) return false;
      if (t1.X21 != t2.X21) return false;
      if (t1.X22 != 0.0) return false;
      if (t1.X23 != -t2.X32) return false;
      if (t1.X31 != t2.X31) return false;
      if (t1.X32 != t2.X32) return false;
      if (t1.X33 != 0.0) return false;
      return true;
    }
    
    public static bool operator !=(Tensor3D t1, ATensor3D t2) {
      return !(t1 == t2);
    }

    /// <summary>
    /// Delegates to the Tensor3D-first overload by swapping the operands.
    /// </summary>
    public static bool operator ==(ATensor3D t1, Tensor3D t2) {
      return t2 == t1;
    }

    public static bool operator !=(ATensor3D t1, Tensor3D t2) {
      return !(t1 == t2);
    }

    /// <summary>
    /// Tolerant counterpart of ==, comparing each of the nine entries with the expanded matrix
    /// within Tensor3D.TensorPrecision.
    /// </summary>
    public static bool Equal(ATensor3D t1, Tensor3D t2) {
      if (Math.Abs(t2.X11) > Tensor3D.TensorPrecision) return false;
      if (Math.Abs(-t1.X21 - t2.X12) > Tensor3D.TensorPrecision) return false;
      if (Math.Abs(-t1.X31 - t2.X13) > Tensor3D.TensorPrecision) return false;
      if (Math.Abs(t1.X21 - t2.X21) > Tensor3D.TensorPrecision) return false;
      if (Math.Abs(t2.X22) > Tensor3D.TensorPrecision) return false;
      if (Math.Abs(-t1.X32 - t2.X23) > Tensor3D.TensorPrecision) return false;
      if (Math.Abs(t1.X31 - t2.X31) > Tensor3D.TensorPrecision) return false;
      if (Math.Abs(t1.X32 - t2.X32) > Tensor3D.TensorPrecision) return false;
      if (Math.Abs(t2.X33) > Tensor3D.TensorPrecision) return false;
      return true;
    }
    
    /// <summary>
    /// Adds the expanded matrix: the fields are added below the diagonal and subtracted above it,
    /// and the diagonal comes from the Tensor3D.
    /// </summary>
    public static Tensor3D operator +(Tensor3D t1, ATensor3D t2) {
      Tensor3D ti;
      ti.X11 = t1.X11;               ti.X12 = t1.X12 - t2.X21;        ti.X13 = t1.X13 - t2.X31;
      ti.X21 = t1.X21 + t2.X21;      ti.X22 = t1.X22;                 ti.X23 = t1.X23 - t2.X32;
      ti.X31 = t1.X31 + t2.X31;      ti.X32 = t1.X32 + t2.X32;        ti.X33 = t1.X33;
      return ti;
    }

    public static Tensor3D operator +(ATensor3D t1, Tensor3D t2) {
      Tensor3D ti;
      ti.X11 = t2.X11;               ti.X12 = t2.X12 - t1.X21;        ti.X13 = t2.X13 - t1.X31;
      ti.X21 = t2.X21 + t1.X21;      ti.X22 = t2.X22;                 ti.X23 = t2.X23 - t1.X32;
      ti.X31 = t2.X31 + t1.X31;      ti.X32 = t2.X32 + t1.X32;        ti.X33 = t2.X33;
      return ti;
    }

    public static Tensor3D operator -(Tensor3D t1, ATensor3D t2) {
      Tensor3D ti;
      ti.X11 = t1.X11;               ti.X12 = t1.X12 + t2.X21;        ti.X13 = t1.X13 + t2.X31;
      ti.X21 = t1.X21 - t2.X21;      ti.X22 = t1.X22;                 ti.X23 = t1.X23 + t2.X32;
      ti.X31 = t1.X31 - t2.X31;      ti.X32 = t1.X32 - t2.X32;        ti.X33 = t1.X33;
      return ti;
    }

    /// <summary>
    /// Computes A - T, so the Tensor3D diagonal comes out negated and each upper entry is the
    /// negated field minus the Tensor3D entry.
    /// </summary>
    public static Tensor3D operator -(ATensor3D t1, Tensor3D t2) {
      Tensor3D ti;
      ti.X11 = -t2.X11;              ti.X12 = -t1.X21 - t2.X12;       ti.X13 = -t1.X31 - t2.X13;
      ti.X21 = t1.X21 - t2.X21;      ti.X22 = -t2.X22;                ti.X23 = -t1.X32 - t2.X23;
      ti.X31 = t1.X31 - t2.X31;      ti.X32 = t1.X32 - t2.X32;        ti.X33 = -t2.X33;
      return ti;
    }

    /// <summary>
    /// Full product T·A; each entry is a row of T times a column of the expanded A, whose zero
    /// diagonal drops one term from every sum.
    /// </summary>
    public static Tensor3D operator *(Tensor3D t1, ATensor3D t2) {
      Tensor3D ti;
      ti.X11 = t1.X12*t2.X21 + t1.X13*t2.X31;     ti.X12 = -t1.X11*t2.X21 + t1.X13*t2.X32;      ti.X13 = -t1.X11*t2.X31 - t1.X12*t2.X32;
      ti.X21 = t1.X22*t2.X21 + t1.X23*t2.X31;     ti.X22 = -t1.X21*t2.X21 + t1.X23*t2.X32;      ti.X23 = -t1.X21*t2.X31 - t1.X22*t2.X32;
      ti.X31 = t1.X32*t2.X21 + t1.X33*t2.X31;     ti.X32 = -t1.X31*t2.X21 + t1.X33*t2.X32;      ti.X33 = -t1.X31*t2.X31 - t1.X32*t2.X32;
      return ti;
    }

    /// <summary>
    /// Computes A·T, which in general differs from T·A, so operand order matters.
    /// </summary>
    public static Tensor3D operator *(ATensor3D t1, Tensor3D t2) {
      Tensor3D ti;
      ti.X11 = -t1.X21*t2.X21 - t1.X31*t2.X31;    ti.X12 = -t1.X21*t2.X22 - t1.X31*t2.X32;      ti.X13 = -t1.X21*t2.X23 - t1.X31*t2.X33;
      ti.X21 = t1.X21*t2.X11 - t1.X32*t2.X31;     ti.X22 = t1.X21*t2.X12 - t1.X32*t2.X32;       ti.X23 = t1.X21*t2.X13 -t1.X32*t2.X33;
      ti.X31 = t1.X31*t2.X11 + t1.X32*t2.X21;     ti.X32 = t1.X31*t2.X12 + t1.X32*t2.X22;       ti.X33 = t1.X31*t2.X13 + t1.X32*t2.X23;
      return ti;
    }

    /// <summary>
    /// Right division, A·T⁻¹. When Inversed returns false, the result is Tensor3D.NaN and no
    /// exception is thrown.
    /// </summary>
    public static Tensor3D operator /(ATensor3D t1, Tensor3D t2) {
      Tensor3D ti;
      if (t2.Inversed(out ti)) return t1*ti;
      return Tensor3D.NaN;
    }

    /// <summary>
    /// STensor3D stores only its lower triangle, so the upper entries of S are read from the
    /// mirrored fields, e.g. S12 comes from t1.X21.
    /// </summary>
    public static Tensor3D operator +(STensor3D t1, ATensor3D t2) {
      Tensor3D ti;
      ti.X11 = t1.X11;               ti.X12 = t1.X21 - t2.X21;        ti.X13 = t1.X31 - t2.X31;
      ti.X21 = t1.X21 + t2.X21;      ti.X22 = t1.X22;                 ti.X23 = t1.X32 - t2.X32;
      ti.X31 = t1.X31 + t2.X31;      ti.X32 = t1.X32 + t2.X32;        ti.X33 = t1.X33;
      return ti;
    }

    public static Tensor3D operator +(ATensor3D t1, STensor3D t2) {
      Tensor3D ti;
      ti.X11 = t2.X11;               ti.X12 = t2.X21 - t1.X21;        ti.X13 = t2.X31 - t1.X31;
      ti.X21 = t2.X21 + t1.X21;      ti.X22 = t2.X22;                 ti.X23 = t2.X32 - t1.X32;
      ti.X31 = t2.X31 + t1.X31;      ti.X32 = t2.X32 + t1.X32;        ti.X33 = t2.X33;
      return ti;
    }

    public static Tensor3D operator -(STensor3D t1, ATensor3D t2) {
      Tensor3D ti;
      ti.X11 = t1.X11;               ti.X12 = t1.X21 + t2.X21;        ti.X13 = t1.X31 + t2.X31;
      ti.X21 = t1.X21 - t2.X21;      ti.X22 = t1.X22;                 ti.X23 = t1.X32 + t2.X32;
      ti.X31 = t1.X31 - t2.X31;      ti.X32 = t1.X32 - t2.X32;        ti.X33 = t1.X33;
      return ti;
    }

    public static Tensor3D operator -(ATensor3D t1, STensor3D t2) {
      Tensor3D ti;
      ti.X11 = -t2.X11;              ti.X12 = -t1.X21 - t2.X21;       ti.X13 = -t1.X31 - t2.X31;
      ti.X21 = t1.X21 - t2.X21;      ti.X22 = -t2.X22;                ti.X23 = -t1.X32 - t2.X32;
      ti.X31 = t1.X31 - t2.X31;      ti.X32 = t1.X32 - t2.X32;        ti.X33 = -t2.X33;
      return ti;
    }

    /// <summary>
    /// The product of S and A is in general neither symmetric nor antisymmetric, hence a full
    /// Tensor3D. Mirrored S fields supply its upper entries.
    /// </summary>
    public static Tensor3D operator *(STensor3D t1, ATensor3D t2) {
      Tensor3D ti;
      ti.X11 = t1.X21*t2.X21 + t1.X31*t2.X31;     ti.X12 = -t1.X11*t2.X21 + t1.X31*t2.X32;      ti.X13 = -t1.X11*t2.X31 - t1.X21*t2.X32;
      ti.X21 = t1.X22*t2.X21 + t1.X32*t2.X31;     ti.X22 = -t1.X21*t2.X21 + t1.X32*t2.X32;      ti.X23 = -t1.X21*t2.X31 - t1.X22*t2.X32;
      ti.X31 = t1.X32*t2.X21 + t1.X33*t2.X31;     ti.X32 = -t1.X31*t2.X21 + t1.X33*t2.X32;      ti.X33 = -t1.X31*t2.X31 - t1.X32*t2.X32;
      return ti;
    }

    public static Tensor3D operator *(ATensor3D t1, STensor3D t2) {
      Tensor3D ti;
      ti.X11 = -t1.X21*t2.X21 - t1.X31*t2.X31;    ti.X12 = -t1.X21*t2.X22 - t1.X31*t2.X32;      ti.X13 = -t1.X21*t2.X32 - t1.X31*t2.X33;
      ti.X21 = t1.X21*t2.X11 - t1.X32*t2.X31;     ti.X22 = t1.X21*t2.X21 - t1.X32*t2.X32;       ti.X23 = t1.X21*t2.X31 - t1.X32*t2.X33;
      ti.X31 = t1.X31*t2.X11 + t1.X32*t2.X21;     ti.X32 = t1.X31*t2.X21 + t1.X32*t2.X22;       ti.X33 = t1.X31*t2.X31 + t1.X32*t2.X32;
      return ti;
    }

    /// <summary>
    /// Inverts the symmetric tensor, and t1*ti resolves to the ATensor3D·STensor3D product. A
    /// failed inversion gives Tensor3D.NaN.
    /// </summary>
    public static Tensor3D operator /(ATensor3D t1, STensor3D t2) {
      STensor3D ti;
      if (t2.Inversed(out ti)) return t1*ti;
      return Tensor3D.NaN;
    }

  }

}
