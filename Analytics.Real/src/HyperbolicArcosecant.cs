/*
 * Exposes the hyperbolic arcosecant as a real elementary function named arcsch, delegating each
 * evaluation to Mathematics.Functions.Arcsch.
 */
using Mathematics;

namespace Analytics.Functions
{
    public sealed class HyperbolicArcosecant : RealElementaryFunction
    {
        protected override string GetName()
        {
            return "arcsch";
        }

        protected override double Func(double x)
        {
            return Mathematics.Functions.Arcsch(x);
        }
    }
}
