using System;

namespace Mathematics.LA
{
/// <summary>
/// Generalized vector of doubles
/// </summary>
public struct Vector
{
        /// <summary>
        /// Absolute tolerance that == and != use to compare items one by one. Equals goes through
        /// == and so uses it too.
        /// </summary>
        private static double FPrecision;
        public static double Precision {
                get {return(FPrecision);}
                set
                {
                // Zero, negative and NaN values all fail this test and are ignored, so the
                // tolerance always stays positive.
                if(value > 0.0)
                        FPrecision = value;
               }
        }
        private static readonly Random FRandom = new Random();
        static Vector()
        {
        Vector.FPrecision = 1e-14;
        }
        /// <summary>
        /// Vector items
        /// </summary>
        public double[]  Data;

        /// <summary>
        /// Initializes an instance of the Vector class of length l.
        /// </summary>
        /// <param name="l">Length of vector</param>
        public Vector(int l)
        {
        // Items start at 0.0. A default Vector has a null Data, but Length reports 0 for it, so
        // loops bounded by Length do nothing.
        Data = new double[l];
        }

        /// <summary>
        /// Initializes an instance of the Vector class of length l
        /// filling d value.
        /// </summary>
        /// <param name="l">Length of vector</param>
        /// <param name="value">Filled value</param>
        public Vector(int l, double value)
        {
        Data = new double[l];
        for(int i = 0; i < l; i++)
                Data[i] = value;
        }

        /// <summary>
        /// Wrap a alrealy prepared vector
        /// </summary>
        /// <param name="a"></param>
        public Vector(double[] a)
        {
        // The caller's array becomes the storage, so a write through either the array or the
        // vector shows up in both.
        Data = a; // no array copy
        }

        /// <summary>
        /// New vector from source vector
        /// </summary>
        /// <param name="Source"></param>
        public Vector(Vector Source)
        {
        // This constructor allocates a separate array, so the new vector shares no storage with
        // the source.
        Data = new double[Source.Length];
        System.Array.Copy(Source.Data,Data,Source.Length);
        }

    /// <summary>
    /// Random vector of unit square [0,1]^l
    /// </summary>
    /// <param name="random"></param>
    /// <param name="l"></param>
        public Vector(bool random, int l)
        {
        Data = new double[l];
        lock(FRandom)
                for(int i=0;i<l;i++)
                        Data[i] = FRandom.NextDouble();
        }

        /// <summary>
        /// Length of vector
        /// </summary>
        public int  Length
        {
        get 
		{
		// A null Data counts as an empty vector, which lets the loops below run on a default
		// struct.
		return(Data == null ? 0 : Data.Length);
		}
        }

        /// <summary>
        /// Vector norm
        /// </summary>
        /// <returns>double</returns>
        public double Norm()
        {
        double norm = 0.0;
        double v;
        int L = Length;
        for(int i=0;i<L;i++)
                {
                v = Data[i];
                norm += v * v;
                }
        return(Math.Sqrt(norm));
        }

        /// <summary>
        /// Normalize vector
        /// </summary>
        public void Normalize()
        {
        // Normalize, Scale, Inverse and AddValue write into Data in place. Copying a Vector struct
        // copies only the array reference, so every copy that shares the array sees the change.
        double norm=Norm();
        // A zero vector is left as it is rather than divided by zero.
        if(norm == 0)
                return;
        // The loop multiplies by one reciprocal instead of dividing each item.
        norm = 1 / norm;
        for(int L = Length,i=0;i<L;i++)
                Data[i] *= norm;
        }

        /// <summary>
        /// Scale vector with f multiplier
        /// </summary>
        /// <param name="f"></param>
        public void Scale(double f)
        {
        for(int L = Length,i=0;i<L;i++)
                Data[i] *= f;
        }

        /// <summary>
        /// Multiply all vector items -1
        /// </summary>
        public void Inverse()
        {
        for(int L = Length,i=0;i<L;i++)
                Data[i] = -Data[i];
        }

