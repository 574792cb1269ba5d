/*
 * Produces consecutive integers as doubles: the first n from 0, n from a rounded-up start, or
 * every integer between rounded bounds.
 */
namespace Mathematics.Numbers
{
    public sealed class Integers : IntegerNumbers
    {
        public override double[] Generate(int n)
        {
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
            // First turns x0 into the starting integer, and the run continues by one from there.
            long x = First(x0);
            for (int i = 0; i < n; i++)
            {
                v[i] = x + i; ;
            }
            return v;
        }

        public override double[] Generate(double x1, double x2)
        {
            long x01 = First(x1);
            long x02 = Last(x2);
            // Counts the integers from x01 to x02 inclusive; with First giving 2 and Last giving
            // 5, n = 4, giving 2, 3, 4, 5.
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
            return "Integer numbers";
        }
    }
}
