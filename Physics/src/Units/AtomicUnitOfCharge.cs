/*
 * Defines the atomic unit of charge as a single coulomb term whose fourth argument is the
 * elementary charge from Physics.Constants, so one unit equals one elementary charge expressed in
 * coulombs.
 */
namespace Physics.Units
{
    public sealed class AtomicUnitOfCharge : DerivedUnit
    {
        protected override string GetName()
        {
            return "Atomic unit of charge";
        }

        protected override string GetPlural()
        {
            return "Atomic unit of charge";
        }

        protected override string GetSymbol()
        {
            return "e";
        }

        protected override void RecreateUnits()
        {
            fUnits = new ExponentUnit[1];
            fUnits[0] = new ExponentUnit(new Coulomb(), 1, null, Physics.Constants.ElementaryCharge);
        }
    }
}