        /// <summary>
        /// Min function
        /// </summary>
        /// <returns></returns>
        public double Min()
        {
        int L = Length;
        // An empty vector has no minimum, so the result is NaN.
        if(L == 0)
                return(double.NaN);
        double Out = double.NaN;
        double V;
        int i = 0;
        // This finds the first item that is not NaN and uses it as the starting minimum. NaN items
        // are skipped throughout.
        for(;i<L;i++)
                {
                V = Data[i];
                if(!double.IsNaN(V))
                        {
                        Out = V;
                        break;
                        }
                }
        // If every item is NaN, the result stays NaN. For example, [NaN, 3, 1] gives 1, and [NaN,
        // NaN] gives NaN.
        if(!double.IsNaN(Out))
                for(i++;i<L;i++)
                        {
                        V = Data[i];
                        if(!double.IsNaN(V) && V<Out)
                                Out = V;
                        }
        return Out;
        }

        /// <summary>
        /// Max function
        /// </summary>
        /// <returns>double</returns>
        public double Max()
        {
        int L = Length;
        // Same rules as Min: an empty or all-NaN vector gives NaN, and NaN items are skipped.
        if(L == 0)
                return(double.NaN);
        double Out = double.NaN;
        double V;
        int i = 0;
        for(;i<L;i++)
                {
                V = Data[i];
                if(!double.IsNaN(V))
                        {
                        Out = V;
                        break;
                        }
                }
        if(!double.IsNaN(Out))
                for(i++;i<L;i++)
                        {
                        V = Data[i];
                        if(!double.IsNaN(V) && V>Out)
                                Out = V;
                        }
        return Out;
        }

        /// <summary>
        /// Sum
        /// </summary>
        /// <returns>double</returns>
        public double Sum()
        {
        int L = Length;
        // An empty vector sums to 0.
        double Out = 0;
        for(int i=0;i<L;i++)
                Out += Data[i];
        return Out;
        }

        /// <summary>
        /// Product
        /// </summary>
        /// <returns>double</returns>
        public double Product()
        {
        int L = Length;
        // An empty vector's product is 1, the multiplicative identity.
        double Out = 1;
        for(int i=0;i<L;i++)
                Out *= Data[i];
        return Out;
        }

        /// <summary>
        /// Cumulative sum
        /// </summary>
        /// <returns>Vector</returns>
        public Vector CumSum()
        {
        int L = Length;
        Vector Out = new Vector(L);
        if(L > 0)
                {
                // The first item seeds the running total. For example, [1, 2, 3] gives [1, 3, 6].
                // An empty input gives an empty result.
                Out.Data[0] = Data[0];
                for(int i = 1;i<L;i++)
                        Out.Data[i] = Out.Data[i-1] + Data[i];
                }
        return Out;
        }

        /// <summary>
        /// Cumulative product
        /// </summary>
        /// <returns>Vector</returns>
        public Vector CumProduct()
        {
        int L = Length;
        Vector Out = new Vector(L);
        if(L > 0)
                {
                // The first item seeds the running product. Once an item is zero, every later
                // entry is zero: [2, 0, 5] gives [2, 0, 0].
                Out.Data[0] = Data[0];
                for(int i = 1;i<L;i++)
                        Out.Data[i] = Out.Data[i-1] * Data[i];
                }
        return Out;
        }

        /// <summary>
        /// Get vector of element
        /// </summary>
        /// <param name="i1"></param>
        /// <param name="i2"></param>
        /// <returns>Vector</returns>
        public Vector Range(int i1,int i2)
        {
        int L = Length;
        // Both bounds are inclusive. Range(1, 3) on a vector of length 5 returns items 1, 2 and 3.
        if( i1 < 0 || i2 >= L)
                throw new EVectorDimensions(i1,i2);
        L = i2-i1+1;
        double [] A = new double[L];
        // The items are copied, so the result does not share storage with this vector.
        Array.Copy(this.Data,i1,A,0,L);
        return new Vector(A);
        }

