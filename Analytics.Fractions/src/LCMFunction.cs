/*
 * Exposes the least common multiple as a named two-argument function on doubles. Each argument is
 * checked as an integer, rounded to long, then passed to the shared integer routine.
 */
#region Using directives

using Analytics.Functions;
using Mathematics;

using Math = System.Math;

#endregion

namespace Analytics.Fractions
{
    /// <summary>
    /// Least common multiple function.
    /// </summary>
    public sealed class LCMFunction : GenericBinaryFunction<double,double,double>
    {
        protected override string GetName()
        {
            return "LCM";
        }

        protected override double Func(double x1, double x2)
        {
            Utilities.CheckIntegerArgument(x1, Name);
            Utilities.CheckIntegerArgument(x2, Name);
            
            // Rounding before the cast avoids truncation, so 5.9999999 becomes 6 rather than 5.
            var x = (long)Math.Round(x1);
            var y = (long)Math.Round(x2);
            
            return Mathematics.Functions.LCM(x,y);
        }
    }
}
