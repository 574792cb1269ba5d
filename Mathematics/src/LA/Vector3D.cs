using System;
using System.Globalization;

namespace Mathematics.LA
{
/// <summary>
/// Vector3D structure deal with 3D geometry.
/// </summary>
public struct Vector3D
{
    // Static member for common precision, changed via the VectorPrecision property.
    private static double FVectorPrecision = 0.000000000000001;

    /// <summary>
    /// Zero is accepted and makes the tolerance checks exact. Negative and NaN values fail the test
    /// and are ignored.
    /// </summary>
    private static void SetVectorPrecision(double Value)
        {
        if(Value >= 0)
            FVectorPrecision = Value;
    }

    /// <summary>
    /// Precision is equal value for test on Collinear, Ortogonal,  NaN and Equals methods determining.
    /// </summary>
    public static double VectorPrecision
    {
    get { return(FVectorPrecision); }
    set { SetVectorPrecision(value); }
    }




    /// <summary>
    /// 0 .. 0
    /// </summary>
    public static readonly Vector3D Zero = new Vector3D(0.0);
    
    /// <summary>
    /// 1 1 1
    /// </summary>
    public static readonly Vector3D Unit = new Vector3D(1.0);

    /// <summary>
    /// 1 0 0
    /// </summary>
    public static readonly Vector3D Ort1 = new Vector3D(1.0,0.0,0.0);

    /// <summary>
    /// 0 1 0
    /// </summary>
    public static readonly Vector3D Ort2 = new Vector3D(0.0,1.0,0.0);
    
    /// <summary>
    ///  0 0 1
    /// </summary>
    public static readonly Vector3D Ort3 = new Vector3D(0.0,0.0,1.0);

    /// <summary>
    /// NaN NAN NAN
    /// </summary>
    public static readonly Vector3D NaN = new Vector3D(double.NaN);


    /// <summary>
    /// Infinity Infinity Inf
    /// </summary>
    public static readonly Vector3D Infinity = new Vector3D(double.PositiveInfinity);

    /// <summary>
    /// NegInfinity NegInfinity NegInfinity
    /// </summary>
    public static readonly Vector3D NegInfinity = new Vector3D(double.NegativeInfinity);

    /// <summary>
    /// Coordinates
    /// </summary>
    public double X1,X2,X3;

    /// <summary>
    /// Method returns 1 indexed vector component
    /// </summary>
    public double this[int index]
    {
    get {
        // Indexes are 1-based and map to X1..X3. Index 0 or anything above 3 throws.
        if(index == 1)
            return X1;
        if(index == 2)
            return X2;
        if(index == 3)
            return X3;
        throw new IndexOutOfRangeException("Vector index "+index.ToString());
            }
    set {
        if(index == 1)
            {X1 = value;return;}
        if(index == 2)
            {X2 = value;return;}
        if(index == 3)
            {X3 = value;return;}
        throw new IndexOutOfRangeException("Vector index "+index.ToString());
        }
    }

    /// <summary>
    /// Length of vector
    /// </summary>
    public double Length()
    {
    return(Math.Sqrt(X1*X1+X2*X2+X3*X3));
    }

    /// <summary>
    /// Length 2D vector projection
    /// </summary>
    public double Length2D()
    {
    // X3 is ignored here: (3, 4, 12) gives 5.
    return(Math.Sqrt(X1*X1+X2*X2));
    }

    /// <summary>
    /// Is vector empty
    /// </summary>
    /// <returns>Is vector empty</returns>
    public bool IsZero()
    {
        // This is an exact comparison, so a very small nonzero component makes the vector nonzero.
        // A -0.0 component still counts as zero.
        return((X1 == 0.0 && X2 == 0.0) && X3 == 0.0);
    }

    /// <summary>
    /// IsNaN ckecks one component is NaN
    /// </summary>
    /// <returns></returns>
    public bool IsNaN()
    {
        return(double.IsNaN(X1) || double.IsNaN(X2) || double.IsNaN(X3));
    }

    /// <summary>
    /// Is one component infinite
    /// </summary>
    /// <returns></returns>
    public bool IsInfinite()
    {
        return(double.IsInfinity(X1) ||double.IsInfinity(X2) || double.IsInfinity(X3));
    }

