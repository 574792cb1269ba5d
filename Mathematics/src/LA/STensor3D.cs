#region Using directives

using System;

#endregion
namespace Mathematics.LA
{
#region Symmetric 3D tensor
	/// <summary>
	/// Mathematical symmetric second order tensor in 3D.
	/// </summary>
	/// <sa name="Invariant1"/>
	/// <sa name="Invariant2"/>
	/// <sa name="Invariant3"/>
	/// <sa name="Scale"/>
	/// <sa name="MakeDiagonal"/>
	/// <sa name="IsDiagonal"/>
	/// <sa name="Zero"/>
	/// <sa name="IsZero"/>
	/// <sa name="IsInfinite"/>
	/// <sa name="IsNaN"/>
	/// <sa name="Equals"/>
	/// <sa name="GetHashCode"/>
	/// <sa name="operator +"/>
	/// <sa name="operator -"/>
	/// <sa name="operator -"/>
	/// <sa name="operator *"/>
	/// <sa name="operator *"/>
	/// <sa name="operator /"/>
	/// <sa name="operator /"/>
	/// <sa name="operator /"/>
	/// <sa name="operator /"/>
	/// <sa name="PrincipalDirection"/>
	/// <sa name="PrincipalValues"/>
	/// <sa name="Indexation " />
	/// <sa name="operator Tensor3D"/>
	public struct STensor3D
	{
		/// <summary>
		/// First member of components.
		/// </summary>
		public double X11;

		/// <summary>
		/// Second member of components.
		/// </summary>
		public double X21;
		/// <summary>
		/// Third member of components.
		/// </summary>
		public double X22;
		/// <summary>
		/// Fourth member of components.
		/// </summary>
		public double X31;
		/// <summary>
		/// Fifth member of components.
		/// </summary>
		public double X32;
		/// <summary>
		/// Sixth member of components.
		/// </summary>
		public double X33;

		/// <summary>
		/// Tensor with all components equal to zero.
		/// </summary>
		public static readonly STensor3D Zero;
		/// <summary>
		/// Identity tensor.
		/// </summary>
		public static readonly STensor3D Identity;
		/// <summary>
		/// Tensor with all components not a number.
		/// </summary>
		public static readonly STensor3D NaN;
		/// <summary>
		/// Tensor with all components equal to positive infinity.
		/// </summary>
		public static readonly STensor3D Infinity;
		/// <summary>
		/// Tensor with all components equal to negative infinity.
		/// </summary>
		public static readonly STensor3D NegInfinity;

		static STensor3D()
		{
			Zero = new STensor3D(0.0);
			// Argument order is x11, x21, x22, x31, x32, x33, so the ones go in the 1st, 3rd and
			// 6th positions.
			Identity = new STensor3D(1.0, 0.0, 1.0, 0.0, 0.0, 1.0);
			NaN = new STensor3D(double.NaN);
			Infinity = new STensor3D(double.PositiveInfinity);
			NegInfinity = new STensor3D(double.NegativeInfinity);
		}

		/// <summary>
		/// Field-wise tensor initialization. All elements are equal to x.
		/// </summary> 
		public STensor3D(double x)
		{
			// The off-diagonal fields get x too, so STensor3D(1.0) is all ones, not Identity.
			X11 = X21 = X22 = X31 = X32 = X33 = x;
		}
		/// <summary>
		/// Field-wise tensor initialization.
		/// </summary> 
		public STensor3D(double x11, double x21, double x22,
			double x31, double x32, double x33)
		{
			// Only the lower triangle is stored: X21, X31 and X32 each serve both (i, j) and (j,
			// i). The repeated assignments write the same values twice.
			X11 = x11; X21 = x21; X31 = x31;
			X21 = x21; X22 = x22; X32 = x32;
			X31 = x31; X32 = x32; X33 = x33;
		}