    /// <summary>
    /// Map vector via function
    /// </summary>
    /// <param name="v"></param>
    /// <param name="f"></param>
    /// <returns></returns>
        public static Vector Func(Vector v,RealFunc1D f)
    {
        // The results go into a new array, and the input vector is not changed.
        int L = v.Length;
        double[] A = new double[L];
        for(int i = 0;i<L;i++)
                A[i] = f(v.Data[i]);
    return(new Vector(A));
    }

    /// <summary>
    /// Map multytiple vectors via function
    /// </summary>
    /// <param name="v1"></param>
    /// <param name="v2"></param>
    /// <param name="f"></param>
    /// <returns></returns>
        public static Vector Func(Vector v1,Vector v2,RealFunc2D f)
    {
        int L = v1.Length;
        // Both inputs must have the same length. Otherwise EVectorDimensions is thrown with both
        // lengths.
        if(L != v2.Length)
                throw new EVectorDimensions(L,v2.Length);
        double[] A = new double[L];
        for(int i = 0;i<L;i++)
                A[i] = f(v1.Data[i],v2.Data[i]);
    return(new Vector(A));
    }

    /// <summary>
    /// Addition vectors
    /// </summary>
    /// <param name="v1">First Addition</param>
    /// <param name="v2">Second Addition</param>
    /// <returns>Vector</returns>
        public static Vector operator + (Vector v1,Vector v2)
        {
        int L = v1.Length;
        if(L != v2.Length)
                throw new EVectorDimensions(L,v2.Length);
        // Data is the only instance field, so assigning it fully initializes R without a
        // constructor call.
        Vector R;
        R.Data = new double[L];
        for(int i=0;i<L;i++)
                R.Data[i] = v1.Data[i] + v2.Data[i];
        return R;
        }

    /// <summary>
    /// Addition vector and constant (vector's item adds value)
    /// </summary>
    /// <param name="v"></param>
    /// <param name="x"></param>
    /// <returns></returns>
        public static Vector operator + (Vector v,double x)
        {
        int L = v.Length;
        Vector R;
        R.Data = new double[L];
        for(int i=0;i<L;i++)
                R.Data[i] = v.Data[i] + x;
        return R;
        }

    /// <summary>
    /// Addition constant and vector(vector's item adds value)
    /// </summary>
    /// <param name="x"></param>
    /// <param name="v"></param>
    /// <returns></returns>
        public static Vector operator + (double x,Vector v)
        {
        // Addition is commutative, so this reuses the vector + constant overload.
        return v+x;
        }

    /// <summary>
    /// Substraction vectors
    /// </summary>
    /// <param name="v1"></param>
    /// <param name="v2"></param>
    /// <returns></returns>
        public static Vector operator - (Vector v1,Vector v2)
        {
        int L = v1.Length;
        if(L != v2.Length)
                throw new EVectorDimensions(L,v2.Length);
        Vector R;
        R.Data = new double[L];
        for(int i=0;i<L;i++)
                R.Data[i] = v1.Data[i] - v2.Data[i];
        return R;
        }

    /// <summary>
    /// Substraction vector and constant
    /// </summary>
    /// <param name="v"></param>
    /// <param name="x"></param>
    /// <returns></returns>
        public static Vector operator - (Vector v,double x)
        {
        int L = v.Length;
        Vector R;
        R.Data = new double[L];
        for(int i=0;i<L;i++)
                R.Data[i] = v.Data[i] - x;
        return R;
        }

    /// <summary>
    /// Substraction constant and vector
    /// </summary>
    /// <param name="x"></param>
    /// <param name="v"></param>
    /// <returns></returns>
        public static Vector operator - (double x,Vector v)
        {
        // The constant is the minuend: 10 - [1, 2] gives [9, 8].
        int L = v.Length;
        Vector R;
        R.Data = new double[L];
        for(int i=0;i<L;i++)
                R.Data[i] = x - v.Data[i];
        return R;
        }

    /// <summary>
    /// Vector negative operator
    /// </summary>
    /// <param name="v"></param>
    /// <returns></returns>
        public static Vector operator - (Vector v)
        {
        int L = v.Length;
        Vector R;
        R.Data = new double[L];
        for(int i=0;i<L;i++)
                R.Data[i] = -v.Data[i];
        return R;
        }

