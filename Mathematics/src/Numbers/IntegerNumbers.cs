/*
 * Gives integer sequences a shared way to turn real bounds into the first and last integer to
 * generate.
 */
namespace Mathematics.Numbers
{
    public abstract class IntegerNumbers : NumberSequence
    {

        #region Public Methods

        public virtual long First(double x1)
        {
            // Casting truncates toward zero; only a positive x1 with a Fraction above zero is
            // moved up by one.
            long f = (long)x1;
            if ((x1 > 0.0) && (Mathematics.Functions.Fraction(x1) > 0.0))
                f++;
            return f;
        }

        public virtual long Last(double x2)
        {
            // Only an x2 at or below zero with a negative Fraction is moved down by one.
            long l = (long)x2;
            if ((x2 <= 0.0) && (Mathematics.Functions.Fraction(x2) < 0.0))
                l--;
            return l;
        }

        #endregion

    }
}