		#region vector operators
		/// <summary>
		/// Indices are 1-based. Row k and column k are the same vector because storage is
		/// symmetric.
		/// </summary>
		public Vector3D GetRow(int index)
		{
			switch (index)
			{
				case 1: return new Vector3D(X11, X21, X31);
				case 2: return new Vector3D(X21, X22, X32);
				case 3: return new Vector3D(X31, X32, X33);
				default: throw (new Exception("Tensor row index is out of range."));
			}
		}
		/// <summary>
		/// Setting row k also sets column k and one entry of each other row. For example, SetRow(1,
		/// v) makes both (1,2) and (2,1) equal to v.X2.
		/// </summary>
		public void SetRow(int index, Vector3D Value)
		{
			switch (index)
			{
				case 1: X11 = Value.X1; X21 = Value.X2; X31 = Value.X3; break;
				case 2: X21 = Value.X1; X22 = Value.X2; X32 = Value.X3; break;
				case 3: X31 = Value.X1; X32 = Value.X2; X33 = Value.X3; break;
				default: throw (new Exception("Tensor row index is out of range."));
			}
		}
		public Vector3D GetColumn(int index)
		{
			switch (index)
			{
				case 1: return new Vector3D(X11, X21, X31);
				case 2: return new Vector3D(X21, X22, X32);
				case 3: return new Vector3D(X31, X32, X33);
				default: throw (new Exception("Tensor column index is out of range."));
			}
		}
		public void SetColumn(int index, Vector3D Value)
		{
			switch (index)
			{
				case 1: X11 = Value.X1; X21 = Value.X2; X31 = Value.X3; break;
				case 2: X21 = Value.X1; X22 = Value.X2; X32 = Value.X3; break;
				case 3: X31 = Value.X1; X32 = Value.X2; X33 = Value.X3; break;
				default: throw (new Exception("Tensor column index is out of range."));
			}
		}
		#endregion
		/// <summary> 
		/// Indexed access to member of the tensor.
		/// </summary>
		public double this[int index1, int index2]
		{
			// [i, j] and [j, i] read the same field. Indices outside 1..3 throw System.Exception.
			get
			{
				switch (index1)
				{
					case 1:
						switch (index2)
						{
							case 1: return X11;
							case 2: return X21;
							case 3: return X31;
							default: throw (new Exception("Tensor column index is out of range."));
						}
					case 2:
						switch (index2)
						{
							case 1: return X21;
							case 2: return X22;
							case 3: return X32;
							default: throw (new Exception("Tensor column index is out of range."));
						}
					case 3:
						switch (index2)
						{
							case 1: return X31;
							case 2: return X32;
							case 3: return X33;
							default: throw (new Exception("Tensor column index is out of range."));
						}
					default: throw (new Exception("Tensor row index is out of range."));
				}
			}
			// Writing [1, 2] also changes [2, 1], since both map to one field.
			set
			{
				switch (index1)
				{
					case 1:
						switch (index2)
						{
							case 1: X11 = value; break;
							case 2: X21 = value; break;
							case 3: X31 = value; break;
							default: throw (new Exception("Tensor column index is out of range."));
						}
						break;
					case 2:
						switch (index2)
						{
							case 1: X21 = value; break;
							case 2: X22 = value; break;
							case 3: X32 = value; break;
							default: throw (new Exception("Tensor column index is out of range."));
						}
						break;
					case 3:
						switch (index2)
						{
							case 1: X31 = value; break;
							case 2: X32 = value; break;
							case 3: X33 = value; break;
							default: throw (new Exception("Tensor column index is out of range."));
						}
						break;
					default: throw (new Exception("Tensor row index is out of range."));
				}
			}
		}
		#region compute geometrical data

