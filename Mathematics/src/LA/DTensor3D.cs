using System;

namespace Mathematics.LA
{
	/// <summary>
	/// Diagonal tensor for 3D euclidian space.
	/// </summary>
	public struct DTensor3D
	{
		/// <summary>
		/// Only the three diagonal elements are stored; every off-diagonal element is implicitly
		/// zero, which is why rows, columns and the indexer supply zeros. As a struct, assignment
		/// copies all three elements.
		/// </summary>
		public double X11;
		public double X22;
		public double X33;
		public static readonly DTensor3D Zero;
		public static readonly DTensor3D Identity;
		public static readonly DTensor3D NaN;
		public static readonly DTensor3D Infinity;
		public static readonly DTensor3D NegInfinity;
		
		static DTensor3D ()
		{
			// Each of these uses the single-value constructor, so all three elements get the same
			// value. Zero also equals default(DTensor3D).
			Zero = new DTensor3D (0);
			Identity = new DTensor3D (1);
			NaN = new DTensor3D (double.NaN);
			Infinity = new DTensor3D (double.PositiveInfinity);
			NegInfinity = new DTensor3D (double.NegativeInfinity);
		}
		
		/// <summary>
		/// Constructs diagonal identity tensor of X dimension.
		/// </summary>
		/// <param name="x">X dimension.</param>
		public DTensor3D (double x)
		{
			this.X11 = x;
			this.X22 = x;
			this.X33 = x;
		}

		/// <summary>
		/// Constructs a tensor.
		/// </summary>
		/// <param name="x11">X11 element.</param>
		/// <param name="x22">X22 element.</param>
		/// <param name="x33">X33 element.</param>
		public DTensor3D (double x11, double x22, double x33)
		{
			this.X11 = x11;
			this.X22 = x22;
			this.X33 = x33;
		}

		/// <summary>
		/// Gets individual row of the tensor.
		/// </summary>
		/// <param name="index">Row index.</param>
		/// <returns>Row vector.</returns>
		public Vector3D GetRow (int index)
		{
			// Rows and columns are identical because a diagonal tensor equals its transpose.
			// Indices are 1-based, and anything else throws.
			switch (index) {
			case 1:
				return new Vector3D (X11, 0, 0);
			case 2:
				return new Vector3D (0, X22, 0);
			case 3:
				return new Vector3D (0, 0, X33);
			default:
				throw new Exception ("Tensor row index is out of range.");
			}
		}

		/// <summary>
		/// Gets individual column of the tensor.
		/// </summary>
		/// <param name="index">Column index.</param>
		/// <returns>Column vector.</returns>
		public Vector3D GetColumn (int index)
		{
			switch (index) {
			case 1:
				return new Vector3D (X11, 0, 0);
			case 2:
				return new Vector3D (0, X22, 0);
			case 3:
				return new Vector3D (0, 0, X33);
			default:
				throw new Exception ("Tensor column index is out of range.");
			}
		}

		/// <summary>
		/// Gets individual element by the row and column index.
		/// </summary>
		/// <param name="index1">Row index.</param>
		/// <param name="index2">Column index.</param>
		/// <returns>Tensor element.</returns>
		public double this [int index1, int index2] {
			get {
				// Indices are 1-based. An invalid row throws the row message here; a valid row
				// with an invalid column leaves the inner switch, breaks, and reaches the column
				// exception below.
				switch (index1) {
				case 1:
					switch (index2) {
					case 1:
						return X11;
					case 2:
						return 0;
					case 3:
						return 0;
					}
					break;
				case 2:
					switch (index2) {
					case 1:
						return 0;
					case 2:
						return X22;
					case 3:
						return 0;
					}
					break;
				case 3:
					switch (index2) {
					case 1:
						return 0;
					case 2:
						return 0;
					case 3:
						return X33;
					}
					break;
				default:
					throw new Exception ("Tensor row index is out of range.");
				}
				// Reached only after a valid row index paired with a column index outside 1..3.
				throw new Exception ("Tensor column index is out of range.");
			}
		}

		/// <summary>
		/// First invariant.
		/// </summary>
		/// <returns>Invariat value.</returns>
		public double Invariant1 ()
		{
			// For a diagonal tensor the invariants reduce to the trace, the sum of principal 2x2
			// minors and the determinant. With (2, 3, 4): I1 = 9, I2 = 6 + 8 + 12 = 26, I3 = 24.
			return (X11 + X22 + X33);
		}
		
		/// <summary>
		/// Second invariant.
		/// </summary>
		/// <returns>Invariat value.</returns>
		public double Invariant2 ()
		{
			return (X11 * X22 + X11 * X33 + X22 * X33);
		}
		
		/// <summary>
		/// Third invariant.
		/// </summary>
		/// <returns>Invariat value.</returns>
		public double Invariant3 ()
		{
			return (X11 * X22 * X33);
		}
		
		/// <summary>
		/// Scales tensor by factor.
		/// </summary>
		/// <param name="r">Scale factor.</param>
		public void Scale (double r)
		{
			// Mutates in place. Because this is a struct, calling it on a copy or on a static
			// readonly field such as Identity changes only a temporary copy.
			X11 *= r;
			X22 *= r;
			X33 *= r;
		}
		
