using System;
using System.Numerics;

namespace Mathematics.LA
{	/// <summary>	/// A vector of boolean elements.
	/// </summary>
	public struct BVector
	{
		public Boolean[] Data;
		public BVector(Int32 l)
		{
			Data=new Boolean[l];
			for(Int32 i=0;i<l;i++) Data[i]=false;
		}
		public BVector(Int32 l, Boolean value)
		{
			Data=new Boolean[l];
			for(Int32 i=0;i<l;i++) Data[i]=value;
		}
		/// <summary>
		/// The array is stored as given, not copied. Inverse and writes through Data on either side
		/// are therefore visible to both.
		/// </summary>
		public BVector(Boolean[] a)
		{	Data=a;
		}
		/// <summary>
		/// This makes an independent copy of the elements. When the source is empty, Data stays
		/// null rather than becoming a zero-length array. Length reports 0 either way.
		/// </summary>
		public BVector(BVector Source)
		{
			Data=null; Int32 l=Source.Length;
			if(l>0){
				Data=new Boolean[l];
				Source.Data.CopyTo(Data,0);
			}
		}
		/// <summary>
		/// A default-constructed struct has Data set to null. Reporting 0 for that case lets Count,
		/// Inverse, the logic operators and the scalar overloads treat it as an empty vector.
		/// </summary>
		public Int32 Length
		{	get
			{	if(Data==null) return 0; return Data.Length;
			}
		}
		/// <summary>
		/// An empty vector gives false. The loop stops at the first true element, because no later
		/// element can change the result.
		/// </summary>
		public Boolean OrOp()
		{
			if(Length==0) return false;
			Boolean r=Data[0];
			for(Int32 i=1;i<Length;i++) {r|=Data[i]; if(r) return r;}
			return r;
		}
		/// <summary>
		/// An empty vector gives false here as well, even though an "and" over no elements is often
		/// taken as true. The loop stops at the first false element.
		/// </summary>
		public Boolean AndOp()
		{
			if(Length==0) return false;
			Boolean r=Data[0];
			for(Int32 i=1;i<Length;i++) {r&=Data[i]; if(!r) return r;}
			return r;
		}
		/// <summary>
		/// Elements are counted by exact match with b. Count(true)+Count(false) always equals
		/// Length.
		/// </summary>
		public Int32 Count(Boolean b)
		{
			Int32 r=0;
			for(Int32 i=0;i<Length;i++) if(Data[i]==b) r++;
			return r;
		}
		/// <summary>
		/// The array is changed in place. Any other BVector that shares this array through the
		/// Boolean[] constructor also sees the change. Operator ! returns a new vector instead.
		/// </summary>
		public void Inverse()
		{
			for(Int32 i=0;i<Length;i++) Data[i]=!Data[i];
		}
		/// <summary>		/// Returns a sub-vector denoted by two indices [i1, i2].
		/// </summary>
		public BVector Range(Int32 i1, Int32 i2)
		{
			// Only the outer bounds are checked here, so i1 must be at least 0 and i2 must be at
			// most Length-1.
			if(i1<0 || i2>=Length) throw new EVectorDimensions(i1,i2);
			Int32 l=i2-i1+1; Boolean[] a=new Boolean[l];
			// Array.Copy copies l elements starting at i1. For example, i1=2 and i2=4 give l=3,
			// holding elements 2, 3 and 4, both ends included.
			Array.Copy(Data,i1,a,0,l);
			return new BVector(a);
		}
		/// <summary>		/// Logical negation of all components of the vector.
		/// </summary>
		public static BVector operator !(BVector v)
		{	BVector r;
			Int32 l=v.Length; r.Data=new Boolean[l];
			for(Int32 i=0;i<l;i++) r.Data[i]=!(v.Data[i]);
			return r;
		}
		/// <summary>		/// Element-wise "or" of two vectors.
		/// </summary>
		public static BVector operator |(BVector v1, BVector v2)
		{	BVector r;
			Int32 l=v1.Length;
			if(l!=v2.Length) throw new EVectorDimensions(l,v2.Length);
			r.Data=new Boolean[l];
			for(Int32 i=0;i<l;i++) r.Data[i]=(v1.Data[i] || v2.Data[i]);
			return r;
		}
		/// <summary>		/// Element-wise "or" of a vector and a scalar.
		/// </summary>
		public static BVector operator |(BVector v, Boolean x)
		{	BVector r;
			Int32 l=v.Length; r.Data=new Boolean[l];
			for(Int32 i=0;i<l;i++) r.Data[i]=(v.Data[i] | x);
			return r;
		}
		/// <summary>		/// Element-wise "or" of a vector and a scalar.
		/// </summary>
		public static BVector operator |(Boolean x, BVector v)
		{	BVector r;
			Int32 l=v.Length; r.Data=new Boolean[l];
			for(Int32 i=0;i<l;i++) r.Data[i]=(x || v.Data[i]);
			return r;
		}
		/// <summary>		/// Element-wise "and" of two vectors.
		/// </summary>
		public static BVector operator &(BVector v1, BVector v2)
		{	BVector r;
			Int32 l=v1.Length;
			if(l!=v2.Length) throw new EVectorDimensions(l,v2.Length);
			r.Data=new Boolean[l];
			for(Int32 i=0;i<l;i++) r.Data[i]=(v1.Data[i] && v2.Data[i]);
			return r;
		}
		/// <summary>		/// Element-wise "and" of a vector and a scalar.
		/// </summary>
		public static BVector operator &(BVector v, Boolean x)
		{	BVector r;
			Int32 l=v.Length; r.Data=new Boolean[l];
			for(Int32 i=0;i<l;i++) r.Data[i]=(v.Data[i] & x);
			return r;
		}
		/// <summary>		/// Element-wise "and" of a vector and a scalar.
		/// </summary>
		public static BVector operator &(Boolean x, BVector v)
		{	BVector r;
			Int32 l=v.Length; r.Data=new Boolean[l];
			for(Int32 i=0;i<l;i++) r.Data[i]=(x && v.Data[i]);
			return r;
		}
		/// <summary>		/// Multiplies a vector by a mask vector. Elements corresponding to "false" in the mask produce a zero in the result.
		/// </summary>
		public static Vector operator *(BVector v, Vector x)
		{	Vector r;
			Int32 l=v.Length;
			if(l!=x.Length) throw new EVectorDimensions(l,x.Length);
			r.Data=new Double[l];
			for(Int32 i=0;i<l;i++) if(v.Data[i]) r.Data[i]=x.Data[i];
			else r.Data[i]=0;
			return r;
		}
		/// <summary>		/// Multiplies a vector by a mask vector. Elements corresponding to "false" in the mask produce a zero in the result.
		/// </summary>
		public static Vector operator *(Vector x, BVector v)
		{	return v*x;
		}
		/// <summary>		/// Multiplies a scalar by a mask vector. Elements corresponding to "false" in the mask produce a zero in the result.
		/// </summary>
		public static Vector operator *(BVector v, Double x)
		{	Vector r;
			Int32 l=v.Length;
			r.Data=new Double[l];
			for(Int32 i=0;i<l;i++) if(v.Data[i]) r.Data[i]=x;
			else r.Data[i]=0;
			return r;
		}
		/// <summary>		/// Multiplies a scalar by a mask vector. Elements corresponding to "false" in the mask produce a zero in the result.
		/// </summary>
		public static Vector operator *(Double x, BVector v)
		{	return v*x;
		}
		/// <summary>		/// Multiplies a vector by a mask vector. Elements corresponding to "false" in the mask produce a zero in the result.
		/// </summary>
		public static CVector operator *(BVector v, CVector x)
		{	CVector r;
			Int32 l=v.Length;
			if(l!=x.Length) throw new EVectorDimensions(l,x.Length);
			r.Data=new Complex[l];
			for(Int32 i=0;i<l;i++) if(v.Data[i]) r.Data[i]=x.Data[i];
			else r.Data[i]=Complex.Zero;
			return r;
		}
		/// <summary>		/// Multiplies a vector by a mask vector. Elements corresponding to "false" in the mask produce a zero in the result.
		/// </summary>
		public static CVector operator *(CVector x, BVector v)
		{	return v*x;
		}
		/// <summary>		/// Multiplies a scalar by a mask vector. Elements corresponding to "false" in the mask produce a zero in the result.
		/// </summary>
		public static CVector operator *(BVector v, Complex x)
		{	CVector r;
			Int32 l=v.Length;
			r.Data=new Complex[l];
			for(Int32 i=0;i<l;i++) if(v.Data[i]) r.Data[i]=x;
			else r.Data[i]=Complex.Zero;
			return r;
		}
		/// <summary>		/// Multiplies a scalar by a mask vector. Elements corresponding to "false" in the mask produce a zero in the result.
		/// </summary>
		public static CVector operator *(Complex x, BVector v)
		{	return v*x;
		}
		/// <summary>		/// Boolean vector, each element is a result of element-wise comparison of two vectors.
		/// </summary>
		public static BVector GreaterThan(Vector v1, Vector v2)
		{	BVector r;
			Int32 l=v1.Length;
			if(l!=v2.Length) throw new EVectorDimensions(l,v2.Length);
			r.Data=new Boolean[l];
			for(Int32 i=0;i<l;i++) r.Data[i]=(v1.Data[i]>v2.Data[i]);
			return r;
		}
		/// <summary>		/// Boolean vector, each element is a result of element-wise comparison of a vector and a scalar.
		/// </summary>
		public static BVector GreaterThan(Vector v, Double x)
		{	BVector r;
			Int32 l=v.Length;
			r.Data=new Boolean[l];
			for(Int32 i=0;i<l;i++) r.Data[i]=(v.Data[i]>x);
			return r;
		}
		/// <summary>		/// Boolean vector, each element is a result of element-wise comparison of a vector and a scalar.
		/// </summary>
		public static BVector GreaterThan(Double x, Vector v)
		{	BVector r;
			Int32 l=v.Length;
			r.Data=new Boolean[l];
			for(Int32 i=0;i<l;i++) r.Data[i]=(x>v.Data[i]);
			return r;
		}
		/// <summary>		/// Boolean vector, each element is a result of element-wise comparison of two vectors.
		/// </summary>
		public static BVector GreaterThanOrEqual(Vector v1, Vector v2)
		{	BVector r;
			Int32 l=v1.Length;
			if(l!=v2.Length) throw new EVectorDimensions(l,v2.Length);
			r.Data=new Boolean[l];
			for(Int32 i=0;i<l;i++) r.Data[i]=(v1.Data[i]>=v2.Data[i]);
			return r;
		}
		/// <summary>		/// Boolean vector, each element is a result of element-wise comparison of a vector and a scalar.
		/// </summary>
		public static BVector GreaterThanOrEqual(Vector v, Double x)
		{	BVector r;
			Int32 l=v.Length;
			r.Data=new Boolean[l];
			for(Int32 i=0;i<l;i++) r.Data[i]=(v.Data[i]>=x);
			return r;
		}
		/// <summary>		/// Boolean vector, each element is a result of element-wise comparison of a vector and a scalar.
		/// </summary>
		public static BVector GreaterThanOrEqual(Double x, Vector v)
		{	BVector r;
			Int32 l=v.Length;
			r.Data=new Boolean[l];
			for(Int32 i=0;i<l;i++) r.Data[i]=(x>=v.Data[i]);
			return r;
		}
		/// <summary>		/// Boolean vector, each element is a result of element-wise comparison of two vectors.
		/// </summary>
		public static BVector LessThan(Vector v1, Vector v2)
		{	BVector r;
			Int32 l=v1.Length;
			if(l!=v2.Length) throw new EVectorDimensions(l,v2.Length);
			r.Data=new Boolean[l];
			for(Int32 i=0;i<l;i++) r.Data[i]=(v1.Data[i]<v2.Data[i]);
			return r;
		}
		/// <summary>		/// Boolean vector, each element is a result of element-wise comparison of a vector and a scalar.
		/// </summary>
		public static BVector LessThan(Vector v, Double x)
		{	BVector r;
			Int32 l=v.Length;
			r.Data=new Boolean[l];
			for(Int32 i=0;i<l;i++) r.Data[i]=(v.Data[i]<x);
			return r;
		}
		/// <summary>		/// Boolean vector, each element is a result of element-wise comparison of a vector and a scalar.
		/// </summary>
		public static BVector LessThan(Double x, Vector v)
		{	BVector r;
			Int32 l=v.Length;
			r.Data=new Boolean[l];
			for(Int32 i=0;i<l;i++) r.Data[i]=(x<v.Data[i]);
			return r;
		}
		/// <summary>		/// Boolean vector, each element is a result of element-wise comparison of two vectors.
		/// </summary>
		public static BVector LessThanOrEqual(Vector v1, Vector v2)
		{	BVector r;
			Int32 l=v1.Length;
			if(l!=v2.Length) throw new EVectorDimensions(l,v2.Length);
			r.Data=new Boolean[l];
			for(Int32 i=0;i<l;i++) r.Data[i]=(v1.Data[i]<=v2.Data[i]);
			return r;
		}
		/// <summary>		/// Boolean vector, each element is a result of element-wise comparison of a vector and a scalar.
		/// </summary>
		public static BVector LessThanOrEqual(Vector v, Double x)
		{	BVector r;
			Int32 l=v.Length;
			r.Data=new Boolean[l];
			for(Int32 i=0;i<l;i++) r.Data[i]=(v.Data[i]<=x);
			return r;
		}
		/// <summary>		/// Boolean vector, each element is a result of element-wise comparison of a vector and a scalar.
		/// </summary>
		public static BVector LessThanOrEqual(Double x, Vector v)
		{	BVector r;
			Int32 l=v.Length;
			r.Data=new Boolean[l];
			for(Int32 i=0;i<l;i++) r.Data[i]=(x<=v.Data[i]);
			return r;
		}
		/// <summary>		/// Boolean vector, each element is a result of element-wise comparison of two vectors.
		/// </summary>
		public static BVector Equal(Vector v1, Vector v2)
		{	BVector r;
			Int32 l=v1.Length;
			if(l!=v2.Length) throw new EVectorDimensions(l,v2.Length);
			r.Data=new Boolean[l];
			for(Int32 i=0;i<l;i++) r.Data[i]=(v1.Data[i]==v2.Data[i]);
			return r;
		}
		/// <summary>		/// Boolean vector, each element is a result of element-wise comparison of a vector and a scalar.
		/// </summary>
		public static BVector Equal(Vector v, Double x)
		{	BVector r;
			Int32 l=v.Length;
			r.Data=new Boolean[l];
			for(Int32 i=0;i<l;i++) r.Data[i]=(v.Data[i]==x);
			return r;
		}
		/// <summary>		/// Boolean vector, each element is a result of element-wise comparison of a vector and a scalar.
		/// </summary>
		public static BVector Equal(Double x, Vector v)
		{	BVector r;
			Int32 l=v.Length;
			r.Data=new Boolean[l];
			for(Int32 i=0;i<l;i++) r.Data[i]=(x==v.Data[i]);
			return r;
		}
		/// <summary>		/// Boolean vector, each element is a result of element-wise comparison of two vectors.
		/// </summary>
		public static BVector NotEqual(Vector v1, Vector v2)
		{	BVector r;
			Int32 l=v1.Length;
			if(l!=v2.Length) throw new EVectorDimensions(l,v2.Length);
			r.Data=new Boolean[l];
			for(Int32 i=0;i<l;i++) r.Data[i]=(v1.Data[i]!=v2.Data[i]);
			return r;
		}
		/// <summary>		/// Boolean vector, each element is a result of element-wise comparison of a vector and a scalar.
		/// </summary>
		public static BVector NotEqual(Vector v, Double x)
		{	BVector r;
			Int32 l=v.Length;
			r.Data=new Boolean[l];
			for(Int32 i=0;i<l;i++) r.Data[i]=(v.Data[i]!=x);
			return r;
		}
		/// <summary>		/// Boolean vector, each element is a result of element-wise comparison of a vector and a scalar.
		/// </summary>
		public static BVector NotEqual(Double x, Vector v)
		{	BVector r;
			Int32 l=v.Length;
			r.Data=new Boolean[l];
			for(Int32 i=0;i<l;i++) r.Data[i]=(x!=v.Data[i]);
			return r;
		}
		/// <summary>		/// Boolean vector, each element is a result of element-wise comparison of two vectors.
		/// </summary>
		public static BVector ApproxEqual(Vector v1, Vector v2)
		{	BVector r;
			Int32 l=v1.Length;
			if(l!=v2.Length) throw new EVectorDimensions(l,v2.Length);
			r.Data=new Boolean[l];
			for(Int32 i=0;i<l;i++) r.Data[i]=(Math.Abs(v1.Data[i]-v2.Data[i])<=Vector.Precision);
			return r;
		}
		/// <summary>		/// Boolean vector, each element is a result of element-wise comparison of a vector and a scalar.
		/// </summary>
		public static BVector ApproxEqual(Vector v, Double x)
		{	BVector r;
			Int32 l=v.Length;
			r.Data=new Boolean[l];
			for(Int32 i=0;i<l;i++) r.Data[i]=(Math.Abs(v.Data[i]-x)<=Vector.Precision);
			return r;
		}
		/// <summary>		/// Boolean vector, each element is a result of element-wise comparison of a vector and a scalar.
		/// </summary>
		public static BVector ApproxEqual(Double x, Vector v)
		{	BVector r;
			Int32 l=v.Length;
			r.Data=new Boolean[l];
			for(Int32 i=0;i<l;i++) r.Data[i]=(Math.Abs(x-v.Data[i])<=Vector.Precision);
			return r;
		}
		/// <summary>		/// Boolean vector, each element is a result of element-wise comparison of two vectors.
		/// </summary>
		public static BVector ApproxNotEqual(Vector v1, Vector v2)
		{	BVector r;
			Int32 l=v1.Length;
			if(l!=v2.Length) throw new EVectorDimensions(l,v2.Length);
			r.Data=new Boolean[l];
			for(Int32 i=0;i<l;i++) r.Data[i]=(Math.Abs(v1.Data[i]-v2.Data[i])>Vector.Precision);
			return r;
		}
		/// <summary>		/// Boolean vector, each element is a result of element-wise comparison of a vector and a scalar.
		/// </summary>
		public static BVector ApproxNotEqual(Vector v, Double x)
		{	BVector r;
			Int32 l=v.Length;
			r.Data=new Boolean[l];
			for(Int32 i=0;i<l;i++) r.Data[i]=(Math.Abs(v.Data[i]-x)>Vector.Precision);
			return r;
		}
		/// <summary>		/// Boolean vector, each element is a result of element-wise comparison of a vector and a scalar.
		/// </summary>
		public static BVector ApproxNotEqual(Double x, Vector v)
		{	BVector r;
			Int32 l=v.Length;
			r.Data=new Boolean[l];
			for(Int32 i=0;i<l;i++) r.Data[i]=(Math.Abs(x-v.Data[i])>Vector.Precision);
			return r;
		}
	}
}