		/// <summary> 
		/// First scalar invariant.
		/// </summary>
		public double Invariant1()
		{
			return X11 + X22 + X33;
		}
		/// <summary> 
		/// Second scalar invariant.
		/// </summary>
		public double Invariant2()
		{
			// Sum of the three principal 2×2 minors. For Identity: Invariant1 = 3, Invariant2 = 3,
			// Invariant3 = 1.
			return ((X11 * X22 - X21 * X21) + (X11 * X33 - X31 * X31) + (X22 * X33 - X32 * X32));
		}
		/// <summary> 
		/// Third scalar invariant.
		/// </summary>
		public double Invariant3()
		{
			// This is the determinant. The X21·X32·X31 term appears twice because each
			// off-diagonal field stands for two entries.
			return X11 * X22 * X33 + X21 * X32 * X31 + X21 * X32 * X31 - X31 * X22 * X31 - X11 * X32 * X32 - X21 * X21 * X33;
		}
		#endregion
		#region tensor operations
		/// <summary>
		/// Multiplies all components by r.
		/// </summary>
		public void Scale(double r)
		{
			X11 *= r; X21 *= r; X22 *= r;
			X31 *= r; X32 *= r; X33 *= r;
		}
		/// <summary>
		/// Changes internal components to make it diagonal form.
		/// </summary>
		public void MakeDiagonal()
		{
			// Only clears the off-diagonal entries. The diagonal is kept and no rotation to
			// principal axes is done.
			X21 = X31 = X32 = 0.0;
		}
		/// <summary>
		/// Returns true if all elements outside the diagonal are zero.
		/// </summary>
		public bool IsDiagonal()
		{
			// Exact test: an off-diagonal value of 1e-300 counts as non-diagonal.
			return (X21 == 0.0 && X31 == 0.0 && X32 == 0.0);
		}
		/// <summary>
		/// Returns true if all components are zero.
		/// </summary>
		public bool IsZero()
		{
			// -0.0 also counts as zero.
			return (X11 == 0.0 && X21 == 0.0 && X22 == 0.0 && X33 == 0 && X32 == 0.0 && X31 == 0.0);

		}
		/// <summary>
		/// Returns true if any component is infinite.
		/// </summary>
		public bool IsInfinite()
		{
			return (double.IsInfinity(X11) || double.IsInfinity(X21) || double.IsInfinity(X22) ||
				double.IsInfinity(X31) || double.IsInfinity(X32) || double.IsInfinity(X33));
		}
		/// <summary>
		/// Returns true if any component is not a number.
		/// </summary>
		public bool IsNaN()
		{
			return (double.IsNaN(X11) || double.IsNaN(X21) || double.IsNaN(X22) ||
				double.IsNaN(X31) || double.IsNaN(X32) || double.IsNaN(X33));

		}
		/// <summary> 
		/// Inverses the tensor.
		/// </summary>
		public bool Inversed(out STensor3D inverse)
		{
			Vector3D	x;
			double		det;

			// Starts as NaN so a false return leaves a NaN tensor. Once all three columns are set,
			// every one of the six fields has been written.
			inverse	= STensor3D.NaN;
			det					= Invariant3();
			if (det == 0.0)
			{
				return false;
			}
			// Column k of the inverse solves t·x = e_k. det is computed once and reused for all
			// three solves.
			if (!SolveVectorSystem(det, this, Vector3D.Ort1, out x)) return false;
			// SetColumn also writes row k. Column 2 therefore rewrites X21, and column 3 rewrites
			// X31 and X32. The inverse of a symmetric tensor is symmetric, so the later writes
			// store the same values up to rounding.
			inverse.SetColumn(1, x);
			if (!SolveVectorSystem(det, this, Vector3D.Ort2, out x)) return false;
			inverse.SetColumn(2, x);
			if (!SolveVectorSystem(det, this, Vector3D.Ort3, out x)) return false;
			inverse.SetColumn(3, x);

			return true;
		}
		/// <summary> 
		/// Computes symmetric product of two second order tensors.
		/// </summary>
		public static STensor3D SymmetricProduct(STensor3D t1, STensor3D t2)
		{
			STensor3D result;

			// This is the lower triangle of t1·t2. It is exact only when that product is
			// symmetric, for example when t1 and t2 are powers of the same tensor, as in Power.
			// Otherwise the upper triangle is dropped.
			result.X11 = t1.X11 * t2.X11 + t1.X21 * t2.X21 + t1.X31 * t2.X31;
			result.X21 = t1.X21 * t2.X11 + t1.X22 * t2.X21 + t1.X32 * t2.X31;
			result.X22 = t1.X21 * t2.X21 + t1.X22 * t2.X22 + t1.X32 * t2.X32;
			result.X31 = t1.X31 * t2.X11 + t1.X32 * t2.X21 + t1.X33 * t2.X31;
			result.X32 = t1.X31 * t2.X21 + t1.X32 * t2.X22 + t1.X33 * t2.X32;
			result.X33 = t1.X31 * t2.X31 + t1.X32 * t2.X32 + t1.X33 * t2.X33;

			return result;
		}
		/// <summary> 
		/// Power of the tensor.
		/// </summary>
		public STensor3D	Power(int n)
		{
			STensor3D result = STensor3D.Identity;
			STensor3D inverse;

			// n = 0 returns Identity, even for a singular tensor.
			if (n != 0)
			{
				// Math.Abs throws OverflowException for int.MinValue.
				int e = Math.Abs(n);
				// The product is taken in the loop increment and the body is empty. After e
				// passes, result is this^e. The cost grows linearly with |n|.
				for (int i = 1; i <= e; result = STensor3D.SymmetricProduct(result, this), i++)
				{
				}
				// Negative powers invert the positive power: Power(-2) is the inverse of
				// this·this, or NaN when that is singular.
				if (n < 0)
				{
					if (result.Inversed(out inverse))
					{
						result = inverse;
					}
					else
					{
						result = STensor3D.NaN;
					}
				}
			}
			return result;
		}