		/// <summary>
		/// Determines if the tensor is zero tensor (zero vector = no movement).
		/// </summary>
		/// <returns>true if it is zero.</returns>
		/// <remarks>Zero tensor cannot be inveresed.</remarks>
		public bool IsZero ()
		{
			// Exact test: -0.0 counts as zero, but any tiny nonzero element such as 1e-300 does
			// not.
			return (X11 == 0 && X22 == 0 && X33 == 0);
		}
		
		/// <summary>
		/// Determines if tensor contains NaN.
		/// </summary>
		/// <returns>true if it contains</returns>
		public bool IsNaN ()
		{
			return (Double.IsNaN (X11) || Double.IsNaN (X22) || Double.IsNaN (X33));
		}
		
		/// <summary>
		/// Determines if tensor contains Inf.
		/// </summary>
		/// <returns>true if it contains</returns>
		public bool IsInfinite ()
		{
			return (Double.IsInfinity (X11) || Double.IsInfinity (X22) || Double.IsInfinity (X33));
		}

		/// <summary>
		/// Determines inverse of the tensor.
		/// </summary>
		/// <param name="inverse">Inverse tensor.</param>
		/// <returns>if successful.</returns>
		public bool Inversed (out DTensor3D inverse)
		{
			bool success = true;
			// inverse starts as a copy of NaN, so an element whose source is zero stays NaN while
			// the others still get their reciprocals. For example, (2, 0, 4) yields (0.5, NaN,
			// 0.25) and false.
			inverse = NaN;
			
			if (X11 != 0)
				inverse.X11 = 1 / X11;
			else
				success = false;
			
			if (X22 != 0)
				inverse.X22 = 1 / X22;
			else
				success = false;

			if (X33 != 0)
				inverse.X33 = 1 / X33;
			else
				success = false;
			
			return success;
		}
		
		/// <summary>
		/// Power of the tensor where base is the tensor and... :)
		/// </summary>
		/// <param name="n">Exponent.</param>
		/// <returns>Tensor raised in to the power of exponent.</returns>
		public DTensor3D Power (int n)
		{
			// n = 0 returns Identity even for a zero tensor. Negative n raises to |n| first and
			// then inverts, so (2, 4, 0.5) with n = -2 gives (4, 16, 0.25) and then (0.25, 0.0625,
			// 4). Work grows linearly with |n|.
			DTensor3D result = Identity;
			
			if (n != 0) {
				// Math.Abs throws OverflowException for int.MinValue.
				int m = Math.Abs (n);
				
				for (int i = 1; i <= m; i++)
					result *= this;
				
				if (n < 0) {
					DTensor3D inverse;
					
					// If any element of the product is zero, the whole result becomes NaN, not
					// only that element, unlike Inversed itself.
					if (result.Inversed (out inverse))
						result = inverse;
					else
						result = NaN;
				}
			}
			
			return result;
		}
		
		/// <summary>
		/// Determines if tensor elements are equal.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>true if they are.</returns>
		public static bool operator == (DTensor3D t1, DTensor3D t2)
		{
			// Exact floating-point comparison, so a tensor containing NaN is never equal to itself
			// here. Equals applies a tolerance instead.
			return (t1.X11 == t2.X11 && t1.X22 == t2.X22 && t1.X33 == t2.X33);
		}

		/// <summary>
		/// Determines if tensor elements are different.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>true if they are.</returns>
		public static bool operator != (DTensor3D t1, DTensor3D t2)
		{
			return ! (t1 == t2);
		}

		/// <summary>
		/// Determines if the elements are equal.
		/// </summary>
		/// <param name="obj">Tensor to be compared to.</param>
		/// <returns>true if elements are within precision.</returns>
		public override bool Equals (object obj)
		{
			if (obj == null || ! (obj is DTensor3D))
				return false;
			
			DTensor3D t = (DTensor3D)obj;
			
			// Unlike ==, which is exact, this accepts an absolute difference of up to
			// Tensor3D.TensorPrecision per element. Any NaN element makes the result false.
			return (Math.Abs (X11 - t.X11) <= Tensor3D.TensorPrecision &&
				Math.Abs (X22 - t.X22) <= Tensor3D.TensorPrecision &&
				Math.Abs (X33 - t.X33) <= Tensor3D.TensorPrecision);
		}
		
		/// <summary>
		/// Performs hash on tensor elements.
		/// </summary>
		/// <returns>Hash value.</returns>
		public override int GetHashCode ()
		{
			// Equals uses a tolerance, so only a constant hash code stays consistent with it.
			return 0;
		}
		
		/// <summary>
		/// Sum two tensors.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>t1 + t2.</returns>
		public static DTensor3D operator + (DTensor3D t1, DTensor3D t2)
		{
			// rt starts unassigned and each field is set explicitly, so C# definite assignment
			// requires every field to be written before return. Any new field would have to be
			// assigned in each such operator.
			DTensor3D rt;
			
			rt.X11 = t1.X11 + t2.X11;
			rt.X22 = t1.X22 + t2.X22;
			rt.X33 = t1.X33 + t2.X33;
			
			return rt;
		}

