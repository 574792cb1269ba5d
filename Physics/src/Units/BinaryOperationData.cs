/*
 * Carries two operand conversions and the result unit, as returned by
 * SpecialUnit.GetAdditiveConversion.
 */
namespace Physics.Units
{
    public class BinaryOperationData
    {
        public Conversion F1;
        public Conversion F2;
        public Unit Result;
    }
}
