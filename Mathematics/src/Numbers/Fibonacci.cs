/*
 * Produces Fibonacci numbers 0, 1, 1, 2, 3, … as doubles: the first n, n terms from the first one
 * at or above a start, or all within a range.
 */
using System;

namespace Mathematics.Numbers
{
    public sealed class Fibonacci : IntegerNumbers
    {
        #region Public Methods

        public override double[] Generate(int n)
        {
            // n below 1 gives null rather than an empty array.
            if (n < 1)
                return null;
            double[] v = new double[n];
            v[0] = 0;
            if (n < 2)
                return v;
            v[1] = 1;
            for (int i = 2; i < n; i++)
            {
                v[i] = v[i - 1] + v[i - 2];
            }
            return v;
        }

        public override double[] Generate(double x0, int n)
        {
            double[] v = new double[n];
            if (n < 1)
                return v;

            long x = First(x0);

            long fn_0 = 0;
            long fn_1 = 1;
            long fn_2;

            // Advances the pair until fn_0 is at least x; for x = 5 the pair ends at (5, 8), so
            // the output continues 5, 8, 13.
            while (fn_0 < x)
            {
                fn_2 = fn_1;
                fn_1 = fn_0 + fn_1;
                fn_0 = fn_2;
            }

            v[0] = fn_0;

            if (n < 2)
                return v;

            v[1] = fn_1;
            for (int i = 2; i < n; i++)
            {
                v[i] = v[i - 1] + v[i - 2];
            }
            return v;
        }

        public override double[] Generate(double x1, double x2)
        {
            long x01 = First(x1);
            long x02 = Last(x2);
            long nn = x02 - x01 + 1;
            int n;
            // Capacity starts at the range size, or 1000 when the range exceeds a million. It
            // doubles when full and is trimmed to the count found.
            if (nn > 1000000)
                n = 1000;
            else
                n = (int)nn;
            double[] v = new double[n];
            long fn_0 = 0L;
            long fn_1 = 1L;
            long fn_2;
            int j = 0;
            // The pair steps through every Fibonacci number up to x02, but only those at or above
            // x01 are stored, so both 1s are kept when the range reaches 1.
            while (fn_0 <= x02)
            {
                if (fn_0 >= x01)
                {
                    if (j >= n)
                    {
                        n *= 2;
                        System.Array.Resize(ref v, n);
                    }
                    v[j] = fn_0;
                    j++;
                }
                fn_2 = fn_1;
                fn_1 = fn_0 + fn_1;
                fn_0 = fn_2;
            }
            if (j < n)
            {
                System.Array.Resize(ref v, j);
            }
            return v;
        }

        public override string Name()
        {
            return "Fibonacci numbers";
        }

        #endregion
    }
}