		/// <summary>
		/// Subtract tensor from tensor.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>t1 - t2.</returns>
		public static DTensor3D operator - (DTensor3D t1, DTensor3D t2)
		{
			DTensor3D rt;
			
			rt.X11 = t1.X11 - t2.X11;
			rt.X22 = t1.X22 - t2.X22;
			rt.X33 = t1.X33 - t2.X33;
			
			return rt;
		}

		/// <summary>
		/// Unary negation of a tensor.
		/// </summary>
		/// <param name="t">Tensor to be negated.</param>
		/// <returns>-t.</returns>
		public static DTensor3D operator - (DTensor3D t)
		{
			DTensor3D rt;
			
			rt.X11 = -t.X11;
			rt.X22 = -t.X22;
			rt.X33 = -t.X33;
			
			return rt;
		}
		
		/// <summary>
		/// Multiplication of tensor by a scalar.
		/// </summary>
		/// <param name="t">Tensor.</param>
		/// <param name="x">Scalar.</param>
		/// <returns>t * x.</returns>
		public static DTensor3D operator * (DTensor3D t, double x)
		{
			DTensor3D rt;
			
			rt.X11 = t.X11 * x;
			rt.X22 = t.X22 * x;
			rt.X33 = t.X33 * x;
			
			return rt;
		}
		
		/// <summary>
		/// Multiplication of tensor by a scalar.
		/// </summary>
		/// <param name="x">Scalar.</param>
		/// <param name="t">Tensor to be multiplied.</param>
		/// <returns>x * t.</returns>
		public static DTensor3D operator * (double x, DTensor3D t)
		{
			DTensor3D rt;
			
			rt.X11 = t.X11 * x;
			rt.X22 = t.X22 * x;
			rt.X33 = t.X33 * x;

			return rt;
		}
		
		/// <summary>
		/// Scaling of a tensor by reciprocal value.
		/// </summary>
		/// <param name="t">Tensor to be scaled.</param>
		/// <param name="x">Scaling value.</param>
		/// <returns>t / x.</returns>
		public static DTensor3D operator / (DTensor3D t, double x)
		{
			DTensor3D rt;
			
			// One reciprocal, then three multiplications. x = 0 gives Infinity per element, and
			// zero elements become NaN because 0 * Infinity is NaN: (2, 0, -3) / 0 gives
			// (Infinity, NaN, -Infinity).
			double rx = 1 / x;
			rt.X11 = t.X11 * rx;
			rt.X22 = t.X22 * rx;
			rt.X33 = t.X33 * rx;
			
			return rt;
		}
		
		/// <summary>
		/// Inversion and scaling of the tensor where result is a tensor.
		/// </summary>
		/// <param name="x">Scaling value.</param>
		/// <param name="t">Tensor to be scaled with inversion.</param>
		/// <returns>x / t.</returns>
		/// <remarks>Zero tensor will result in NaN.</remarks>
		public static DTensor3D operator / (double x, DTensor3D t)
		{
			DTensor3D rt;
			
			// A zero element of t gives ±Infinity, or NaN when x is also 0; no exception is
			// raised.
			rt.X11 = x / t.X11;
			rt.X22 = x / t.X22;
			rt.X33 = x / t.X33;
			
			return rt;
		}
		
		/// <summary>
		/// Inversion and scaling of the tensor where result is a vector.
		/// </summary>
		/// <param name="v">Scaling value as a vector.</param>
		/// <param name="t">Tensor to be scaled with inversion.</param>
		/// <returns>v / t.</returns>
		/// <remarks>Zero tensor will result in NaN.</remarks>
		public static Vector3D operator / (Vector3D v, DTensor3D t)
		{
			Vector3D rv;
			
			// Element-wise division, i.e. the r that solves t * r = v. A zero element gives
			// ±Infinity, or NaN when the matching v component is also 0.
			rv.X1 = v.X1 / t.X11;
			rv.X2 = v.X2 / t.X22;
			rv.X3 = v.X3 / t.X33;
			
			return rv;
		}
		
		/// <summary>
		/// Divide two tensors.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>t1 / t2.</returns>
		public static DTensor3D operator / (DTensor3D t1, DTensor3D t2)
		{
			DTensor3D rt;
			
			rt.X11 = t1.X11 / t2.X11;
			rt.X22 = t1.X22 / t2.X22;
			rt.X33 = t1.X33 / t2.X33;
			
			return rt;
		}
		
		/// <summary>
		/// Multiplication of tensor with vector.
		/// </summary>
		/// <param name="t">Tensor.</param>
		/// <param name="v">Vector.</param>
		/// <returns>t * v.</returns>
		public static Vector3D operator * (DTensor3D t, Vector3D v)
		{
			Vector3D rv;
			
			rv.X1 = t.X11 * v.X1;
			rv.X2 = t.X22 * v.X2;
			rv.X3 = t.X33 * v.X3;
			
			return rv;
		}
		
		/// <summary>
		/// Multiplication of vector with tensor.
		/// </summary>
		/// <param name="v">Vector.</param>
		/// <param name="t">Tensor.</param>
		/// <returns>v * t.</returns>
		public static Vector3D operator * (Vector3D v, DTensor3D t)
		{
			Vector3D rv;
			
			rv.X1 = v.X1 * t.X11;
			rv.X2 = v.X2 * t.X22;
			rv.X3 = v.X3 * t.X33;
			
			return rv;
		}
		
