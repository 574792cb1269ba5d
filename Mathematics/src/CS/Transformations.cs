using Mathematics.LA;

namespace Mathematics.CS
{
	using Vector2D = LA.Vector2D;
	using Vector3D = LA.Vector3D;
	using Tensor2D = LA.Tensor2D;
	using Tensor3D = LA.Tensor3D;

	/// <summary>
	/// Builds rotation tensors from Euler-angle sines and cosines and from orthogonal unit vectors.
	/// </summary>
	public static class Transformations
	{
		/// <summary>
		/// <para>This routines get the (co)sine of the three rotation angles.
		/// The result vectors are in the order of Euler rotations.</para>
		/// </summary>
		public static void RotationTensors3D(Vector3D s, Vector3D c, ref Tensor3D t1, ref Tensor3D t2, ref Tensor3D t3)
		{
			// t1 is a rotation about the X1 axis by the first angle; its first row and column stay
			// those of the identity.
			t1.X11 = 1.0;
			t1.X12 = 0.0;
			t1.X13 = 0.0;
			t1.X21 = 0.0;
			t1.X22 = c.X1;
			t1.X23 = -s.X1;
			t1.X31 = 0.0;
			t1.X32 = s.X1;
			t1.X33 = c.X1;
			// t2 rotates about the X2 axis. The sine sits below the diagonal in the third row, so
			// the sign sense differs from t1 and t3.
			t2.X11 = c.X2;
			t2.X12 = 0.0;
			t2.X13 = -s.X2;
			t2.X21 = 0.0;
			t2.X22 = 1.0;
			t2.X23 = 0.0;
			t2.X31 = s.X2;
			t2.X32 = 0.0;
			t2.X33 = c.X2;
			// t3 rotates about the X3 axis by the third angle.
			t3.X11 = c.X3;
			t3.X12 = -s.X3;
			t3.X13 = 0.0;
			t3.X21 = s.X3;
			t3.X22 = c.X3;
			t3.X23 = 0.0;
			t3.X31 = 0.0;
			t3.X32 = 0.0;
			t3.X33 = 1.0;
		}

		/// <summary>
		/// <para>This routines gets the three rotation angles in order of Euler
		/// rotations.</para>
		/// </summary>
		public static Tensor3D RotationTensor3D(Vector3D angles)
		{
			Vector3D s = Vector3D.Zero;
			Vector3D c = Vector3D.Zero;
			Tensor3D t1 = Tensor3D.Zero;
			Tensor3D t2 = Tensor3D.Zero;
			Tensor3D t3 = Tensor3D.Zero;

			angles.SinCos(ref s, ref c);
			RotationTensors3D(s, c, ref t1, ref t2, ref t3);

			// With column vectors, t3 acts first and t1 last. Changing the order changes the
			// result, because rotations do not commute.
			return t1 * t2 * t3;
		}

		/// <summary>
		/// <para>Constructs rotation tensor from 3 orthogonal unit vectors, 
		/// which are located at the rotation tensor positions 1, 2, 3 (from left to right, from up to down)</para>
		/// </summary>
		public static Tensor3D RotationTensor3D(Vector3D ort1, Vector3D ort2, Vector3D ort3)
		{
			// Each unit vector becomes a column of the tensor, not a row.
			return new Tensor3D(ort1.X1, ort2.X1, ort3.X1, ort1.X2, ort2.X2, ort3.X2, ort1.X3, ort2.X3, ort3.X3);
		}
	}
}
