/*
 * Declares units that need their own rules for multiplication and for addition with other units.
 */
using NRTE;

namespace Physics.Units
{
	public abstract class SpecialUnit: Unit
	{
		public abstract bool IsMultiplicative();
		public abstract bool IsAdditiveWith(Unit x);
		public abstract BinaryOperationData GetAdditiveConversion(Unit u1, Unit u2);
	}
}
