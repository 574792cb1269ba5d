/*
 * Maps points between Cartesian form and oblate spheroidal coordinates (a hyperbolic radius and
 * two angles), scaled by the first parameter a. RelativeToLocal inverts LocalToRelative. Lame
 * gives the scale factors and Basis the unit tangent directions at a local point.
 */
using System;
using Mathematics.LA;

namespace Mathematics.CS
{
	using Vector2D = LA.Vector2D;
	using Vector3D = LA.Vector3D;
	using Tensor2D = LA.Tensor2D;
	using Tensor3D = LA.Tensor3D;

	public sealed class OblateSpheroidalSystem : ParametricSystem
	{
		public override Vector3D LocalToRelative(Vector3D LocalPoint)
		{
			double sinhx, coshx;
			double siny, cosy;
			double sinz, cosz;

			double a = Parameters.X1;

			Functions.SinCosHyperbolic(LocalPoint.X1, out sinhx, out coshx);
			Functions.SinCosTrigonometric(LocalPoint.X2, out siny, out cosy);
			Functions.SinCosTrigonometric(LocalPoint.X3, out sinz, out cosz);

			return new Vector3D(a * coshx * cosy * cosz, a * coshx * siny * cosz, a * sinhx * sinz);;
		}

		public override Vector3D RelativeToLocal(Vector3D RelativePoint)
		{
			double r1, r2;
			double a = fParameters.X1;
			// r is the distance from the Z axis, and r1 and r2 reach the points at radius ±a in
			// the meridian plane. Example with a = 1 at (2, 0, 0): r1 = 3 and r2 = 1, giving
			// arccosh 2 and acos 1 = 0.
			double r = Functions.Hypot(RelativePoint.X1, RelativePoint.X2);

			r1 = Functions.Hypot(r + a, RelativePoint.X3);
			r2 = Functions.Hypot(r - a, RelativePoint.X3);

			a = 0.5 / a;

			// Acos returns only 0 to π, so the sign of Z restores the sign of the third angle.
			return new Vector3D
			(
				Functions.Arccosh(a * (r1 + r2)),
				Math.Atan2(RelativePoint.X2, RelativePoint.X1),
				Math.Sign(RelativePoint.X3) * Math.Acos(a * (r1 - r2))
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

			return new Vector3D(h, c * coshx * cosz, h);
		}

		/// <summary>
		/// Columns 1 to 3 are the normalized partial derivatives of LocalToRelative, with the
		/// factor a dropped because normalizing removes it.
		/// </summary>
		public override Tensor3D Basis(Vector3D LocalPoint)
		{
			double sinhx, coshx;
			double siny, cosy;
			double sinz, cosz;
			Tensor3D t = Tensor3D.Zero;
			Vector3D x;

			Functions.SinCosHyperbolic(LocalPoint.X1, out sinhx, out coshx);
			Functions.SinCosTrigonometric(LocalPoint.X2, out siny, out cosy);
			Functions.SinCosTrigonometric(LocalPoint.X3, out sinz, out cosz);

			x.X1 = sinhx * cosy * cosz;
			x.X2 = sinhx * siny * cosz;
			x.X3 = coshx * sinz;
			x.Normalize();
			t.SetColumn(1, x);

			x.X1 = -coshx * siny * cosz;
			x.X2 = coshx * cosy * cosz;
			x.X3 = 0.0;
			x.Normalize();
			t.SetColumn(2, x);

			x.X1 = -coshx * cosy * sinz;
			x.X2 = -coshx * siny * sinz;
			x.X3 = sinhx * cosz;
			x.Normalize();
			t.SetColumn(3, x);

			return t;
		}

		public override string  TypeName()
		{
			return "Oblate Spheroidal";
		}
	}
}
