using System;
using System.Numerics;
using Mathematics;

namespace Mathematics.LA
{
	/// <summary>Complex vector.</summary>
	public struct CVector
	{
		/// <summary>Complex data.</summary>
		public Complex[] Data;

		/// <summary>Complex 1D vector constructor.</summary>
		/// <param name="l">length</param>
		public CVector(int l)
		{
			// A negative l throws OverflowException from the array allocation. l == 0 gives a
			// zero-length array, not null.
			Data = new Complex[l];
			// initialize values as zeroes
			for (int i = 0; i < l; i++)
				Data[i] = Complex.Zero;
		}

		/// <summary>Complex vector constructor.</summary>
		/// <param name="l">length</param>
		/// <param name="value">initial value for all 'l' components</param>
		/// <remarks>Constructs 'l'-component vector with all the components equal to 'value'.</remarks>
		public CVector(int l, Complex value)
		{
			// Every component gets the same value. A negative l throws OverflowException from the
			// allocation.
			Data = new Complex[l];
			for (int i = 0; i < l; i++)
				Data[i] = value;
		}

		/// <summary>
		/// Keeps the caller's array itself rather than a copy. In-place methods such as Scale,
		/// Normalize, Conjugate or AddValue therefore also change that array, and later writes to
		/// the array show up in the vector. A null array gives an empty vector, since Length
		/// reports 0 for null Data.
		/// </summary>
		public CVector(Complex[] a)
		{
			Data = a;
		}

		/// <summary>Copying constructor.</summary>
		/// <param name="Source">vector to copy</param>
		public CVector(CVector Source)
		{
			// An empty or default source leaves Data null instead of a zero-length array. Length
			// still reports 0 for both.
			Data = null;
			int l = Source.Length;
			if (l > 0)
			{ // allocate storage space for x data:
				Data = new Complex[l];
				// copy the values
				Source.Data.CopyTo(Data, 0);
			}
		}

		public CVector(double[] a)
		{
			// A null array leaves Data null, which Length reports as 0.
			Data = null;
			if (a == null)
				return;

			int l = a.Length;
			Data = new Complex[l];
			for (int i = 0; i < l; i++)
				Data[i] = new Complex(a[i], 0.0);
		}

		public CVector(double[] re, double[] im)
		{
			// Both arrays must be non-null and of equal length. A mismatch throws
			// EVectorDimensions with both lengths.
			int l = re.Length;
			if (l != im.Length)
				throw new EVectorDimensions(l, im.Length);

			Data = new Complex[l];
			for (int i = 0; i < l; i++)
				Data[i] = new Complex(re[i], im[i]);
		}

		/// <summary>Vector length.</summary>
		public int Length
		{
			get
			{
				// default(CVector) has null Data. Reporting 0 here lets every loop bounded by
				// Length run zero times on such a vector instead of touching Data.
				if (Data == null)
					return 0;
				return Data.Length;
			}
		}

		/// <summary>Euclidean norm.</summary>
		public double Norm()
		{
			// Sums Functions.AbsSqr of each component before a single square root. An empty vector
			// has norm 0.
			double sum = 0;
			int l = Length;
			for (int i = 0; i < l; i++)
				sum += Functions.AbsSqr(Data[i]);
			return Math.Sqrt(sum);
		}

		/// <summary>Sum of the vector components.</summary>
		public Complex Sum()
		{
			// An empty vector gives Complex.Zero.
			Complex sum = Complex.Zero;
			int l = Length;
			for (int i = 0; i < l; i++)
				sum += Data[i];
			return sum;
		}

		/// <summary>Product of the vector components.</summary>
		public Complex Product()
		{
			// An empty vector gives Complex.One, the empty product.
			Complex prod = Complex.One;
			int l = Length;
			for (int i = 0; i < l; i++)
				prod *= Data[i];
			return prod;
		}

		/// <summary>Cumulative sum.</summary>
		public CVector CumSum()
		{
			// Each entry is the sum of all components up to and including its index: {1, 2i, 3}
			// gives {1, 1 + 2i, 4 + 2i}. An empty vector gives an empty result with a zero-length
			// array.
			int l = Length;
			CVector result = new CVector(l);
			if (l > 0)
			{
				result.Data[0] = Data[0];
				for (int i = 1; i < l; i++)
					result.Data[i] = result.Data[i - 1] + Data[i];
			}
			return result;
		}

		/// <summary>Cumulative product.</summary>
		public CVector CumProduct()
		{
			// Seeded with Data[0] rather than Complex.One: {2, i, 3} gives {2, 2i, 6i}.
			int l = Length;
			CVector result = new CVector(l);
			if (l > 0)
			{
				result.Data[0] = Data[0];
				for (int i = 1; i < l; i++)
					result.Data[i] = result.Data[i - 1] * Data[i];
			}
			return result;
		}

