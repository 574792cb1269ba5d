/*
 * Adds to Sequence a display name, plus generation from a start value with a count, or between two
 * bounds.
 */
namespace Mathematics.Numbers
{
    public abstract class NumberSequence : Sequence
    {
        public NumberSequence() { }

        public abstract string Name();

        public abstract double[] Generate(double x0, int n);

        public abstract double[] Generate(double x1, double x2);
    }
}