		/// <summary>
		/// Multiply tensor with tensor.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>t1 * t2.</returns>
		public static DTensor3D operator * (DTensor3D t1, DTensor3D t2)
		{
			DTensor3D rt;
			
			rt.X11 = t1.X11 * t2.X11;
			rt.X22 = t1.X22 * t2.X22;
			rt.X33 = t1.X33 * t2.X33;
			
			return rt;
		}

		/// <summary>
		/// Interpoaltes between two tensors.
		/// </summary>
		/// <param name="t1">Tensor of zero distance.</param>
		/// <param name="t2">Tensor of distance 1.</param>
		/// <param name="f">Distance.</param>
		/// <returns>Tensor at the specified distance.</returns>
		public static DTensor3D Interpolate (
			DTensor3D t1,
			DTensor3D t2,
			double f)
		{
			// f is not clamped, so values outside 0..1 extrapolate. With t1 = Zero and t2 = (10,
			// 20, 30), f = 0.25 gives (2.5, 5, 7.5) and f = 1.5 gives (15, 30, 45).
			return (t1 * (1 - f) + t2 * f);
		}

		/// <summary>
		/// Solves the system of linear equations for vector;
		/// </summary>
		/// <param name="a">Coefiicent tensor.</param>
		/// <param name="b">Right-side vector.</param>
		/// <param name="x">Solution vector.</param>
		/// <returns>Result of the computation.</returns>
		public static bool SolveVectorSystem (
			DTensor3D a,
			Vector3D b,
			out Vector3D x)
		{
			bool success = true;
			// Same pattern as Inversed: a zero coefficient leaves that component NaN and returns
			// false, and the rest are still solved. With a = (2, 0, 5) and b = (4, 1, 10), x is
			// (2, NaN, 2).
			x = Vector3D.NaN;
			
			if (a.X11 != 0)
				x.X1 = b.X1 / a.X11;
			else
				success = false;

			if (a.X22 != 0)
				x.X2 = b.X2 / a.X22;
			else
				success = false;
			
			if (a.X33 != 0)
				x.X3 = b.X3 / a.X33;
			else
				success = false;

			return success;
		}
						
		/// <summary>
		/// Explicitely convert diagonal tensor to general tensor.
		/// </summary>
		/// <param name="t">Tensor to convert.</param>
		/// <returns>Tensor.</returns>
		public static explicit operator Tensor3D (DTensor3D t)
		{
			Tensor3D rt;
			
			// All nine fields must be assigned because rt starts unassigned; the off-diagonal
			// elements are written as zero.
			rt.X11 = t.X11;
			rt.X12 = 0;
			rt.X13 = 0;
			rt.X21 = 0;
			rt.X22 = t.X22;
			rt.X23 = 0;
			rt.X31 = 0;
			rt.X32 = 0;
			rt.X33 = t.X33;

			return rt;
		}
		
		/// <summary>
		/// Explicitely convert general tensor to diagonal tensor.
		/// </summary>
		/// <param name="t">Tensor to convert.</param>
		/// <returns>Diagonal tensor.</returns>
		/// <remarks>Result is valid only if the tensor is actually diagonal.</remarks>
		public static explicit operator DTensor3D (Tensor3D t)
		{
			// Only the diagonal is copied; a tensor for which IsDiagonal returns false throws
			// instead of losing its off-diagonal elements.
			if (! t.IsDiagonal ())
				throw new Exception ("Tensor is not diagonal and cannot be explicitely converted.");
			
			DTensor3D rt;
			
			rt.X11 = t.X11;
			rt.X22 = t.X22;
			rt.X33 = t.X33;
			
			return rt;
		}
		
		/// <summary>
		/// Compare diagonal tensor to general tensor.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>true if they are equal.</returns>
		public static bool operator == (Tensor3D t1, DTensor3D t2)
		{
			// Exact comparison, so the off-diagonal elements must be exactly zero, not merely
			// small.
			return (t1.X11 == t2.X11 && t1.X12 == 0 && t1.X13 == 0 &&
				t1.X21 == 0 && t1.X22 == t2.X22 && t1.X23 == 0 &&
				t1.X31 == 0 && t1.X32 == 0 && t1.X33 == t2.X33);
		}
		
		/// <summary>
		/// Compare tensors.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>true if they are different.</returns>
		public static bool operator != (Tensor3D t1, DTensor3D t2)
		{
			return ! (t1 == t2);
		}
		
		/// <summary>
		/// Compare general tensor to diagonal tensor.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>true if they are equal.</returns>
		public static bool operator == (DTensor3D t1, Tensor3D t2)
		{
			return (t2.X11 == t1.X11 && t2.X12 == 0 && t2.X13 == 0 &&
				t2.X21 == 0 && t2.X22 == t1.X22 && t2.X23 == 0 &&
				t2.X31 == 0 && t2.X32 == 0 && t2.X33 == t1.X33);
		}
		
		/// <summary>
		/// Compare diagonal and general tensors.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>true if they are different.</returns>
		public static bool operator != (DTensor3D t1, Tensor3D t2)
		{
			return ! (t1 == t2);
		}
		
