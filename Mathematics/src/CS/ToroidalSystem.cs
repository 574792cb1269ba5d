/*
 * Maps points between Cartesian form and toroidal coordinates whose focal ring has radius a, the
 * first parameter. LocalToRelative and Lame share the factor a / (cosh x1 − cos x3), which grows
 * without bound as x1 and x3 both approach zero. Lame and Basis give the scale factors and unit
 * tangents.
 */
using System;
using Mathematics.LA;

namespace Mathematics.CS
{
	using Vector2D = LA.Vector2D;
	using Vector3D = LA.Vector3D;
	using Tensor2D = LA.Tensor2D;
	using Tensor3D = LA.Tensor3D;

	public sealed class ToroidalSystem : ParametricSystem
	{
		public override Vector3D LocalToRelative(Vector3D LocalPoint)
		{
			double sinhx, coshx;
			double siny, cosy;
			double sinz, cosz;

			Functions.SinCosHyperbolic(LocalPoint.X1, out sinhx, out coshx);
			Functions.SinCosTrigonometric(LocalPoint.X2, out siny, out cosy);
			Functions.SinCosTrigonometric(LocalPoint.X3, out sinz, out cosz);

			double h = fParameters.X1 / (coshx - cosz);

			return new Vector3D(h * sinhx * cosy, h * sinhx * siny, h * sinz);
		}

		public override Vector3D RelativeToLocal(Vector3D RelativePoint)
		{
			double r1, r2;
			double a = fParameters.X1;
			double r = Functions.Hypot(RelativePoint.X1, RelativePoint.X2);

			r1 = Functions.Hypot(r + a, RelativePoint.X3);
			// r1 and r2 are the distances to the focal points at ±a in the meridian plane. x1 =
			// ln(r1/r2), and x3 is the angle between them by the law of cosines across their gap
			// of 2a.
			r2 = Functions.Hypot(r - a, RelativePoint.X3);

			// Example with a = 1 at (2, 0, 0): r1 = 3 and r2 = 1, so x1 = ln 3 and cos x3 = (9 + 1
			// − 4)/6 = 1. Z supplies the sign that Acos cannot.
			return new Vector3D
			(
				Math.Log(r1 / r2),
				Math.Atan2(RelativePoint.X2, RelativePoint.X1),
				Math.Sign(RelativePoint.X3) * Math.Acos(-0.5 * (4.0 * a * a - r1 * r1 - r2 * r2) / (r1 * r2))
			);
		}

		public override Vector3D Lame(Vector3D LocalPoint)
		{
			double sinhx, coshx;
			double cosz;

			Functions.SinCosHyperbolic(LocalPoint.X1, out sinhx, out coshx);
			cosz = Math.Cos(LocalPoint.X3);

			double h = fParameters.X1 / (coshx - cosz);

			return new Vector3D(h, h * sinhx, h);
		}

		public override Tensor3D Basis(Vector3D LocalPoint)
		{
			double sinhx, coshx;
			double siny, cosy;
			double sinz, cosz;
			double coefficient;
			Vector3D x;
			Tensor3D t = Tensor3D.Zero;

			Functions.SinCosHyperbolic(LocalPoint.X1, out sinhx, out coshx);
			Functions.SinCosTrigonometric(LocalPoint.X2, out siny, out cosy);
			Functions.SinCosTrigonometric(LocalPoint.X3, out sinz, out cosz);

			// coefficient comes from differentiating sinh/(cosh − cos). The shared factor a/(cosh
			// x1 − cos x3)² is dropped before normalizing.
			coefficient = 1.0 - coshx * cosz;

			x.X1 = coefficient * cosy;
			x.X2 = coefficient * siny;
			x.X3 = -sinhx * sinz;
			x.Normalize();
			t.SetColumn(1, x);

			x.X1 = -sinhx * siny;
			x.X2 = sinhx * cosy;
			x.X3 = 0.0;
			x.Normalize();
			t.SetColumn(2, x);

			x.X1 = -sinhx * cosy * sinz;
			x.X2 = -sinhx * siny * sinz;
			x.X3 = -coefficient;
			x.Normalize();
			t.SetColumn(3, x);

			return t;
		}

		public override string  TypeName()
		{
			return "Toroidal";
		}
	}
}
