/*
 * Produces even integers as doubles: the first n from 0, n of them from a rounded start, or all
 * inside a range.
 */
namespace Mathematics.Numbers
{
    public sealed class Even : IntegerNumbers
    {
        public override double[] Generate(int n)
        {
            double[] v = new double[n];
            if (n < 1)
                return v;
            for (int i = 0; i < n; i++)
            {
                v[i] = 2 * i ;
            }
            return v;
        }

        public override double[] Generate(double x0, int n)
        {
            double[] v = new double[n];
            if (n < 1)
                return v;
            long x = First(x0);
            // The remainder is -1 for negative odd values, so they are also moved up; First giving
            // -3 starts the run at -2.
            if ((x % 2) != 0L)
            {
                x++;
            }
            for (int i = 0; i < n; i++)
            {
                v[i] = x + 2 * i;
            }
            return v;
        }

        public override double[] Generate(double x1, double x2)
        {
            long x01 = First(x1);
            long x02 = Last(x2);
            if ((x01 % 2) != 0)
            {
                x01++;
            }
            if ((x02 % 2) != 0)
            {
                x02--;
            }
            // With First giving 3 and Last giving 10, the bounds become 4 and 10 and n = 6/2 + 1 =
            // 4, giving 4, 6, 8, 10.
            int n = (int)((x02 - x01) / 2 + 1);
            double[] v = new double[n];
            for (int i = 0; i < n; i++)
            {
                v[i] = x01 + i * 2;
            }
            return v;
        }

        public override string Name()
        {
            return "Even numbers";
        }
    }
}