    /// <summary>
    /// Vector normalization
    /// </summary>
    public void Normalize()
    {
        double l = Math.Sqrt(X1*X1+X2*X2+X3*X3);
        // A zero vector is left unchanged instead of being divided by zero.
        if(l == 0.0) return;
        l = 1.0 / l;
        X1 *= l;
        X2 *= l;
        X3 *= l;
    }

    /// <summary>
    /// Multiply current vector by -1
    /// </summary>
    public void Inverse()
    {
        X1 = -X1;
        X2 = -X2;
        X3 = -X3;
    }

    /// <summary>
    /// Constructors
    /// </summary>
    public Vector3D(double x1,double x2,double x3)
    {
    X1 = x1; X2 = x2; X3 = x3;
    }

    /// <summary>
    /// Construct from constant
    /// </summary>
    public Vector3D(double x)
    {
    X1 = x; X2 = x; X3 = x;
    }    

    /// <summary>
    /// Scale by constant
    /// </summary>
    public void Scale(double r)
    {
        X1 *= r;
        X2 *= r;
        X3 *= r;
    }

    /// <summary>
    /// Sins and Cosines calculation and set 2 vectors
    /// </summary>
    public void SinCos(ref Vector3D sines, ref Vector3D cosines)
    {
    // Each component is handled on its own and written into the matching component of sines and
    // cosines.
    Functions.SinCosTrigonometric(X1,out sines.X1,out cosines.X1);
    Functions.SinCosTrigonometric(X2,out sines.X2,out cosines.X2);
    Functions.SinCosTrigonometric(X3,out sines.X3,out cosines.X3);
    }

    /// <summary>
    /// 3D Dot product of two vectors
    /// </summary>
    public static double Dot(Vector3D v1,Vector3D v2)
    {
    return(v1.X1 * v2.X1 + v1.X2 * v2.X2 + v1.X3 * v2.X3);
    }

    /// <summary>
    /// 3D Cross product of two vectors
    /// </summary>
    public static Vector3D Cross(Vector3D v1,Vector3D v2)
    {
    // This is the right-handed cross product: Ort1 x Ort2 = Ort3. Swapping the arguments negates
    // the result. The * operator gives the same result.
    return(new Vector3D(
            v1.X2 * v2.X3 - v1.X3 * v2.X2,
            v1.X3 * v2.X1 - v1.X1 * v2.X3,
            v1.X1 * v2.X2 - v1.X2 * v2.X1
            ));
    }

    /// <summary>
    /// Component multiplication by two vectors
    /// </summary>
    public static Vector3D MultiplyComponents(Vector3D v1,Vector3D v2)
    {
    return(new Vector3D(
            v1.X1 * v2.X1,
            v1.X2 * v2.X2,
            v1.X3 * v2.X3
            ));
    }

    /// <summary>
    /// Component division by two vectors
    /// </summary>
    public static Vector3D DivideComponents(Vector3D v1,Vector3D v2)
    {
    return(new Vector3D(
            v1.X1 / v2.X1,
            v1.X2 / v2.X2,
            v1.X3 / v2.X3
            ));
    }

    /// <summary>
    /// Craetes new vector with powers of components 
    /// </summary>
    public static Vector3D PowerComponents(Vector3D v,double p)
    {
    return(new Vector3D(
        Math.Pow(v.X1,p),
        Math.Pow(v.X2,p),
        Math.Pow(v.X3,p)
        ));
    }

    /// <summary>
    /// Euclid distance between 2 3D points
    /// </summary>
    public static double Distance(Vector3D p1,Vector3D p2)
    {
    return((p2-p1).Length());
    }

    /// <summary>
    /// Normalized Cross product => normal vector by end points of v1 and v2 vectors.
    /// </summary>
    public static Vector3D Normal(Vector3D v1,Vector3D v2)
    {
    // Here * is the cross product. Collinear or zero inputs give a zero cross product, and
    // Normalize leaves that as zero.
    Vector3D n = v1*v2;
    n.Normalize();
    return(n);
    }

    /// <summary>
    /// Normalize direction between 2 points
    /// </summary>
    public static Vector3D Direction(Vector3D p1,Vector3D p2)
    {
    // Coincident points give a zero vector, not NaN.
    Vector3D n = p2-p1;
    n.Normalize();
    return(n);
    }