		/// <summary>
		/// Compares diagonal and general tensors with precision test.
		/// </summary>
		/// <param name="t1">Diagonal tensor.</param>
		/// <param name="t2">General tensor.</param>
		/// <returns>true if they are close to within precision.</returns>
		public static bool Equal (DTensor3D t1, Tensor3D t2)
		{
			// Each off-diagonal element of t2 must lie within TensorPrecision of zero. The
			// tolerance is absolute, not relative to the size of the elements.
			return (Math.Abs (t1.X11 - t2.X11) <= Tensor3D.TensorPrecision &&
				Math.Abs (t2.X12) <= Tensor3D.TensorPrecision &&
				Math.Abs (t2.X13) <= Tensor3D.TensorPrecision &&
				Math.Abs (t2.X21) <= Tensor3D.TensorPrecision &&
				Math.Abs (t1.X22 - t2.X22) <= Tensor3D.TensorPrecision &&
				Math.Abs (t2.X23) <= Tensor3D.TensorPrecision &&
				Math.Abs (t2.X31) <= Tensor3D.TensorPrecision &&
				Math.Abs (t2.X32) <= Tensor3D.TensorPrecision &&
				Math.Abs (t1.X33 - t2.X33) <= Tensor3D.TensorPrecision);
		}
		
		/// <summary>
		/// Sum of general and diagonal tensors.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>t1 + t2.</returns>
		public static Tensor3D operator + (Tensor3D t1, DTensor3D t2)
		{
			Tensor3D rt;
			
			rt.X11 = t1.X11 + t2.X11;
			rt.X12 = t1.X12;
			rt.X13 = t1.X13;
			rt.X21 = t1.X21;
			rt.X22 = t1.X22 + t2.X22;
			rt.X23 = t1.X23;
			rt.X31 = t1.X31;
			rt.X32 = t1.X32;
			rt.X33 = t1.X33 + t2.X33;
			
			return rt;
		}
		
		/// <summary>
		/// Sum of diagonal and general tensors.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>t1 + t2.</returns>
		public static Tensor3D operator + (DTensor3D t1, Tensor3D t2)
		{
			Tensor3D rt;
			
			rt.X11 = t2.X11 + t1.X11;
			rt.X12 = t2.X12;
			rt.X13 = t2.X13;
			rt.X21 = t2.X21;
			rt.X22 = t2.X22 + t1.X22;
			rt.X23 = t2.X23;
			rt.X31 = t2.X31;
			rt.X32 = t2.X32;
			rt.X33 = t2.X33 + t1.X33;
			
			return rt;
		}

		/// <summary>
		/// Difference of general and diagonal tensors.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>t1 - t2.</returns>
		public static Tensor3D operator - (Tensor3D t1, DTensor3D t2)
		{
			Tensor3D rt;
			
			rt.X11 = t1.X11 - t2.X11;
			rt.X12 = t1.X12;
			rt.X13 = t1.X13;
			rt.X21 = t1.X21;
			rt.X22 = t1.X22 - t2.X22;
			rt.X23 = t1.X23;
			rt.X31 = t1.X31;
			rt.X32 = t1.X32;
			rt.X33 = t1.X33 - t2.X33;
			
			return rt;
		}
		
		/// <summary>
		/// Difference of diagonal and general tensors.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>t1 - t2.</returns>
		public static Tensor3D operator - (DTensor3D t1, Tensor3D t2)
		{
			Tensor3D rt;
			
			// Every off-diagonal element of the result is the negated element of t2, since t1
			// contributes zero there.
			rt.X11 = t1.X11 - t2.X11;
			rt.X12 = -t2.X12;
			rt.X13 = -t2.X13;
			rt.X21 = -t2.X21;
			rt.X22 = t1.X22 - t2.X22;
			rt.X23 = -t2.X23;
			rt.X31 = -t2.X31;
			rt.X32 = -t2.X32;
			rt.X33 = t1.X33 - t2.X33;
			
			return rt;
		}
		
		/// <summary>
		/// Multiplication of general tensor with diagonal tensor.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>t1 * t2.</returns>
		public static Tensor3D operator * (Tensor3D t1, DTensor3D t2)
		{
			Tensor3D rt;
			
			// Right multiplication by a diagonal tensor scales column j of t1 by t2.Xjj.
			rt.X11 = t1.X11 * t2.X11;
			rt.X12 = t1.X12 * t2.X22;
			rt.X13 = t1.X13 * t2.X33;
			rt.X21 = t1.X21 * t2.X11;
			rt.X22 = t1.X22 * t2.X22;
			rt.X23 = t1.X23 * t2.X33;
			rt.X31 = t1.X31 * t2.X11;
			rt.X32 = t1.X32 * t2.X22;
			rt.X33 = t1.X33 * t2.X33;
			
			return rt;
		}
		
		/// <summary>
		/// Multiplication of diagonal tensor with general tensor.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>t1 * t2.</returns>
		public static Tensor3D operator * (DTensor3D t1, Tensor3D t2)
		{
			Tensor3D rt;
			
			// Left multiplication by a diagonal tensor scales row i of t2 by t1.Xii.
			rt.X11 = t1.X11 * t2.X11;
			rt.X12 = t1.X11 * t2.X12;
			rt.X13 = t1.X11 * t2.X13;
			rt.X21 = t1.X22 * t2.X21;
			rt.X22 = t1.X22 * t2.X22;
			rt.X23 = t1.X22 * t2.X23;
			rt.X31 = t1.X33 * t2.X31;
			rt.X32 = t1.X33 * t2.X32;
			rt.X33 = t1.X33 * t2.X33;
			
			return rt;
		}
		