		#endregion
		#region Mathematical operators
		/// <summary> 
		/// Exact comparison of two tensors.
		/// </summary>
		public static bool operator ==(STensor3D t1, STensor3D t2)
		{
			// Exact comparison. Any NaN component makes the result false, even when a tensor is
			// compared with itself.
			return (t1.X11 == t2.X11 && t1.X21 == t2.X21 && t1.X31 == t2.X31 &&
				t1.X21 == t2.X21 && t1.X22 == t2.X22 && t1.X32 == t2.X32 &&
				t1.X31 == t2.X31 && t1.X32 == t2.X32 && t1.X33 == t2.X33);
		}
		/// <summary> 
		/// Exact comparison of two tensors.
		/// </summary>
		public static bool operator !=(STensor3D t1, STensor3D t2)
		{
			return !(t1 == t2);
		}
		/// <summary> 
		/// A quick equality test, which does not handled tensors with large components...
		/// </summary>
		public override bool Equals(object obj)
		{
			if ((obj == null) || !(obj is STensor3D)) return false;

			STensor3D t2 = (STensor3D)obj;
			// Uses an absolute tolerance per component, so the relative accuracy shrinks as
			// components grow. NaN never compares equal, and neither do equal infinities, because
			// their difference is NaN.
			return
				(Math.Abs(X11 - t2.X11) <= Tensor3D.TensorPrecision &&
				Math.Abs(X21 - t2.X21) <= Tensor3D.TensorPrecision &&
				Math.Abs(X22 - t2.X22) <= Tensor3D.TensorPrecision &&
				Math.Abs(X31 - t2.X31) <= Tensor3D.TensorPrecision &&
				Math.Abs(X32 - t2.X32) <= Tensor3D.TensorPrecision &&
				Math.Abs(X33 - t2.X33) <= Tensor3D.TensorPrecision);
		}
		/// <summary> 
		/// Returns a constant hash value.
		/// </summary>
		public override int GetHashCode()
		{
			// Equals uses a tolerance, so only a constant hash code stays consistent with it.
			return 0;
		}
		/// <summary> 
		/// Sum operator.
		/// </summary>
		public static STensor3D operator +(STensor3D t1, STensor3D t2)
		{
			STensor3D t3;

			t3.X11 = t1.X11 + t2.X11;
			t3.X21 = t1.X21 + t2.X21;
			t3.X22 = t1.X22 + t2.X22;
			t3.X31 = t1.X31 + t2.X31;
			t3.X32 = t1.X32 + t2.X32;
			t3.X33 = t1.X33 + t2.X33;
			return t3;
		}
		/// <summary> 
		/// Difference operator.
		/// </summary>
		public static STensor3D operator -(STensor3D t1, STensor3D t2)
		{
			STensor3D t3;

			t3.X11 = t1.X11 - t2.X11;
			t3.X21 = t1.X21 - t2.X21;
			t3.X22 = t1.X22 - t2.X22;
			t3.X31 = t1.X31 - t2.X31;
			t3.X32 = t1.X32 - t2.X32;
			t3.X33 = t1.X33 - t2.X33;
			return t3;
		}
		/// <summary> 
		/// Negation operator.
		/// </summary>
		public static STensor3D operator -(STensor3D t)
		{
			STensor3D t2;

			t2.X11 = -t.X11;
			t2.X21 = -t.X21;
			t2.X22 = -t.X22;
			t2.X31 = -t.X31;
			t2.X32 = -t.X32;
			t2.X33 = -t.X33;
			return t2;
		}
		/// <summary> 
		/// Product operators.
		/// </summary>
		public static STensor3D operator *(STensor3D t, double x)
		{
			STensor3D t2;
			t2.X11 = t.X11 * x;
			t2.X21 = t.X21 * x;
			t2.X22 = t.X22 * x;
			t2.X31 = t.X31 * x;
			t2.X32 = t.X32 * x;
			t2.X33 = t.X33 * x;
			return t2;
		}
		/// <summary> 
		/// Product operators.
		/// </summary>
		public static STensor3D operator *(double x, STensor3D t)
		{
			STensor3D t2;
			t2.X11 = t.X11 * x;
			t2.X21 = t.X21 * x;
			t2.X22 = t.X22 * x;
			t2.X31 = t.X31 * x;
			t2.X32 = t.X32 * x;
			t2.X33 = t.X33 * x;
			return t2;
		}
		/// <summary> 
		/// Operator division of all components of the tensor.
		/// </summary>
		public static STensor3D operator /(STensor3D t, double x)
		{
			STensor3D result;
			// Multiplies by the reciprocal. x = 0 gives infinite components, or NaN where a
			// component is 0.
			double invx = 1.0 / x;
			result.X11 = t.X11 * invx;
			result.X21 = t.X21 * invx;
			result.X22 = t.X22 * invx;
			result.X31 = t.X31 * invx;
			result.X32 = t.X32 * invx;
			result.X33 = t.X33 * invx;
			return result;
		}
		/// <summary> 
		/// Multiplication of a scalar with the inverse of the tensor.
		/// </summary>
		public static STensor3D operator /(double x, STensor3D t)
		{
			STensor3D r, inverse;
			if (t.Inversed(out inverse))
			{
				// NaN when t is singular; the determinant test is exact.
				r = x * inverse;
			}
			else
			{
				r = STensor3D.NaN;
			}
			return r;
		}
		/// <summary> 
		/// Multiplication of a vector with the inverse of the tensor.
		/// </summary>
		public static Vector3D operator /(Vector3D v, STensor3D t)
		{
			Vector3D r; STensor3D inverse;
			if (t.Inversed(out inverse))
			{
				// v·inverse equals inverse·v because the inverse is symmetric.
				r = v * inverse;
			}
			else
			{
				r = Vector3D.NaN;
			}
			return r;
		}
		/// <summary> 
		/// Multiplication of a tensor with the inverse of the tensor.
		/// </summary>
		public static Tensor3D operator /(STensor3D t1, STensor3D t2)
		{
			Tensor3D r; STensor3D	inverse;

			// Right multiplication by the inverse, t1·t2⁻¹, or NaN when t2 is singular.
			if (t2.Inversed(out inverse)) r = t1 * inverse; else r = Tensor3D.NaN;
			return r;
		}
		/// <summary> 
		/// Product operators.
		/// </summary>
		public static Vector3D operator *(STensor3D t, Vector3D v)
		{
			return new Vector3D(t.X11 * v.X1 + t.X21 * v.X2 + t.X31 * v.X3,
				t.X21 * v.X1 + t.X22 * v.X2 + t.X32 * v.X3,
				t.X31 * v.X1 + t.X32 * v.X2 + t.X33 * v.X3);
		}
		/// <summary> 
		/// Operator vector * tensor3D.
		/// </summary>
		public static Vector3D operator *(Vector3D v, STensor3D t)
		{
			// Same result as t·v because t is symmetric.
			return new Vector3D(v.X1 * t.X11 + v.X2 * t.X21 + v.X3 * t.X31,
				v.X1 * t.X21 + v.X2 * t.X22 + v.X3 * t.X32,
				v.X1 * t.X31 + v.X2 * t.X32 + v.X3 * t.X33);
		}
		/// <summary> 
		/// Operator tensor3D * tensor3D.
		/// </summary>
		public static Tensor3D operator *(STensor3D t1, STensor3D t2)
		{
			// Returns a general Tensor3D because the product of two symmetric tensors is not
			// symmetric unless they commute.
			Tensor3D r;
			r.X11 = t1.X11 * t2.X11 + t1.X21 * t2.X21 + t1.X31 * t2.X31;
			r.X12 = t1.X11 * t2.X21 + t1.X21 * t2.X22 + t1.X31 * t2.X32;
			r.X13 = t1.X11 * t2.X31 + t1.X21 * t2.X32 + t1.X31 * t2.X33;
			r.X21 = t1.X21 * t2.X11 + t1.X22 * t2.X21 + t1.X32 * t2.X31;
			r.X22 = t1.X21 * t2.X21 + t1.X22 * t2.X22 + t1.X32 * t2.X32;
			r.X23 = t1.X21 * t2.X31 + t1.X22 * t2.X32 + t1.X32 * t2.X33;
			r.X31 = t1.X31 * t2.X11 + t1.X32 * t2.X21 + t1.X33 * t2.X31;
			r.X32 = t1.X31 * t2.X21 + t1.X32 * t2.X22 + t1.X33 * t2.X32;
			r.X33 = t1.X31 * t2.X31 + t1.X32 * t2.X32 + t1.X33 * t2.X33;
			return r;
		}
		/// <summary> 
		/// Coordinatewise multiplication.
		/// </summary>
		public static STensor3D MultiplyComponents(STensor3D t1, STensor3D t2)
		{
			STensor3D r;
			r.X11 = t1.X11 * t2.X11;
			r.X21 = t1.X21 * t2.X21;
			r.X22 = t1.X22 * t2.X22;
			r.X31 = t1.X31 * t2.X31;
			r.X32 = t1.X32 * t2.X32;
			r.X33 = t1.X33 * t2.X33;
			return r;
		}
		/// <summary> 
		/// Coordinatewise division.
		/// </summary>
		public static STensor3D DivideComponents(STensor3D t1, STensor3D t2)
		{
			STensor3D r;
			// Zero divisors give infinity or NaN instead of throwing.
			r.X11 = t1.X11 / t2.X11;
			r.X21 = t1.X21 / t2.X21;
			r.X22 = t1.X22 / t2.X22;
			r.X31 = t1.X31 / t2.X31;
			r.X32 = t1.X32 / t2.X32;
			r.X33 = t1.X33 / t2.X33;
			return r;
		}
		#endregion
		#region utility operators
		/// <summary> 
		/// Linear interpolation between tensors t1 and t2.
		/// Interpolate(t1, t2, 0.0) returns t1, Interpolate(t1, t2, 1.0) returns t2.
		/// </summary>
		public static STensor3D Interpolate(STensor3D t1, STensor3D t2, double f)
		{
			// f outside [0, 1] extrapolates; f = 0.5 gives the average.
			return t1 * (1 - f) + t2 * f;
		}
		/// <summary>
		/// Solves the linear system a * x = b using the given determinant of a.
		/// </summary>
		public static bool SolveVectorSystem(double det, STensor3D a, Vector3D b, out Vector3D x)
		{
			// The caller must pass the determinant of a. Nothing here checks that det matches a.
			Tensor3D a1;
			double det1;

			// x stays NaN in every component when false is returned. det is tested exactly, so a
			// nearly singular a passes and may give very large components.
			x = Vector3D.NaN;
			if (det == 0.0)
			{
				return false;
			}
			// Uses Cramer's rule: component k is det(a with column k replaced by b) / det(a). A
			// general Tensor3D is used because SetColumn on an STensor3D also writes the matching
			// row, which would change other entries.
			a1 = (Tensor3D)a;
			a1.SetColumn(1, b);
			det1 = a1.Invariant3();
			x.X1 = det1 / det;
			// a1 is rebuilt from a before each replacement so that only one column holds b at a
			// time.
			a1 = (Tensor3D)a;
			a1.SetColumn(2, b);
			det1 = a1.Invariant3();
			x.X2 = det1 / det;
			a1 = (Tensor3D)a;
			a1.SetColumn(3, b);
			det1 = a1.Invariant3();
			x.X3 = det1 / det;
			return true;
		}
		/// <summary>
		/// Solves the linear system a * x = b.
		/// </summary>
		public static bool SolveVectorSystem(STensor3D a, Vector3D b, out Vector3D x)
		{
			Tensor3D a1;
			double det, det1; x = Vector3D.NaN;
			// Same Cramer's rule as the overload above, but the determinant is computed here.
			det = a.Invariant3();
			if (det == 0.0)
			{
				return false;
			}
			a1 = (Tensor3D)a;
			a1.SetColumn(1, b);
			det1 = a1.Invariant3();
			x.X1 = det1 / det;
			a1 = (Tensor3D)a;
			a1.SetColumn(2, b);
			det1 = a1.Invariant3();
			x.X2 = det1 / det;
			a1 = (Tensor3D)a;
			a1.SetColumn(3, b);
			det1 = a1.Invariant3();
			x.X3 = det1 / det;
			return true;

		}