    /// <summary>
    /// Vector and constant multiplication
    /// </summary>
    /// <param name="v"></param>
    /// <param name="x"></param>
    /// <returns></returns>
        public static Vector operator * (Vector v,double x)
        {
        int L = v.Length;
        Vector R;
        R.Data = new double[L];
        for(int i=0;i<L;i++)
                R.Data[i] = v.Data[i] * x;
        return R;
        }

    /// <summary>
    /// Constant and vector multiplication
    /// </summary>
    /// <param name="x"></param>
    /// <param name="v"></param>
    /// <returns></returns>
        public static Vector operator * (double x,Vector v)
        {
        int L = v.Length;
        Vector R;
        R.Data = new double[L];
        for(int i=0;i<L;i++)
                R.Data[i] = v.Data[i] * x;
        return R;
        }

    /// <summary>
    /// Scalar multiplication
    /// </summary>
    /// <param name="v1"></param>
    /// <param name="v2"></param>
    /// <returns></returns>
        public static double operator * (Vector v1,Vector v2)
        {
        int L = v1.Length;
        if(L != v2.Length)
                throw new EVectorDimensions(L,v2.Length);
        double R=0;
        for(int i=0;i<L;i++)
                R += v1.Data[i] * v2.Data[i];
        return R;
        }

    /// <summary>
    /// Division vector and constant on constant
    /// </summary>
    /// <param name="v"></param>
    /// <param name="x"></param>
    /// <returns></returns>
        public static Vector operator / (Vector v,double x)
        {
        // This multiplies by the reciprocal. With x = 0 that reciprocal is +Infinity, so nonzero
        // items become infinite and zero items become NaN (0 * Infinity).
        return v * (1 / x);
        }

    /// <summary>
    /// Division constant and vector on vector
    /// </summary>
    /// <param name="x"></param>
    /// <param name="v"></param>
    /// <returns></returns>
        public static Vector operator / (double x,Vector v)
        {
        // The constant is the numerator for each item. Zero items give ±Infinity or NaN, and no
        // exception is thrown.
        int L = v.Length;
        Vector R;
        R.Data = new double[L];
        for(int i=0;i<L;i++)
                R.Data[i] = x / v.Data[i];
        return R;
        }

    /// <summary>
    /// Power vector item to constant
    /// </summary>
    /// <param name="v"></param>
    /// <param name="x"></param>
    /// <returns></returns>
        public static Vector Power(Vector v,double x)
        {
        int L = v.Length;
        Vector R;
        R.Data = new double[L];
        for(int i=0;i<L;i++)
                R.Data[i] = Math.Pow(v.Data[i],x);
        return R;
        }

    /// <summary>
    /// Power constant to vector
    /// </summary>
    /// <param name="x"></param>
    /// <param name="v"></param>
    /// <returns></returns>
        public static Vector Power(double x,Vector v)
        {
        int L = v.Length;
        Vector R;
        R.Data = new double[L];
        for(int i=0;i<L;i++)
                R.Data[i] = Math.Pow(x,v.Data[i]);
        return R;
        }

    /// <summary>
    /// Public function applies power item of vector to item of vector. Vectors must have same length.
    /// </summary>
    /// <param name="v1">Power of</param>
    /// <param name="v2">Power on</param>
    /// <returns></returns>
        public static Vector Power(Vector v1,Vector v2)
        {
        int L = v1.Length;
        if(L != v2.Length)
                throw new EVectorDimensions(L,v2.Length);
        Vector R;
        R.Data = new double[L];
        // v1 supplies the bases and v2 the exponents: [2, 3] and [3, 2] give [8, 9].
        for(int i=0;i<L;i++)
                R.Data[i] = Math.Pow(v1.Data[i],v2.Data[i]);
        return R;
        }