    /// <summary>
    /// Public function returns  v1 vector projection to direction vector
    /// </summary>
    /// <param name="v1">Projetced vector</param>
    /// <param name="direction">Direction to project on</param>
    /// <returns></returns>
    public static Vector3D Projection(Vector3D v1,Vector3D direction)
    {
    // This is the projection only when direction has unit length. Otherwise the result is scaled
    // by the squared length: v1 = (1, 0, 0) with direction (2, 0, 0) gives (4, 0, 0).
    return(direction*Vector3D.Dot(v1,direction));
    }

    /// <summary>
    /// Public function returns linear interpolation between two vectors v1 and v2.
    /// </summary>
    public static Vector3D Interpolate(Vector3D v1,Vector3D v2,double ratio)
    {
    // Ratio 0 gives v1, ratio 1 gives v2, and 0.5 gives the midpoint. Ratios outside [0, 1]
    // extrapolate along the line.
    return(v1*(1-ratio)+v2*ratio);
    }

    /// <summary>
    /// Vectors angle
    /// </summary>
    public static double Angle(Vector3D v1,Vector3D v2)
    {
    // The result is in radians. If either vector has zero length, the argument is 0/0 and the
    // result is NaN.
    return(Math.Acos(Vector3D.Dot(v1,v2)/(v1.Length()*v2.Length())));
    }

    /// <summary>
    /// Check collinear vectors with supplied precision
    /// </summary>
    public static bool Collinear(Vector3D v1,Vector3D v2,double precision)
    {
    // The cross length is |v1||v2|sin(angle), so the tolerance is absolute and grows with
    // magnitude. (2, 0, 0) and (0, 3, 0) give 6.
    return((v1*v2).Length() <= precision);
    }

    /// <summary>
    /// Check collinear vectors with default precision
    /// </summary>
    public static bool Collinear(Vector3D v1,Vector3D v2)
    {
    return((v1*v2).Length() <= Vector3D.FVectorPrecision);
    }

    /// <summary>
    /// Check Ortogonal vectors with supplied precision
    /// </summary>
    public static bool Ortogonal(Vector3D v1,Vector3D v2,double precision)
    {
    // The dot product also scales with both lengths, so precision is compared against
    // |v1||v2|cos(angle).
    return(Math.Abs(Vector3D.Dot(v1,v2)) <= precision);
    }

    /// <summary>
    /// Check Ortogonal vectors with default precision
    /// </summary>
    public static bool Ortogonal(Vector3D v1,Vector3D v2)
    {
    return(Math.Abs(Vector3D.Dot(v1,v2)) <= Vector3D.FVectorPrecision);
    }

    /// <summary>
    /// Equal vectors
    /// </summary>
    public static bool operator == (Vector3D v1,Vector3D v2)
    {
    // This is an exact comparison, unlike Equals, which uses VectorPrecision. A vector with a NaN
    // component is never equal to anything, including itself.
    return(v1.X1 == v2.X1 && v1.X2 == v2.X2 && v1.X3 == v2.X3);
    }

    /// <summary>
    /// Not Equal vectors - faster implementation
    /// </summary>
    public static bool operator != (Vector3D v1,Vector3D v2)
    {
    // This always returns the opposite of ==, including for NaN components, because NaN != NaN is
    // true.
    return(v1.X1 != v2.X1 || v1.X2 != v2.X2 || ! (v1.X3 == v2.X3));
    }

    /// <summary>
    /// Add 2 vectors
    /// </summary>
    public static Vector3D operator + (Vector3D v1,Vector3D v2)
    {
    return(new Vector3D(v1.X1 + v2.X1,v1.X2 + v2.X2,v1.X3 + v2.X3));
    }
    /// <summary>
    /// Substract 2 vectors
    /// </summary>
    public static Vector3D operator - (Vector3D v1,Vector3D v2)
    {
    return(new Vector3D(v1.X1 - v2.X1,v1.X2 - v2.X2,v1.X3 - v2.X3));
    }

    /// <summary>
    /// Unary - vector operator
    /// </summary>
    public static Vector3D operator - (Vector3D v)
    {
    return(new Vector3D(-v.X1,-v.X2,-v.X3));
    }