		/// <summary> 
		/// Finds principal directions of the tensor.
		/// </summary>
		public static bool	PrincipalDirection(STensor3D t, double v, out Vector3D n)
		{
			bool			found;
			STensor3D		m = t;
			double			x, y;

			m.X11 -= v; m.X22 -= v; m.X33 -= v;
			// m = t − v·I. The direction is found with its first component fixed at 1. Each call
			// solves two of the three rows of m·n = 0 for the other two components, trying row
			// pairs (1,2), (2,3) and (1,3) until one succeeds.
			found =
				Functions.SolveLinearSystem2(m.X21, m.X31, m.X22, m.X32, -m.X11, -m.X21, out x, out y) ||
				Functions.SolveLinearSystem2(m.X22, m.X32, m.X32, m.X33, -m.X21, -m.X31, out x, out y) ||
				Functions.SolveLinearSystem2(m.X21, m.X31, m.X32, m.X33, -m.X11, -m.X31, out x, out y);
			if (found)
			{
				n.X1 = 1.0;
				n.X2 = x;
				n.X3 = y;
			}
			else
			{
				// Reached when no solution with first component 1 is found, for example for a
				// direction perpendicular to axis 1. The second component is fixed at 1 instead.
				found =
					Functions.SolveLinearSystem2(m.X11, m.X31, m.X21, m.X32, -m.X21, -m.X22, out x, out y) ||
					Functions.SolveLinearSystem2(m.X21, m.X32, m.X31, m.X33, -m.X22, -m.X32, out x, out y) ||
					Functions.SolveLinearSystem2(m.X11, m.X31, m.X31, m.X33, -m.X21, -m.X32, out x, out y);
				if (found)
				{
					n.X1 = x;
					n.X2 = 1.0;
					n.X3 = y;
				}
				else
				{
					// Last resort: the third component is fixed at 1. If this also fails, n is NaN
					// and false is returned.
					found =
						Functions.SolveLinearSystem2(m.X11, m.X21, m.X21, m.X22, -m.X31, -m.X32, out x, out y) ||
						Functions.SolveLinearSystem2(m.X21, m.X22, m.X31, m.X32, -m.X32, -m.X33, out x, out y) ||
						Functions.SolveLinearSystem2(m.X11, m.X21, m.X31, m.X32, -m.X31, -m.X33, out x, out y);
					if (found)
					{
						n.X1 = x;
						n.X2 = y;
						n.X3 = 1.0;
					}
					else
					{
						n = Vector3D.NaN;
					}
				}
			}
			// Scaled to unit length only on success.
			if (found) n.Normalize();
			return found;
		}
		/// <summary> 
		/// Computes principal values and directions of the tensor.
		/// </summary>
		public static bool PrincipalValues(STensor3D t, double precision, out STensor3D values, out Vector3D n1, out Vector3D n2, out Vector3D n3, out Vector3D n12, out Vector3D n13, out Vector3D n23)
		{
			bool found;
			double r, s, tt;
			STensor3D ts;
			values = STensor3D.Zero;

			r = t.Invariant1();
			s = t.Invariant2();
			tt = t.Invariant3();
			// Principal values are the roots of λ³ − I1·λ² + I2·λ − I3 = 0. r, s and tt hold the
			// invariants as inputs and receive the roots as outputs.
			found = Functions.SolveCubicEquation(1.0, -r, s, -tt, precision, out r, out s, out tt);
			if (found)
			{
				// Directions are computed after sorting, so n1, n2 and n3 follow the order of r, s
				// and tt.
				Functions.Sort3(ref r, ref s, ref tt);
				ts.X11 = r; ts.X22 = s; ts.X33 = tt;
				// A failed direction clears found, but the remaining values and directions are
				// still filled in.
				if (!PrincipalDirection(t, r, out n1)) found = false;
				if (!PrincipalDirection(t, s, out n2)) found = false;
				if (!PrincipalDirection(t, tt, out n3)) found = false;
				// The off-diagonal slots of values hold half-differences of principal values, not
				// tensor components. For r = 3, s = 2, tt = 1: X21 = 0.5, X31 = −1, X32 = 0.5.
				ts.X21 = 0.5 * (r - s);
				ts.X31 = 0.5 * (tt - r);
				ts.X32 = 0.5 * (s - tt);
				values = ts;
				// Sums of pairs of principal directions, scaled to unit length, giving the
				// directions halfway between them.
				n12 = n1 + n2; n12.Normalize();
				n13 = n1 + n3; n13.Normalize();
				n23 = n2 + n3; n23.Normalize();
			}
			else
			{
				// On failure: NaN values, the coordinate axes as directions and zero vectors for
				// the pair directions.
				values = STensor3D.NaN;
				n1 = Vector3D.Ort1;
				n2 = Vector3D.Ort2;
				n3 = Vector3D.Ort3;
				n12 = Vector3D.Zero;
				n13 = Vector3D.Zero;
				n23 = Vector3D.Zero;
			}
			return found;
		}
		#endregion
		#region operators with Tensor3D
		/// <summary> 
		/// Explicit conversion of STensor3D to Tensor3D.
		/// </summary>
		public static explicit operator Tensor3D(STensor3D t)
		{
			Tensor3D r;

			r.X11 = t.X11;
			r.X12 = t.X21;
			r.X13 = t.X31;
			r.X21 = t.X21;
			r.X22 = t.X22;
			r.X23 = t.X32;
			r.X31 = t.X31;
			r.X32 = t.X32;
			r.X33 = t.X33;
			return r;
		}
		/// <summary> 
		/// Explicit conversion of Tensor3D to STensor3D.
		/// </summary>
		public static explicit operator STensor3D(Tensor3D t)
		{
			STensor3D r;

			if (!t.IsSymmetric())
			{
				throw new Exception("Tensor is not symmetric and cannot be explicitely converted.");
			}
			// Only the lower triangle is copied, after the symmetry check above.
			r.X11 = t.X11;
			r.X21 = t.X21;
			r.X22 = t.X22;
			r.X31 = t.X31;
			r.X32 = t.X32;
			r.X33 = t.X33;
			return r;
		}