    /// <summary>
    /// Sqrt of items
    /// </summary>
    /// <param name="v"></param>
    /// <returns></returns>
        public static Vector Sqrt(Vector v)
        {
        int L = v.Length;
        Vector R;
        R.Data = new double[L];
        for(int i=0;i<L;i++)
                R.Data[i] = Math.Sqrt(v.Data[i]);
        return R;
        }

    /// <summary>
    /// Method returns difference between neighbor items.
    /// </summary>
    /// <returns></returns>
        public Vector Difference()
        {
        int L = Length;
        // With fewer than two items there are no neighbors, so the result is empty. [1, 4, 9]
        // gives [3, 5].
        if(L < 2)
                return(new Vector(0));
        Vector R = new Vector(L-1);
        for(int i=0;i<L-1;i++)
                R.Data[i] = Data[i+1]-Data[i];
        return(R);
        }

    /// <summary>
    /// Equal vectors operators with precession
    /// </summary>
    /// <param name="v1"></param>
    /// <param name="v2"></param>
    /// <returns></returns>
        public static bool operator == (Vector v1,Vector v2)
        {
        int L = v1.Length;
        // Vectors of different lengths are never equal. Matching lengths are compared item by item
        // against the absolute Precision, which does not scale with the size of the items.
        if( L != v2.Length)
                return false;
        for(int i=0;i<L;i++)
                if(Math.Abs(v1.Data[i]-v2.Data[i])>FPrecision)
                        return false;
        return true;
        }

    /// <summary>
    /// Not equal vectors operator with precession
    /// </summary>
    /// <param name="v1"></param>
    /// <param name="v2"></param>
    /// <returns></returns>
        public static bool operator != (Vector v1,Vector v2)
        {
        return !(v1==v2);
        }

    /// <summary>
    /// Equals implementation
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
        public override bool Equals(object obj)
    {
    if( obj == null || ! (obj is Vector))
        return(false);
    Vector v = (Vector)obj;
    // Equals uses the tolerant == rather than comparing exactly.
    return(this==v);
    }

    /// <summary>
    /// Get hash code function
    /// </summary>
    /// <returns></returns>
        public override int GetHashCode()
        {
    return base.GetHashCode ();
    }

    /// <summary>
    /// AddValue to vector
    /// </summary>
    /// <param name="v"></param>
        public void AddValue(Vector v)
    {
        int L = Length; 
        // The lengths must match. This vector is changed in place, and v is not.
        if (L != v.Length )
                throw new EVectorDimensions(L,v.Length);
        for(int i=0;i<L;i++)
                Data[i] += v.Data[i];
        }

    /// <summary>
    /// AddValue with weight
    /// </summary>
    /// <param name="v"></param>
    /// <param name="weight"></param>
        public void AddValue(Vector v, double weight)
    {
        int L = Length; 
        if (L != v.Length )
                throw new EVectorDimensions(L,v.Length);
        // Each item gains weight times the matching item of v. [1, 1] with v = [2, 4] and weight
        // 0.5 becomes [2, 3].
        for(int i=0;i<L;i++)
                Data[i] += weight * v.Data[i];
        }

    /// <summary>
    /// Component multiplication by two vectors
    /// </summary>
    /// <param name="v1"></param>
    /// <param name="v2"></param>
    /// <returns></returns>
        public static Vector Multiplication(Vector v1, Vector v2)
    {
        int L = v1.Length;
        if(L != v2.Length)
                throw new EVectorDimensions(L,v2.Length);
        
        Vector R;
        R.Data = new double[L];
        for(int i=0;i<L;i++)
                R.Data[i] = v1.Data[i] * v2.Data[i];

    return R;
    }

    /// <summary>
    /// Component division by two vectors
    /// </summary>
    /// <param name="v1"></param>
    /// <param name="v2"></param>
    /// <returns></returns>
        public static Vector Division(Vector v1, Vector v2)
    {
        int L = v1.Length;
        if(L != v2.Length)
                throw new EVectorDimensions(L,v2.Length);
        
        Vector R;
        R.Data = new double[L];
        for(int i=0;i<L;i++)
                R.Data[i] = v1.Data[i] / v2.Data[i];

    return R;
    }
} // Vector
} // Mathematics.LA