		/// <summary>
		/// Division of general tensor by diagonal tensor.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>t1 / t2.</returns>
		public static Tensor3D operator / (Tensor3D t1, DTensor3D t2)
		{
			Tensor3D rt;
			double invValue;
			
			// Equivalent to t1 times the inverse of t2: column j is multiplied by 1 / t2.Xjj. A
			// zero element gives Infinity or NaN in that column instead of a failure flag.
			invValue = 1 / t2.X11;
			rt.X11 = t1.X11 * invValue;
			rt.X21 = t1.X21 * invValue;
			rt.X31 = t1.X31 * invValue;
			
			invValue = 1 / t2.X22;
			rt.X12 = t1.X12 * invValue;
			rt.X22 = t1.X22 * invValue;
			rt.X32 = t1.X32 * invValue;
			
			invValue = 1 / t2.X33;
			rt.X13 = t1.X13 * invValue;
			rt.X23 = t1.X23 * invValue;
			rt.X33 = t1.X33 * invValue;
			
			return rt;			
		}
		
		/// <summary>
		/// Division of diagonal tensor by general tensor.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>t1 / t2.</returns>
		public static Tensor3D operator / (DTensor3D t1, Tensor3D t2)
		{
			Tensor3D t;
			
			// Computed as t1 times the inverse of t2. When Inversed reports failure, the whole
			// result is Tensor3D.NaN.
			if (t2.Inversed (out t))
				return (t1 * t);
			else
				return Tensor3D.NaN;
		}

		/// <summary>
		/// Explicitely convert diagonal tensor to symmetric tensor.
		/// </summary>
		/// <param name="t">Tensor to convert.</param>
		/// <returns>Symmetric tensor.</returns>
		public static explicit operator STensor3D (DTensor3D t)
		{
			STensor3D rt;
			
			rt.X11 = t.X11;
			rt.X21 = 0;
			rt.X22 = t.X22;
			rt.X31 = 0;
			rt.X32 = 0;
			rt.X33 = t.X33;

			return rt;
		}

		/// <summary>
		/// Explicitely convert symmetric tensor to diagonal tensor.
		/// </summary>
		/// <param name="t">Tensor to convert.</param>
		/// <returns>Diagonal tensor.</returns>
		/// <remarks>Result is valid only if the tensor is actually diagonal.</remarks>
		public static explicit operator DTensor3D (STensor3D t)
		{
			// Same rule as the Tensor3D conversion: only the diagonal is kept.
			if (! t.IsDiagonal ())
				throw new Exception ("Tensor is not diagonal and cannot be explicitely converted.");
			
			DTensor3D rt;
			
			rt.X11 = t.X11;
			rt.X22 = t.X22;
			rt.X33 = t.X33;
			
			return rt;
		}
		
		/// <summary>
		/// Compare symmetric tensor to diagonal tensor.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>true if they are equal.</returns>
		public static bool operator == (STensor3D t1, DTensor3D t2)
		{
			return (t1.X11 == t2.X11 && t1.X21 == 0 && t1.X22 == t2.X22 &&
				t1.X31 == 0 && t1.X32 == 0 && t1.X33 == t2.X33);
		}
		
		/// <summary>
		/// Compare tensors.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>true if they are different.</returns>
		public static bool operator != (STensor3D t1, DTensor3D t2)
		{
			return ! (t1 == t2);
		}
		
		/// <summary>
		/// Compare diagonal tensor to symmetric tensor.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>true if they are equal.</returns>
		public static bool operator == (DTensor3D t1, STensor3D t2)
		{
			return (t2.X11 == t1.X11 && t2.X21 == 0 && t2.X22 == t1.X22 &&
				t2.X31 == 0 && t2.X32 == 0 && t2.X33 == t1.X33);
		}
		
		/// <summary>
		/// Compare tensors.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>true if they are different.</returns>
		public static bool operator != (DTensor3D t1, STensor3D t2)
		{
			return ! (t1 == t2);
		}
		
		/// <summary>
		/// Compares diagonal and symmetric tensors with precision test.
		/// </summary>
		/// <param name="t1">Diagonal tensor.</param>
		/// <param name="t2">Symmetric tensor.</param>
		/// <returns>true if they are close to within precision.</returns>
		public static bool Equal (DTensor3D t1, STensor3D t2)
		{
			return (Math.Abs (t1.X11 - t2.X11) <= Tensor3D.TensorPrecision &&
				Math.Abs (t2.X21) <= Tensor3D.TensorPrecision &&
				Math.Abs (t1.X22 - t2.X22) <= Tensor3D.TensorPrecision &&
				Math.Abs (t2.X31) <= Tensor3D.TensorPrecision &&
				Math.Abs (t2.X32) <= Tensor3D.TensorPrecision &&
				Math.Abs (t1.X33 - t2.X33) <= Tensor3D.TensorPrecision);
		}

