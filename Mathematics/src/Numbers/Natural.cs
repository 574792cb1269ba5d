/*
 * Produces natural numbers as double arrays in three ways: the first n values counting from 0, n
 * consecutive values starting at the integer First gives for x0, and every integer from First(x1)
 * to Last(x2). Both range forms raise a negative start to 0.
 */
namespace Mathematics.Numbers
{
    /// <summary>
    /// Naturals here start at 0.
    /// </summary>
    public sealed class Natural : IntegerNumbers
    {
        public override double[] Generate(int n)
        {
            // A negative n throws here, and n = 0 returns an empty array.
            double[] v = new double[n];
            if (n < 1)
                return v;
            for (int i = 0; i < n; i++)
            {
                v[i] = i; ;
            }
            return v;
        }

        public override double[] Generate(double x0, int n)
        {
            double[] v = new double[n];
            if (n < 1)
                return v;
            long x = First(x0);
            // Negative starts are clamped to 0.
            if (x < 0L)
                x = 0L;
            for (int i = 0; i < n; i++)
            {
                v[i] = x + i; ;
            }
            return v;
        }

        public override double[] Generate(double x1, double x2)
        {
            long x01 = First(x1);
            if (x01 < 0L)
                x01 = 0L;
            long x02 = Last(x2);
            // An empty or reversed range gives a length of zero.
            if (x02 < x01)
                x02 = x01 - 1L;
            // For example, First(x1) = 3 and Last(x2) = 6 give n = 4 and the values 3, 4, 5, 6.
            int n = (int)(x02 - x01 + 1);
            double[] v = new double[n];
            for (int i = 0; i < n; i++)
            {
                v[i] = x01 + i; ;
            }
            return v;
        }

        public override string Name()
        {
            return "Natural numbers";
        }
    }
}