    /// <summary>
    /// * scalar vector
    /// </summary>
    public static Vector3D operator * (double v1,Vector3D v2)
    {
    return(new Vector3D(v1*v2.X1,v1*v2.X2,v1*v2.X3));
    }

    /// <summary>
    /// Vector righttern product
    /// </summary>
    public static Vector3D operator * (Vector3D v1,double v2)
    {
    return(new Vector3D(v1.X1*v2,v1.X2*v2,v1.X3*v2));
    }

    /// <summary>
    /// Vector cross product
    /// </summary>
    public static Vector3D operator * (Vector3D v1,Vector3D v2)
    {
    return(new Vector3D(
            v1.X2 * v2.X3 - v1.X3 * v2.X2,
            v1.X3 * v2.X1 - v1.X1 * v2.X3,
            v1.X1 * v2.X2 - v1.X2 * v2.X1
            ));
    }

    /// <summary>
    /// Vecor division by constat
    /// </summary>
    public static Vector3D operator / (Vector3D v1,double v2)
    {
    // This multiplies by the reciprocal. Dividing by 0 makes nonzero components infinite and zero
    // components NaN.
    return(v1 * (1.0/v2));
    }

    /// <summary>
    /// Collinearity by Cross with precision
    /// </summary>
    public static bool operator | (Vector3D v1,Vector3D v2)
    {
    // Same test as Collinear with the default VectorPrecision.
    return((v1 * v2).Length() <= Vector3D.FVectorPrecision);
    }

    /// <summary>
    /// Ortogonality by Dot with precision
    /// </summary>
    public static bool operator & (Vector3D v1,Vector3D v2)
    {
    // Same test as Ortogonal with the default VectorPrecision.
    return(Math.Abs(Vector3D.Dot(v1,v2)) <= Vector3D.FVectorPrecision);
    }

    /// <summary>
    /// Culture specific representation of vecotor.
    /// </summary>
    public string ToString ( CultureInfo culture )
    {
        // A space separates the components, so a culture that uses a decimal comma still gives
        // readable output, for example "(1,5 2 3)".
        return "("+X1.ToString(culture) + " " + X2.ToString(culture)+ " " + X3.ToString(culture) + ")";
    }

    /// <summary>
    /// Culture specific representation of vecotor.
    /// </summary>
    public override string ToString()
    {
        return ToString(CultureInfo.CurrentCulture);
    }

    /// <summary>
    /// Uses FVectorPrecision to compare vectors
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
        public override bool Equals(object obj)
    {
    if( obj == null || ! (obj is Vector3D))
        return(false);
    Vector3D v = (Vector3D)obj;
    // Each component is compared on its own against the absolute VectorPrecision.
    return(Math.Abs(this.X1-v.X1) <= Vector3D.FVectorPrecision && Math.Abs(this.X2-v.X2) <= Vector3D.FVectorPrecision && Math.Abs(this.X3-v.X3) <= Vector3D.FVectorPrecision);
    }

    /// <summary>
    /// Override standart implementation
    /// </summary>
    /// <returns></returns>
        public override int GetHashCode()
        {
        // Equals uses a tolerance, so vectors that are equal may have different components.
        // A constant keeps the hash code consistent with Equals.
        return(0);
    }

    /// <summary>
    /// Returns planar triangle area
    /// </summary>
    /// <returns></returns>
    public static double TriangleArea(Vector3D p1,Vector3D p2,Vector3D p3)
    {
        // Half the cross product length of two edges from p1. (0,0,0), (1,0,0) and (0,1,0) give
        // 0.5.
        return(0.5*((p2-p1)*(p3-p1)).Length());
    }

    /// <summary>
    /// Returns quad area
    /// </summary>
    /// <returns></returns>
    public static double QuadArea(Vector3D p1,Vector3D p2,Vector3D p3,Vector3D p4)
        {
        // The quad is split along the p1–p3 diagonal into triangles p1 p2 p3 and p3 p4 p1. The
        // unit square gives 0.5 + 0.5 = 1. The sum is the quad's area when that diagonal lies
        // inside the quad.
        return(0.5*(((p2-p1)*(p3-p1)).Length()+((p4-p3)*(p1-p3)).Length()));
    }
} // Vector3D
} // namespace Mathematics.LA