		/// <summary>
		/// Sum of symmetric and diagonal tensors.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>t1 + t2.</returns>
		public static STensor3D operator + (STensor3D t1, DTensor3D t2)
		{
			STensor3D rt;
			
			// Adding a diagonal tensor touches only the diagonal, so the sum stays symmetric and
			// fits STensor3D.
			rt.X11 = t1.X11 + t2.X11;
			rt.X21 = t1.X21;
			rt.X22 = t1.X22 + t2.X22;
			rt.X31 = t1.X31;
			rt.X32 = t1.X32;
			rt.X33 = t1.X33 + t2.X33;
			
			return rt;
		}
		
		/// <summary>
		/// Sum of diagonal and symmetric tensors.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>t1 + t2.</returns>
		public static STensor3D operator + (DTensor3D t1, STensor3D t2)
		{
			STensor3D rt;
			
			rt.X11 = t2.X11 + t1.X11;
			rt.X21 = t2.X21;
			rt.X22 = t2.X22 + t1.X22;
			rt.X31 = t2.X31;
			rt.X32 = t2.X32;
			rt.X33 = t2.X33 + t1.X33;
			
			return rt;
		}
		
		/// <summary>
		/// Difference of symmetric and diagonal tensors.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>t1 - t2.</returns>
		public static STensor3D operator - (STensor3D t1, DTensor3D t2)
		{
			STensor3D rt;
			
			rt.X11 = t1.X11 - t2.X11;
			rt.X21 = t1.X21;
			rt.X22 = t1.X22 - t2.X22;
			rt.X31 = t1.X31;
			rt.X32 = t1.X32;
			rt.X33 = t1.X33 - t2.X33;
			
			return rt;
		}
		
		/// <summary>
		/// Difference of diagonal and symmetric tensors.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>t1 - t2.</returns>
		public static STensor3D operator - (DTensor3D t1, STensor3D t2)
		{
			STensor3D rt;
			
			rt.X11 = t1.X11 - t2.X11;
			rt.X21 = -t2.X21;
			rt.X22 = t1.X22 - t2.X22;
			rt.X31 = -t2.X31;
			rt.X32 = -t2.X32;
			rt.X33 = t1.X33 - t2.X33;
			
			return rt;
		}

		/// <summary>
		/// Multiplication of symmetric tensor with diagonal tensor.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>t1 * t2.</returns>
		public static Tensor3D operator * (STensor3D t1, DTensor3D t2)
		{
			Tensor3D rt;
			
			// STensor3D keeps only the lower triangle, so X21, X31 and X32 also serve as X12, X13
			// and X23. The product is generally not symmetric, so the result is Tensor3D.
			rt.X11 = t1.X11 * t2.X11;
			rt.X12 = t1.X21 * t2.X22;
			rt.X13 = t1.X31 * t2.X33;
			rt.X21 = t1.X21 * t2.X11;
			rt.X22 = t1.X22 * t2.X22;
			rt.X23 = t1.X32 * t2.X33;
			rt.X31 = t1.X31 * t2.X11;
			rt.X32 = t1.X32 * t2.X22;
			rt.X33 = t1.X33 * t2.X33;
			
			return rt;
		}
		
		/// <summary>
		/// Multiplication of diagonal tensor with symmetric tensor.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>t1 * t2.</returns>
		public static Tensor3D operator * (DTensor3D t1, STensor3D t2)
		{
			Tensor3D rt;
			
			rt.X11 = t1.X11 * t2.X11;
			rt.X12 = t1.X11 * t2.X21;
			rt.X13 = t1.X11 * t2.X31;
			rt.X21 = t1.X22 * t2.X21;
			rt.X22 = t1.X22 * t2.X22;
			rt.X23 = t1.X22 * t2.X32;
			rt.X31 = t1.X33 * t2.X31;
			rt.X32 = t1.X33 * t2.X32;
			rt.X33 = t1.X33 * t2.X33;
			
			return rt;
		}
		
		/// <summary>
		/// Division of symmetric tensor by diagonal tensor.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>t1 / t2.</returns>
		public static Tensor3D operator / (STensor3D t1, DTensor3D t2)
		{
			Tensor3D rt = Tensor3D.Identity;
			double invValue;
			
			// Same column scaling as the general case, with the upper elements taken from the
			// lower triangle.
			invValue = 1 / t2.X11;
			rt.X11 = t1.X11 * invValue;
			rt.X21 = t1.X21 * invValue;
			rt.X31 = t1.X31 * invValue;
			
			invValue = 1 / t2.X22;
			rt.X12 = t1.X21 * invValue;
			rt.X22 = t1.X22 * invValue;
			rt.X32 = t1.X32 * invValue;
			
			invValue = 1 / t2.X33;
			rt.X13 = t1.X31 * invValue;
			rt.X23 = t1.X32 * invValue;
			rt.X33 = t1.X33 * invValue;
			
			return rt;			
		}
		
		/// <summary>
		/// Division of diagonal tensor by symmetric tensor.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>t1 / t2.</returns>
		public static Tensor3D operator / (DTensor3D t1, STensor3D t2)
		{
			STensor3D t;
			
			// The inverse of a symmetric tensor is held as STensor3D, but the
			// diagonal-times-symmetric product is general, hence Tensor3D.
			if (t2.Inversed (out t))
				return (t1 * t);
			else
				return Tensor3D.NaN;
		}