		/// <summary> 
		/// Exact comparison of two tensors.
		/// </summary>
		public static bool operator ==(Tensor3D t1, STensor3D t2)
		{
			// Exact over all nine entries, so only an exactly symmetric Tensor3D can match.
			return (t1.X11 == t2.X11 && t1.X12 == t2.X21 && t1.X13 == t2.X31 &&
				t1.X21 == t2.X21 && t1.X22 == t2.X22 && t1.X23 == t2.X32 &&
				t1.X31 == t2.X31 && t1.X32 == t2.X32 && t1.X33 == t2.X33);
		}
		/// <summary> 
		/// Exact comparison of two tensors.
		/// </summary>
		public static bool operator !=(Tensor3D t1, STensor3D t2)
		{
			return !(t1 == t2);
		}
		/// <summary> 
		/// Exact comparison of two tensors.
		/// </summary>
		public static bool operator ==(STensor3D t1, Tensor3D t2)
		{
			return (t1.X11 == t2.X11 && t1.X21 == t2.X12 && t1.X31 == t2.X13 &&
				t1.X21 == t2.X21 && t1.X22 == t2.X22 && t1.X32 == t2.X23 &&
				t1.X31 == t2.X31 && t1.X32 == t2.X32 && t1.X33 == t2.X33);
		}
		/// <summary> 
		/// Exact comparison of two tensors.
		/// </summary>
		public static bool operator !=(STensor3D t1, Tensor3D t2)
		{
			return !(t1 == t2);
		}
		/// <summary> 
		/// A quick equality test, which does not handled tensors with large components...
		/// </summary>
		public static bool Equal(STensor3D t1, Tensor3D t2)
		{
			// Absolute tolerance on all nine entries. The upper-triangle entries of t2 are checked
			// against the same shared fields of t1.
			return
				(Math.Abs(t1.X11 - t2.X11) <= Tensor3D.TensorPrecision &&
				Math.Abs(t1.X21 - t2.X12) <= Tensor3D.TensorPrecision &&
				Math.Abs(t1.X31 - t2.X13) <= Tensor3D.TensorPrecision &&
				Math.Abs(t1.X21 - t2.X21) <= Tensor3D.TensorPrecision &&
				Math.Abs(t1.X22 - t2.X22) <= Tensor3D.TensorPrecision &&
				Math.Abs(t1.X32 - t2.X23) <= Tensor3D.TensorPrecision &&
				Math.Abs(t1.X31 - t2.X31) <= Tensor3D.TensorPrecision &&
				Math.Abs(t1.X32 - t2.X32) <= Tensor3D.TensorPrecision &&
				Math.Abs(t1.X33 - t2.X33) <= Tensor3D.TensorPrecision);
		}
		/// <summary> 
		/// Sum operator.
		/// </summary>
		public static Tensor3D operator +(Tensor3D t1, STensor3D t2)
		{
			Tensor3D result;

			result.X11 = t1.X11 + t2.X11;
			result.X12 = t1.X12 + t2.X21;
			result.X13 = t1.X13 + t2.X31;
			result.X21 = t1.X21 + t2.X21;
			result.X22 = t1.X22 + t2.X22;
			result.X23 = t1.X23 + t2.X32;
			result.X31 = t1.X31 + t2.X31;
			result.X32 = t1.X32 + t2.X32;
			result.X33 = t1.X33 + t2.X33;
			return result;
		}
		/// <summary> 
		/// Sum operator.
		/// </summary>
		public static Tensor3D operator +(STensor3D t1, Tensor3D t2)
		{
			Tensor3D result;

			result.X11 = t1.X11 + t2.X11;
			result.X12 = t1.X21 + t2.X12;
			result.X13 = t1.X31 + t2.X13;
			result.X21 = t1.X21 + t2.X21;
			result.X22 = t1.X22 + t2.X22;
			result.X23 = t1.X32 + t2.X23;
			result.X31 = t1.X31 + t2.X31;
			result.X32 = t1.X32 + t2.X32;
			result.X33 = t1.X33 + t2.X33;
			return result;
		}
		/// <summary> 
		/// Difference operator.
		/// </summary>
		public static Tensor3D operator -(Tensor3D t1, STensor3D t2)
		{
			Tensor3D result;

			result.X11 = t1.X11 - t2.X11;
			result.X12 = t1.X12 - t2.X21;
			result.X13 = t1.X13 - t2.X31;
			result.X21 = t1.X21 - t2.X21;
			result.X22 = t1.X22 - t2.X22;
			result.X23 = t1.X23 - t2.X32;
			result.X31 = t1.X31 - t2.X31;
			result.X32 = t1.X32 - t2.X32;
			result.X33 = t1.X33 - t2.X33;
			return result;
		}
		/// <summary> 
		/// Difference operator.
		/// </summary>
		public static Tensor3D operator -(STensor3D t1, Tensor3D t2)
		{
			Tensor3D result;

			result.X11 = t1.X11 - t2.X11;
			result.X12 = t1.X21 - t2.X12;
			result.X13 = t1.X31 - t2.X13;
			result.X21 = t1.X21 - t2.X21;
			result.X22 = t1.X22 - t2.X22;
			result.X23 = t1.X32 - t2.X23;
			result.X31 = t1.X31 - t2.X31;
			result.X32 = t1.X32 - t2.X32;
			result.X33 = t1.X33 - t2.X33;
			return result;
		}
		/// <summary> 
		/// Operator tensor3D * tensor3D.
		/// </summary>
		public static Tensor3D operator *(STensor3D t1, Tensor3D t2)
		{
			Tensor3D r;
			r.X11 = t1.X11 * t2.X11 + t1.X21 * t2.X21 + t1.X31 * t2.X31;
			r.X12 = t1.X11 * t2.X12 + t1.X21 * t2.X22 + t1.X31 * t2.X32;
			r.X13 = t1.X11 * t2.X13 + t1.X21 * t2.X23 + t1.X31 * t2.X33;
			r.X21 = t1.X21 * t2.X11 + t1.X22 * t2.X21 + t1.X32 * t2.X31;
			r.X22 = t1.X21 * t2.X12 + t1.X22 * t2.X22 + t1.X32 * t2.X32;
			r.X23 = t1.X21 * t2.X13 + t1.X22 * t2.X23 + t1.X32 * t2.X33;
			r.X31 = t1.X31 * t2.X11 + t1.X32 * t2.X21 + t1.X33 * t2.X31;
			r.X32 = t1.X31 * t2.X12 + t1.X32 * t2.X22 + t1.X33 * t2.X32;
			r.X33 = t1.X31 * t2.X13 + t1.X32 * t2.X23 + t1.X33 * t2.X33;
			return r;
		}
		/// <summary> 
		/// Operator tensor3D * tensor3D.
		/// </summary>
		public static Tensor3D operator *(Tensor3D t1, STensor3D t2)
		{
			Tensor3D r;
			r.X11 = t1.X11 * t2.X11 + t1.X12 * t2.X21 + t1.X13 * t2.X31;
			r.X12 = t1.X11 * t2.X21 + t1.X12 * t2.X22 + t1.X13 * t2.X32;
			r.X13 = t1.X11 * t2.X31 + t1.X12 * t2.X32 + t1.X13 * t2.X33;
			r.X21 = t1.X21 * t2.X11 + t1.X22 * t2.X21 + t1.X23 * t2.X31;
			r.X22 = t1.X21 * t2.X21 + t1.X22 * t2.X22 + t1.X23 * t2.X32;
			r.X23 = t1.X21 * t2.X31 + t1.X22 * t2.X32 + t1.X23 * t2.X33;
			r.X31 = t1.X31 * t2.X11 + t1.X32 * t2.X21 + t1.X33 * t2.X31;
			r.X32 = t1.X31 * t2.X21 + t1.X32 * t2.X22 + t1.X33 * t2.X32;
			r.X33 = t1.X31 * t2.X31 + t1.X32 * t2.X32 + t1.X33 * t2.X33;
			return r;
		}
		/// <summary> 
		/// Multiplication with the inverse of the tensor.
		/// </summary>
		public static Tensor3D operator /(STensor3D t1, Tensor3D t2)
		{
			Tensor3D inverse;
			if (t2.Inversed(out inverse))
			{
				// Right multiplication by the inverse of t2, or NaN when Inversed reports failure.
				return t1 * inverse;
			}
			else
			{
				return Tensor3D.NaN;
			}
		}
		/// <summary> 
		/// Multiplication with the inverse of the tensor.
		/// </summary>
		public static Tensor3D operator /(Tensor3D t1, STensor3D t2)
		{
			STensor3D inverse;
			if (t2.Inversed(out inverse))
			{
				return (t1 * inverse);
			}
			else
			{
				return Tensor3D.NaN;
			}
		}
		#endregion
	}
	#endregion
}
