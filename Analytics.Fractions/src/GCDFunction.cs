/*
 * Exposes the greatest common divisor as a named two-argument function on doubles. Each argument
 * is checked as an integer, rounded to long, then passed to the shared integer routine.
 */
#region Using directives

using Analytics.Functions;
using Mathematics;

using Math = System.Math;

#endregion

namespace Analytics.Fractions
{
    /// <summary>
    /// Greatest common divisor function.
    /// </summary>
    public sealed class GCDFunction : GenericBinaryFunction<double,double,double>
    {
        protected override string GetName()
        {
            return "GCD";
        }

        protected override double Func(double x1, double x2)
        {
            Utilities.CheckIntegerArgument(x1, Name);
            Utilities.CheckIntegerArgument(x2, Name);

            // Rounding before the cast avoids truncation, so 11.9999999 becomes 12 rather than 11.
            var x = (long)Math.Round(x1);
            var y = (long)Math.Round(x2);
            
            return Mathematics.Functions.GCD(x,y);
        }
    }
}