		/// <summary>Vector with conjugated components.</summary>
		public CVector Conjugated()
		{
			// Returns a new array and leaves this vector untouched, unlike Conjugate, which
			// overwrites the components in place. Assigning Data, the only field, makes the local
			// struct fully assigned, so no constructor call is needed.
			CVector result;
			int l = Length;
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = Complex.Conjugate(Data[i]);
			return result;
		}

		/// <summary>Real part of the complex vector.</summary>
		public Vector Re()
		{
			Vector result;
			int l = Length;
			result.Data = new double[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = Data[i].Real;
			return result;
		}

		/// <summary>Imaginary part of the complex vector.</summary>
		public Vector Im()
		{
			Vector result;
			int l = Length;
			result.Data = new double[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = Data[i].Imaginary;
			return result;
		}

		/// <summary>Modulus of the complex vector.</summary>
		public Vector Modulus()
		{
			Vector result;
			int l = Length;
			result.Data = new double[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = Data[i].Magnitude;
			return result;
		}

		/// <summary>Normalize the vector (transform it into the unit vector by parallel transport.</summary>
		public void Normalize()
		{
			// A zero vector, including an empty one, is left unchanged rather than divided by
			// zero. Multiplying by the reciprocal costs one division for the whole vector. The
			// change is made in place.
			double a = Norm();
			if (a == 0)
				return;
			a = 1.0/a;
			int l = Length;
			for (int i = 0; i < l; i++)
				Data[i] *= a;
		}

		#region Scaling by constant
		/// <summary>Scale the vector by value <paramref name="f">f</paramref>: multiply all vector components by <paramref name="f">f</paramref>.</summary>
		/// <param name="f">scale value</param>
		public void Scale(Complex f)
		{
			// In place, like Inverse and Conjugate. The operator * forms return a new vector
			// instead.
			int l = Length;
			for (int i = 0; i < l; i++)
				Data[i] = Data[i] * f;
		}

		/// <summary>Inverse the orientation of the vector - multiply the vector by (-1).</summary>
		public void Inverse()
		{
			int l = Length;
			for (int i = 0; i < l; i++)
				Data[i] = -Data[i];
		}

		/// <summary>Conjugates the vector: takes complex conjugates of all vector components.</summary>
		public void Conjugate()
		{
			// In place. If Data came from the Complex[] constructor, the caller's array is
			// conjugated too.
			int l = Length;
			for (int i = 0; i < l; i++)
				Data[i] = Complex.Conjugate(Data[i]);
		}
		#endregion

		/// <summary>Get a vector subsequence copy (range).</summary>
		/// <param name="i1">start index</param>
		/// <param name="i2">last index</param>
		/// <returns>sub-vector from <paramref name="i1" /> to <paramref name="i2" /> indices <c>(result.Length == i2 - i1 + 1)</c></returns>
		public CVector Range(int i1, int i2)
		{
			// i2 is inclusive: Range(2, 4) copies Data[2], Data[3] and Data[4] into a 3-component
			// vector. The bounds checked are i1 >= 0 and i2 < Length. i2 == i1 - 1 gives n = 0 and
			// an empty vector. The exception carries the two indices rather than two lengths.
			int l = Length;
			if (i1 < 0 || i2 >= l)
				throw new EVectorDimensions(i1, i2);
			int n = i2 - i1 + 1;
			Complex[] result = new Complex[n];
			Array.Copy(Data, i1, result, 0, n);
			// The constructor keeps this freshly copied array, so the result does not share
			// storage with this vector.
			return new CVector(result);
		}

		#region Summation of vectors
		/// <summary>Adds two vectors.</summary>
		/// <param name="v1">vector 1</param>
		/// <param name="v2">vector 2</param>
		/// <exception cref="T:Mathematics.LA.EVectorDimensions">
		/// {{L, v2.Length}} if the dimensions of <paramref name="v1" /> and <paramref name="v2" /> are not equal.
		/// </exception>
		public static CVector operator +(CVector v1, CVector v2)
		{
			// Two empty vectors, with null or zero-length Data, add to an empty vector with a
			// zero-length array. A length mismatch throws EVectorDimensions carrying both lengths.
			int l = v1.Length;
			if (l != v2.Length)
				throw new EVectorDimensions(l, v2.Length);
			CVector result;
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = v1.Data[i] + v2.Data[i];
			return result;
		}

		/// <summary>Adds two vectors or vector and row or vector and column matrix.</summary>
		/// <param name="v1">vector 1</param>
		/// <param name="v2">vector 2</param>
		/// <exception cref="T:Mathematics.LA.EVectorDimensions">
		/// {{L, v2.Length}} if the dimensions of <paramref name="v1" /> and <paramref name="v2" /> are not equal.
		/// </exception>
		public static CVector operator +(CVector v1, Vector v2)
		{
			int l = v1.Length;
			if (l != v2.Length)
				throw new EVectorDimensions(l, v2.Length);
			CVector result;
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = v1.Data[i] + v2.Data[i];
			return result;
		}

		/// <summary>Adds two vectors or vector and row or vector and column matrix or vector and value.</summary>
		/// <param name="v1">vector 1</param>
		/// <param name="v2">vector 2</param>
		/// <exception cref="T:Mathematics.LA.EVectorDimensions">
		/// {{L, v2.Length}} if the dimensions of <paramref name="v1" /> and <paramref name="v2" /> are not equal.
		/// </exception>
		public static CVector operator +(Vector v1, CVector v2)
		{
			int l = v1.Length;
			if (l != v2.Length)
				throw new EVectorDimensions(l, v2.Length);
			CVector result;
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = v1.Data[i] + v2.Data[i];
			return result;
		}

		public static CVector operator +(CVector v, Complex x)
		{
			CVector result;
			int l = v.Length;
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = v.Data[i] + x;
			return result;
		}

		/// <summary>
		/// Complex addition is commutative, so delegating to v + x gives the same result.
		/// </summary>
		public static CVector operator +(Complex x, CVector v)
		{
			return v + x;
		}

		/// <summary>
		/// A real x changes only the real part of each component.
		/// </summary>
		public static CVector operator +(CVector v, double x)
		{
			CVector result;
			int l = v.Length;
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = v.Data[i] + x;
			return result;
		}

		public static CVector operator +(double x, CVector v)
		{
			return v + x;
		}

		/// <summary>
		/// C# allows an operator here only if at least one operand is a CVector. The
		/// Vector-with-Complex combinations are therefore named static methods instead of
		/// operators.
		/// </summary>
		public static CVector Addition(Vector v, Complex x)
		{
			CVector result;
			int l = v.Length;
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = v.Data[i] + x;
			return result;
		}

		public static CVector Addition(Complex x, Vector v)
		{
			CVector result;
			int l = v.Length;
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = x + v.Data[i];
			return result;
		}
		#endregion

		#region Subtraction of vectors
		/// <summary>Subtracts one vector from another.</summary>
		/// <param name="v1">(minuend) vector 1</param>
		/// <param name="v2">(subtrahend) vector 2</param>
		/// <exception cref="T:Mathematics.LA.EVectorDimensions">
		/// {{L, v2.Length}} if the dimensions of <paramref name="v1" /> and <paramref name="v2" /> are not equal.
		/// </exception>
		public static CVector operator -(CVector v1, CVector v2)
		{
			CVector result;
			int l = v1.Length;
			if (l != v2.Length)
				throw new EVectorDimensions(l, v2.Length);
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = v1.Data[i] - v2.Data[i];
			return result;
		}

		/// <summary>Subtracts one vector from another.</summary>
		/// <param name="v1">(minuend) vector 1</param>
		/// <param name="v2">(subtrahend) row or column matrix 2</param>
		/// <exception cref="T:Mathematics.LA.EVectorDimensions">
		/// {{L, v2.Length}} if the dimensions of <paramref name="v1" /> and <paramref name="v2" /> are not equal.
		/// </exception>
		public static CVector operator -(CVector v1, Vector v2)
		{
			CVector result;
			int l = v1.Length;
			if (l != v2.Length)
				throw new EVectorDimensions(l, v2.Length);
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = v1.Data[i] - v2.Data[i];
			return result;
		}

		/// <summary>Subtracts one vector from another.</summary>
		/// <param name="v1">(minuend) vector 1</param>
		/// <param name="v2">(subtrahend) row or column matrix 2</param>
		/// <exception cref="T:Mathematics.LA.EVectorDimensions">
		/// {{L, v2.Length}} if the dimensions of <paramref name="v1" /> and <paramref name="v2" /> are not equal.
		/// </exception>
		public static CVector operator -(Vector v1, CVector v2)
		{
			CVector result;
			int l = v1.Length;
			if (l != v2.Length)
				throw new EVectorDimensions(l, v2.Length);
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = v1.Data[i] - v2.Data[i];
			return result;
		}

		public static CVector operator -(CVector v, Complex x)
		{
			CVector result;
			int l = v.Length;
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = v.Data[i] - x;
			return result;
		}

		/// <summary>
		/// Written out rather than delegated like addition, because x - v[i] is not v[i] - x.
		/// </summary>
		public static CVector operator -(Complex x, CVector v)
		{
			CVector result;
			int l = v.Length;
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = x - v.Data[i];
			return result;
		}

		public static CVector operator -(CVector v, double x)
		{
			CVector result;
			int l = v.Length;
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = v.Data[i] - x;
			return result;
		}

		public static CVector operator -(double x, CVector v)
		{
			CVector result;
			int l = v.Length;
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = x - v.Data[i];
			return result;
		}

		public static CVector Subtract(Vector v, Complex x)
		{
			CVector result;
			int l = v.Length;
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = v.Data[i] - x;
			return result;
		}

		public static CVector Subtract(Complex x, Vector v)
		{
			CVector result;
			int l = v.Length;
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = x - v.Data[i];
			return result;
		}
		#endregion

		#region Unary minus
		/// <summary>Unary minus - inverse the orientation o the vector</summary>
		/// <param name="v">vector</param>
		public static CVector operator -(CVector v)
		{
			// Returns a new vector, whereas Inverse negates in place.
			CVector result;
			int l = v.Length;
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = -v.Data[i];
			return result;
		}
		#endregion

		#region Comparison
		/// <summary>Check if two vectors are equal.</summary>
		/// <remarks>
		/// Vectors are equal if both vectors have the same lengths and if all pairs of corresponding vector components are equal within
		/// <see cref="F:Mathematics.LA.Vector.Precision">Precision</see> indented accuracy.
		/// </remarks>
		/// <param name="v1">vector 1</param>
		/// <param name="v2">vector 2</param>
		public static bool operator ==(CVector v1, CVector v2)
		{
			// Components count as equal when the modulus of their difference is at most
			// Vector.Precision, so a difference exactly equal to Precision still passes. Because
			// of the tolerance, equality is not transitive: a == b and b == c do not imply a == c.
			// Vectors of different lengths are never equal. Two empty vectors are always equal,
			// whether their Data is null or zero-length.
			int n = v1.Length;
			if (n != v2.Length)
				return false;
			for (int i = 0; i < n; i++)
				if (Complex.Abs(v1.Data[i] - v2.Data[i]) > Vector.Precision)
					return false;
			return true;
		}

		/// <summary>Check if two vectors are different.</summary>
		/// <param name="v1">vector 1</param>
		/// <param name="v2">vector 2</param>
		public static bool operator !=(CVector v1, CVector v2)
		{
			return !(v1 == v2);
		}

		/// <summary>Comparison method (used by the '==' operator)</summary>
		public override bool Equals(object obj)
		{
			// A boxed CVector is compared by the tolerant == above, so Equals shares its
			// tolerance.
			if (obj == null || !(obj is CVector))
				return false;
			CVector v = (CVector)obj;
			return this == v;
		}

		/// <summary>
		/// Get hash code.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Scale the vector.
		/// </summary>
		public void Scale(CVector v)
		{
			// Multiplies component by component in place, unlike Scale(Complex), which uses one
			// factor for all components. Lengths must match.
			int l = Length;
			if (l != v.Length)
				throw new EVectorDimensions(l, v.Length);
			for (int i = 0; i < l; i++)
				Data[i] *= v.Data[i];
		}

		/// <summary>
		/// Add another vector to 'this' vector.
		/// </summary>
		/// <param name="v">another vector</param>
		public void AddValue(CVector v)
		{
			// Each component is read before it is written, so adding this vector to itself doubles
			// every component.
			int l = Length;
			if (l != v.Length)
				throw new EVectorDimensions(l, v.Length);
			for (int i = 0; i < l; i++)
				Data[i] += v.Data[i];
		}

		/// <summary>
		/// Add another vector to 'this' vector.
		/// </summary>
		/// <param name="v">another vector</param>
		/// <param name="weight">(double) wight</param>
		public void AddValue(CVector v, Complex weight)
		{
			// Adds weight * v[i] to each component: with weight 2 and v = {i}, a component 1
			// becomes 1 + 2i. Each component is read before it is written. Passing this vector
			// itself, or one sharing its array, therefore multiplies every component by (1 +
			// weight).
			int l = Length;
			if (l != v.Length)
				throw new EVectorDimensions(l, v.Length);
			for (int i = 0; i < l; i++)
				Data[i] += weight * v.Data[i];
		}

		/// <summary>
		/// This is a named method because operator * between two CVectors is already the scalar
		/// product. This one multiplies component by component and returns a vector.
		/// </summary>
		public static CVector Multiplication(CVector v1, CVector v2)
		{
			CVector result;
			int l = v1.Length;
			if (l != v2.Length)
				throw new EVectorDimensions(l, v2.Length);
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = v1.Data[i] * v2.Data[i];
			return result;
		}

		#endregion

		#region Multiplication and division with value
		/// <summary>Multiplies the vector by the value <paramref name="x">x</paramref>.<br />
		/// <c>w = v * x  &lt;=&gt;  w[i] = v[i] * x</c></summary>
		/// <param name="v">vector</param>
		/// <param name="x">value</param>
		public static CVector operator *(CVector v, Complex x)
		{
			CVector result;
			int l = v.Length;
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = v.Data[i] * x;
			return result;
		}

		/// <summary>Multiplies the vector by the value <paramref name="x">x</paramref>.<br />
		/// <c>w = v * x  &lt;=&gt;  w[i] = v[i] * x</c></summary>
		/// <param name="v">vector</param>
		/// <param name="x">value</param>
		public static CVector operator *(Complex x, CVector v)
		{
			return v * x;
		}

		/// <summary>Multiplies the vector by the value <paramref name="x">x</paramref>.<br />
		/// <c>w = v * x  &lt;=&gt;  w[i] = v[i] * x</c></summary>
		/// <param name="v">vector</param>
		/// <param name="x">value</param>
		public static CVector operator *(CVector v, double x)
		{
			// A real x scales the real and imaginary parts of each component by the same factor.
			CVector result;
			int l = v.Length;
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = v.Data[i] * x;
			return result;
		}

		/// <summary>Multiplies the vector by the value <paramref name="x">x</paramref>.<br />
		/// <c>w = v * x  &lt;=&gt;  w[i] = v[i] * x</c></summary>
		/// <param name="v">vector</param>
		/// <param name="x">value</param>
		public static CVector operator *(double x, CVector v)
		{
			return v * x;
		}

		/// <summary>Multiplies the vector by the value <paramref name="x">x</paramref>.<br />
		/// <c>w = v * x  &lt;=&gt;  w[i] = v[i] * x</c></summary>
		/// <param name="v">vector</param>
		/// <param name="x">value</param>
		public static CVector Multiplication(Vector v, Complex x)
		{
			CVector result;
			int l = v.Length;
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = v.Data[i] * x;
			return result;
		}

		/// <summary>Multiplies the vector by the value <paramref name="x">x</paramref>.<br />
		/// <c>w = v * x  &lt;=&gt;  w[i] = v[i] * x</c></summary>
		/// <param name="v">vector</param>
		/// <param name="x">value</param>
		public static CVector Multiplication(Complex x, Vector v)
		{
			CVector result;
			int l = v.Length;
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = x * v.Data[i];
			return result;
		}

		/// <summary>Scalar product of two vectors (or a vector and a vertical matrix or a vertical matrix and a vector).</summary>
		/// <param name="v1">vector 1</param>
		/// <param name="v2">vector 2</param>
		/// <exception cref="T:Mathematics.LA.EVectorDimensions">
		/// {{L, v2.Length}} if the dimensions of <paramref name="v1" /> and <paramref name="v2" /> are not equal.
		/// </exception>
		public static Complex operator *(CVector v1, CVector v2)
		{
			// Conjugates the second operand: result = sum of v1[i] * conj(v2[i]). For v1 = v2 =
			// {i} this gives i * (-i) = 1, so v * v is the sum of squared moduli and its imaginary
			// part is zero up to rounding. Swapping the operands conjugates the result.
			int l = v1.Length;
			if (l != v2.Length)
				throw new EVectorDimensions(l, v2.Length);
			Complex result = Complex.Zero;
			for (int i = 0; i < l; i++)
				result += v1.Data[i] * Complex.Conjugate(v2.Data[i]);
			return result;
		}

		/// <summary>Scalar product of two vectors (or a vector and a vertical matrix or a vertical matrix and a vector).</summary>
		/// <param name="v1">vector 1</param>
		/// <param name="v2">vector 2</param>
		/// <exception cref="T:Mathematics.LA.EVectorDimensions">
		/// {{L, v2.Length}} if the dimensions of <paramref name="v1" /> and <paramref name="v2" /> are not equal.
		/// </exception>
		public static Complex operator *(Vector v1, CVector v2)
		{
			// As with CVector * CVector, the right operand is conjugated, so each real left
			// component is multiplied by conj(v2[i]).
			int l = v1.Length;
			if (l != v2.Length)
				throw new EVectorDimensions(l, v2.Length);
			Complex result = Complex.Zero;
			for (int i = 0; i < l; i++)
				result += v1.Data[i] * Complex.Conjugate(v2.Data[i]);
			return result;
		}

		/// <summary>Scalar product of two vectors (or a vector and a vertical matrix or a vertical matrix and a vector).</summary>
		/// <param name="v1">vector 1</param>
		/// <param name="v2">vector 2</param>
		/// <exception cref="T:Mathematics.LA.EVectorDimensions">
		/// {{L, v2.Length}} if the dimensions of <paramref name="v1" /> and <paramref name="v2" /> are not equal.
		/// </exception>
		public static Complex operator *(CVector v1, Vector v2)
		{
			// The right operand is real, so no conjugation is needed. This matches the CVector *
			// CVector form with a real right operand.
			int l = v1.Length;
			if (l != v2.Length)
				throw new EVectorDimensions(l, v2.Length);
			Complex result = Complex.Zero;
			for (int i = 0; i < l; i++)
				result += v1.Data[i] * v2.Data[i];
			return result;
		}

		/// <summary>Divides the vector by the value <paramref name="x">x</paramref>.<br />
		/// <c>w = v / x  &lt;=&gt;  w[i] = v[i] / x</c></summary>
		/// <param name="v">vector</param>
		/// <param name="x">value</param>
		public static CVector operator /(CVector v, Complex x)
		{
			// Divides once and multiplies each component by the reciprocal, so results can differ
			// in the last bits from dividing each component by x directly.
			return v * (Complex.One / x);
		}

		/// <summary>Divides the vector by the value <paramref name="x">x</paramref>.<br />
		/// <c>w = v / x  &lt;=&gt;  w[i] = x / v[i]</c></summary>
		/// <param name="v">vector</param>
		/// <param name="x">value</param>
		public static CVector operator /(Complex x, CVector v)
		{
			// Order matters here: each component becomes x / v[i], so this is not v / x.
			CVector result;
			int l = v.Length;
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = x / v.Data[i];
			return result;
		}

		/// <summary>Divides the vector by the value <paramref name="x">x</paramref>.<br />
		/// <c>w = v / x  &lt;=&gt;  w[i] = v[i] / x</c></summary>
		/// <param name="v">vector</param>
		/// <param name="x">value</param>
		public static CVector operator /(CVector v, double x)
		{
			// Same reciprocal form as the Complex divisor, with the same last-bit differences from
			// direct division.
			return v * (1.0 / x);
		}

		/// <summary>Divides the vector by the value <paramref name="x">x</paramref>.<br />
		/// <c>w = v / x  &lt;=&gt;  w[i] = v[i] / x</c></summary>
		/// <param name="v">vector</param>
		/// <param name="x">value</param>
		public static CVector operator /(double x, CVector v)
		{
			// Each component becomes x / v[i], the reverse of v / x.
			CVector result;
			int l = v.Length;
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = x / v.Data[i];
			return result;
		}

		/// <summary>Divides the vector by the value <paramref name="x">x</paramref>.<br />
		/// <c>w = v / x  &lt;=&gt;  w[i] = v[i] / x</c></summary>
		/// <param name="v">vector</param>
		/// <param name="x">value</param>
		public static CVector Division(Vector v, Complex x)
		{
			CVector result;
			int l = v.Length;
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = v.Data[i] / x;
			return result;
		}

		/// <summary>Divides the vector by the value <paramref name="x">x</paramref>.<br />
		/// <c>w = v / x  &lt;=&gt;  w[i] = x / v[i]</c></summary>
		/// <param name="v">vector</param>
		/// <param name="x">value</param>
		public static CVector Division(Complex x, Vector v)
		{
			CVector result;
			int l = v.Length;
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = x / v.Data[i];
			return result;
		}


		#region Multiplication and division with vector

		/// <summary>Multiply two CVector instances.</summary>
		/// <param name="v1">multiplier 1</param>
		/// <param name="v2">multiplier 2</param>
		/// <returns>v1.Data[i] * v2.Data[i]</returns>
		/// <exception cref="T:Mathematics.LA.EVectorDimensions">
		/// {{L, v2.Length}} if the dimensions of <paramref name="v1" /> and <paramref name="v2" /> are not equal.
		/// </exception>
		public static CVector Multiplication(Vector v1, CVector v2)
		{
			CVector result;
			int l = v1.Length;
			if (l != v2.Length)
				throw new EVectorDimensions(l, v2.Length);
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = v1.Data[i] * v2.Data[i];
			return result;
		}

		/// <summary>Multiply CVector by Vector instance.</summary>
		/// <param name="v1">multiplier 1</param>
		/// <param name="v2">multiplier 2</param>
		/// <returns>v1.Data[i] * v2.Data[i]</returns>
		/// <exception cref="T:Mathematics.LA.EVectorDimensions">
		/// {{L, v2.Length}} if the dimensions of <paramref name="v1" /> and <paramref name="v2" /> are not equal.
		/// </exception>
		public static CVector Multiplication(CVector v1, Vector v2)
		{
			CVector result;
			int l = v1.Length;
			if (l != v2.Length)
				throw new EVectorDimensions(l, v2.Length);
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = v1.Data[i] * v2.Data[i];
			return result;
		}

		/// <summary>Divide two CVector instances.</summary>
		/// <param name="v1">dividend</param>
		/// <param name="v2">divisor</param>
		/// <returns>v1.Data[i] / v2.Data[i]</returns>
		/// <exception cref="T:Mathematics.LA.EVectorDimensions">
		/// {{L, v2.Length}} if the dimensions of <paramref name="v1" /> and <paramref name="v2" /> are not equal.
		/// </exception>
		public static CVector Division(CVector v1, CVector v2)
		{
			CVector result;
			int l = v1.Length;
			if (l != v2.Length)
				throw new EVectorDimensions(l, v2.Length);
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = v1.Data[i] / v2.Data[i];
			return result;
		}

		/// <summary>CVector.Division(Vector v1, CVector v2)</summary>
		public static CVector Division(Vector v1, CVector v2)
		{
			CVector result;
			int l = v1.Length;
			if (l != v2.Length)
				throw new EVectorDimensions(l, v2.Length);
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = v1.Data[i] / v2.Data[i];
			return result;
		}

		/// <summary>CVector.Division(CVector v1, Vector v2)</summary>
		public static CVector Division(CVector v1, Vector v2)
		{
			CVector result;
			int l = v1.Length;
			if (l != v2.Length)
				throw new EVectorDimensions(l, v2.Length);
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = v1.Data[i] / v2.Data[i];
			return result;
		}

		/// <summary>
		/// Complex.Pow returns the principal value. For example, -1 to the power 0.5 gives i up to
		/// rounding, rather than -i.
		/// </summary>
		public static CVector Power(CVector v1, CVector v2)
		{
			CVector result;
			int l = v1.Length;
			if (l != v2.Length)
				throw new EVectorDimensions(l, v2.Length);
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = Complex.Pow(v1.Data[i], v2.Data[i]);
			return result;
		}

		public static CVector Power(CVector v1, Vector v2)
		{
			CVector result;
			int l = v1.Length;
			if (l != v2.Length)
				throw new EVectorDimensions(l, v2.Length);
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = Complex.Pow(v1.Data[i], v2.Data[i]);
			return result;
		}

		public static CVector Power(Vector v1, CVector v2)
		{
			CVector result;
			int l = v1.Length;
			if (l != v2.Length)
				throw new EVectorDimensions(l, v2.Length);
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = Complex.Pow(v1.Data[i], v2.Data[i]);
			return result;
		}

		/// <summary>Vector power <paramref name="x">x</paramref>.
		/// <c>w = v ^ x  &lt;=&gt;  w[i] = v[i] ^ x</c></summary>
		/// <param name="v">vector</param>
		/// <param name="x">value</param>
		public static CVector Power(CVector v, Complex x)
		{
			CVector result;
			int l = v.Length;
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = Complex.Pow(v.Data[i], x);
			return result;
		}

		/// <summary>Vector power <paramref name="x">x</paramref>.
		/// <c>w = v ^ x  &lt;=&gt;  w[i] = v[i] ^ x</c></summary>
		/// <param name="v">vector</param>
		/// <param name="x">value</param>
		public static CVector Power(Complex x, CVector v)
		{
			CVector result;
			int l = v.Length;
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = Complex.Pow(x, v.Data[i]);
			return result;
		}

		/// <summary>Vector power <paramref name="x">x</paramref>.
		/// <c>w = v ^ x  &lt;=&gt;  w[i] = v[i] ^ x</c></summary>
		/// <param name="v">vector</param>
		/// <param name="x">value</param>
		public static CVector Power(CVector v, double x)
		{
			CVector result;
			int l = v.Length;
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = Complex.Pow(v.Data[i], x);
			return result;
		}

		/// <summary>Vector power <paramref name="x">x</paramref>.
		/// <c>w = v ^ x  &lt;=&gt;  w[i] = v[i] ^ x</c></summary>
		/// <param name="v">vector</param>
		/// <param name="x">value</param>
		public static CVector Power(double x, CVector v)
		{
			CVector result;
			int l = v.Length;
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = Complex.Pow(x, v.Data[i]);
			return result;
		}

		/// <summary>Vector power <paramref name="x">x</paramref>.
		/// <c>w = v ^ x  &lt;=&gt;  w[i] = v[i] ^ x</c></summary>
		/// <param name="v">vector</param>
		/// <param name="x">value</param>
		public static CVector Power(Vector v, Complex x)
		{
			CVector result;
			int l = v.Length;
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = Complex.Pow(v.Data[i], x);
			return result;
		}

		/// <summary>Vector power <paramref name="x">x</paramref>.
		/// <c>w = v ^ x  &lt;=&gt;  w[i] = v[i] ^ x</c></summary>
		/// <param name="v">vector</param>
		/// <param name="x">value</param>
		public static CVector Power(Complex x, Vector v)
		{
			CVector result;
			int l = v.Length;
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = Complex.Pow(x, v.Data[i]);
			return result;
		}

		/// <summary>Vector square root.
		/// <c>w = sqrt(v)  &lt;=&gt;  w[i] = sqrt(v[i]</c></summary>
		/// <param name="v">vector</param>
		/// <returns>vector of square roots</returns>
		public static CVector SquareRoot(CVector v)
		{
			// Complex.Sqrt returns the principal root: -4 gives 2i.
			CVector result;
			int l = v.Length;
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = Complex.Sqrt(v.Data[i]);
			return result;
		}

		/// <summary>N base logarithm of vector <paramref name="v">v</paramref>.
		/// <c>w = LogN(v, Vector)  &lt;=&gt;  w[i] = LogN(v[i], Vector[i])</c></summary>
		/// <param name="N">vector of bases</param>
		/// <param name="v">vetor of arguments</param>
		public static CVector LogN(Vector N, CVector v)
		{
			// The length comes from v alone. N must have at least v.Length components, and any
			// extra ones are ignored.
			CVector result;
			int l = v.Length;
			result.Data = new Complex[l];
			for (int i = 0; i < l; i++)
				result.Data[i] = Functions.Log(N.Data[i], v.Data[i]);
			return result;
		}

		/// <summary>Apply complex function on each of complex vector components.<br />
		/// <i>For instance, <c>CVector.Func( a , Functions.Sin )</c> calculates the sine of each component of complex vector 'a'.</i></summary>
		/// <param name="v">vector - input</param>
		/// <param name="f">function to be applied on each of vector components</param>
		/// <returns>output vector</returns>
		public static CVector Func(CVector v, ComplexFunc1D f)
		{
			// f is called once per component in index order, and its results go into a new array.
			// An empty vector never calls f.
			int n = v.Length;
			Complex[] res = new Complex[n];
			Complex[] v0 = v.Data;
			for (int i = 0; i < n; i++)
				res[i] = f(v0[i]);
			return new CVector(res);
		}

		/// <summary>Apply complex function on each of corresponding components of two complex vectors.<br />
		/// <i>For instance, <c>CVector.Func( a , b , Functions.Z2 )</c> calculates little bit strange path to the calculation of square root of sum of squares of each ocmponent of two complex vectors 'a' and 'b'.</i></summary>
		/// <param name="v1">vector - first input</param>
		/// <param name="v2">vector - second input</param>
		/// <param name="f">function to be applied</param>
		/// <returns>output vector</returns>
		public static CVector Func(CVector v1, CVector v2, ComplexFunc2D f)
		{
			// Lengths must match, and f receives the two components at the same index.
			int n = v1.Length;
			if (n != v2.Length)
				throw new EVectorDimensions(n, v2.Length);
			Complex[] res = new Complex[n];
			Complex[] v1_0 = v1.Data;
			Complex[] v2_0 = v2.Data;
			for (int i = 0; i < n; i++)
				res[i] = f(v1_0[i], v2_0[i]);
			return new CVector(res);
		}
		#endregion

		#region Other operations
		/// <summary>
		/// Difference.
		/// </summary>
		public CVector Difference()
		{
			// Forward differences, result[i] = Data[i + 1] - Data[i], one component shorter than
			// the input: {1, 4, 9} gives {3, 5}. Applied to the CumSum of {a, b, c}, which is {a,
			// a + b, a + b + c}, it returns {b, c}, losing the first component. Fewer than two
			// components give an empty vector.
			int l = Length;
			if (l < 2)
				return new CVector(0);
			CVector result = new CVector(l - 1);
			for (int i = 0; i < l - 1; i++)
				result.Data[i] = Data[i + 1] - Data[i];
			return result;
		}


		#endregion
		#endregion
	}
}