		/// <summary>
		/// Sum of antisymmetric and diagonal tensors.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>t1 + t2.</returns>
		public static Tensor3D operator + (ATensor3D t1, DTensor3D t2)
		{
			Tensor3D rt;
			
			// ATensor3D stores only X21, X31 and X32; the upper elements are their negatives and
			// its diagonal is zero, so the diagonal comes from t2 alone.
			rt.X11 = t2.X11;
			rt.X12 = -t1.X21;
			rt.X13 = -t1.X31;
			rt.X21 = t1.X21;
			rt.X22 = t2.X22;
			rt.X23 = -t1.X32;
			rt.X31 = t1.X31;
			rt.X32 = t1.X32;
			rt.X33 = t2.X33;
			
			return rt;
		}

		/// <summary>
		/// Sum of diagonal and antisymmetric tensors.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>t1 + t2.</returns>
		public static Tensor3D operator + (DTensor3D t1, ATensor3D t2)
		{
			Tensor3D rt;
			
			rt.X11 = t1.X11;
			rt.X12 = -t2.X21;
			rt.X13 = -t2.X31;
			rt.X21 = t2.X21;
			rt.X22 = t1.X22;
			rt.X23 = -t2.X32;
			rt.X31 = t2.X31;
			rt.X32 = t2.X32;
			rt.X33 = t1.X33;
			
			return rt;
		}

		/// <summary>
		/// Difference of antisymmetric and diagonal tensors.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>t1 - t2.</returns>
		public static Tensor3D operator - (ATensor3D t1, DTensor3D t2)
		{
			Tensor3D rt;
			
			rt.X11 = -t2.X11;
			rt.X12 = -t1.X21;
			rt.X13 = -t1.X31;
			rt.X21 = t1.X21;
			rt.X22 = -t2.X22;
			rt.X23 = -t1.X32;
			rt.X31 = t1.X31;
			rt.X32 = t1.X32;
			rt.X33 = -t2.X33;
			
			return rt;
		}

		/// <summary>
		/// Difference of diagonal and antisymmetric tensors.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>t1 - t2.</returns>
		public static Tensor3D operator - (DTensor3D t1, ATensor3D t2)
		{
			Tensor3D rt;
			
			// Subtracting the antisymmetric part flips the signs: the upper elements become +X21,
			// +X31 and +X32, and the lower ones become their negatives.
			rt.X11 = t1.X11;
			rt.X12 = t2.X21;
			rt.X13 = t2.X31;
			rt.X21 = -t2.X21;
			rt.X22 = t1.X22;
			rt.X23 = t2.X32;
			rt.X31 = -t2.X31;
			rt.X32 = -t2.X32;
			rt.X33 = t1.X33;
			
			return rt;
		}

		/// <summary>
		/// Multiplication of antisymmetric tensor with diagonal tensor.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>t1 * t2.</returns>
		public static Tensor3D operator * (ATensor3D t1, DTensor3D t2)
		{
			Tensor3D rt;
			
			// The diagonal of an antisymmetric tensor is zero, so every diagonal product is zero.
			rt.X11 = 0;
			rt.X12 = -t1.X21 * t2.X22;
			rt.X13 = -t1.X31 * t2.X33;
			rt.X21 = t1.X21 * t2.X11;
			rt.X22 = 0;
			rt.X23 = -t1.X32 * t2.X33;
			rt.X31 = t1.X31 * t2.X11;
			rt.X32 = t1.X32 * t2.X22;
			rt.X33 = 0;
			
			return rt;
		}

		/// <summary>
		/// Multiplication of diagonal tensor with antisymmetric tensor.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>t1 * t2.</returns>
		public static Tensor3D operator * (DTensor3D t1, ATensor3D t2)
		{
			Tensor3D rt;
			
			rt.X11 = 0;
			rt.X12 = -t1.X11 * t2.X21;
			rt.X13 = -t1.X11 * t2.X31;
			rt.X21 = t1.X22 * t2.X21;
			rt.X22 = 0;
			rt.X23 = -t1.X22 * t2.X32;
			rt.X31 = t1.X33 * t2.X31;
			rt.X32 = t1.X33 * t2.X32;
			rt.X33 = 0;
			
			return rt;
		}

		/// <summary>
		/// Division of antisymmetric tensor by diagonal tensor.
		/// </summary>
		/// <param name="t1">Tensor #1.</param>
		/// <param name="t2">Tensor #2.</param>
		/// <returns>t1 / t2.</returns>
		public static Tensor3D operator / (ATensor3D t1, DTensor3D t2)
		{
			Tensor3D rt;
			
			// The diagonal is set to 0 directly rather than computed, so it stays 0 even when an
			// element of t2 is zero. The off-diagonal entries in that column then become Infinity
			// or NaN.
			rt.X11 = 0;
			rt.X12 = -t1.X21 / t2.X22;
			rt.X13 = -t1.X31 / t2.X33;
			rt.X21 = t1.X21 / t2.X11;
			rt.X22 = 0;
			rt.X23 = -t1.X32 / t2.X33;
			rt.X31 = t1.X31 / t2.X11;
			rt.X32 = t1.X32 / t2.X22;
			rt.X33 = 0;
			
			return rt;
		}
	}
}
