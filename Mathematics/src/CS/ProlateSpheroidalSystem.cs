/*
 * Maps points between Cartesian form and prolate spheroidal coordinates scaled by the first
 * parameter a, with the foci on the Z axis at ±a. RelativeToLocal inverts LocalToRelative. Lame
 * and Basis give the scale factors and unit tangent directions at a local point.
 */
using System;
using Mathematics.LA;

namespace Mathematics.CS
{
	using Vector2D = LA.Vector2D;
	using Vector3D = LA.Vector3D;
	using Tensor2D = LA.Tensor2D;
	using Tensor3D = LA.Tensor3D;

	public sealed class ProlateSpheroidalSystem : ParametricSystem
	{
		public override Vector3D LocalToRelative(Vector3D LocalPoint)
		{
			double sinhx, coshx;
			double siny, cosy;
			double sinz, cosz;

			double a = fParameters.X1;

			Functions.SinCosHyperbolic(LocalPoint.X1, out sinhx, out coshx);
			Functions.SinCosTrigonometric(LocalPoint.X2, out siny, out cosy);
			Functions.SinCosTrigonometric(LocalPoint.X3, out sinz, out cosz);

			return new Vector3D(a * sinhx * cosy * sinz, a * sinhx * siny * sinz, a * coshx * cosz);
		}

		public override Vector3D RelativeToLocal(Vector3D RelativePoint)
		{
			double r1, r2;
			double a = fParameters.X1;
			double r = Functions.Hypot(RelativePoint.X1, RelativePoint.X2);

			// r1 and r2 are the distances to the two foci. Example with a = 1 at (0, 0, 2): r1 = 3
			// and r2 = 1, giving arccosh 2 and acos 1 = 0. Going forward, cosh 2 times cos 0
			// returns Z = 2.
			r1 = Functions.Hypot(r, RelativePoint.X3 + a);
			r2 = Functions.Hypot(r, RelativePoint.X3 - a);

			a = 0.5 / a;

			// No sign correction is needed, because the third angle is a polar angle in 0 to π,
			// the range of Acos.
			return new Vector3D
			(
				Functions.Arccosh(a * (r1 + r2)),
				Math.Atan2(RelativePoint.X2, RelativePoint.X1),
				Math.Acos(a * (r1 - r2))
			);
		}

		public override Vector3D Lame(Vector3D LocalPoint)
		{
			double sinhx, coshx;
			double sinz, cosz;

			double c = fParameters.X1;

			Functions.SinCosHyperbolic(LocalPoint.X1, out sinhx, out coshx);
			Functions.SinCosTrigonometric(LocalPoint.X3, out sinz, out cosz);

			double h = c * Functions.Hypot(sinhx, sinz);

			// The second factor is the distance from the Z axis.
			return new Vector3D(h, c * sinhx * sinz, h);
		}

		/// <summary>
		/// Columns are the normalized partial derivatives of LocalToRelative, with the factor a
		/// dropped.
		/// </summary>
		public override Tensor3D Basis(Vector3D LocalPoint)
		{
			double sinhx, coshx;
			double siny, cosy;
			double sinz, cosz;
			Vector3D x1, x2, x3;
			Tensor3D t = Tensor3D.Zero;

			Functions.SinCosHyperbolic(LocalPoint.X1, out sinhx, out coshx);
			Functions.SinCosTrigonometric(LocalPoint.X2, out siny, out cosy);
			Functions.SinCosTrigonometric(LocalPoint.X3, out sinz, out cosz);

			x1.X1 = coshx * cosy * sinz;
			x1.X2 = coshx * siny * sinz;
			x1.X3 = sinhx * cosz;
			x1.Normalize();

			x2.X1 = -sinhx * siny * sinz;
			x2.X2 = sinhx * cosy * sinz;
			x2.X3 = 0;
			x2.Normalize();

			x3.X1 = sinhx * cosy * cosz;
			x3.X2 = sinhx * siny * cosz;
			x3.X3 = -coshx * sinz;
			x3.Normalize();

			t.SetColumn(1, x1);
			t.SetColumn(2, x2);
			t.SetColumn(3, x3);

			return t;
		}

		public override string  TypeName()
		{
			return "Prolate Spheroidal";
		}
	}
}
