/*
 * Produces factorials 0!, 1!, 2!, … as doubles from a running long product: the first n, the first
 * n at or above a start, or all within a range. 1 appears twice because both 0! and 1! equal 1.
 */
using System;

namespace Mathematics.Numbers
{
    public sealed class Factorial : IntegerNumbers
    {
        public override double[] Generate(int n)
        {
            double[] v = new double[n];
            if (n < 1)
                return v;
            v[0] = 1;
            if (n < 2)
                return v;
            // Products are exact in long up to 20!; past that the unchecked multiplication wraps.
            long f = 1L;
            for (int i = 1; i < n; i++)
            {
                f *= i;
                v[i] = f;
            }
            return v;
        }

        public override double[] Generate(double x0, int n)
        {
            double[] v = new double[n];
            if (n < 1)
                return v;
            long x = First(x0);
            long f = 1L;
            int k = 1;
            int j = 0;
            // f walks 1, 1, 2, 6, 24 … while k climbs, and only values at or above x are kept, so
            // x = 3 yields 6, 24, 120 first.
            while (j < n)
            {
                if (f >= x)
                {
                    v[j] = f;
                    j++;
                }
                f *= k;
                k++;
            }
            return v;
        }

        public override double[] Generate(double x1, double x2)
        {
            long x01 = First(x1);
            long x02 = Last(x2);
            long nn = x02 - x01 + 1;
            int n;
            // Capacity starts at the range size, capped at 1000 when that exceeds a million. It
            // doubles when full and is trimmed at the end.
            if (nn > 1000000)
                n = 1000;
            else
                n = (int)nn;
            double[] v = new double[n];
            if (n < 1)
                return v;
            long f = 1L;
            int k = 1;
            int j = 0;
            while (f <= x02)
            {
                if (f >= x01)
                {
                    if (j >= n)
                    {
                        n *= 2;
                        System.Array.Resize(ref v, n);
                    }
                    v[j] = f;
                    j++;
                }
                f *= k;
                k++;
            }
            if (j < n)
            {
                System.Array.Resize(ref v, j);
            }
            return v;
        }

        public override string Name()
        {
            return "Factorials";
        }
    }
}
