/*
 * Produces primes as doubles by scanning upward and keeping each value that Functions.IsPrime
 * accepts. It gives the first n from 2, the first n at or above a start, or all primes within a
 * range.
 */
using System;

namespace Mathematics.Numbers
{
    public sealed class Prime : IntegerNumbers
    {
        #region Public Methods

        public override double[] Generate(int n)
        {
            double[] v = new double[n];
            if (n < 1)
                return v;
            // 2 is placed directly and the scan starts at 3, testing every integer, not just odd
            // ones.
            v[0] = 2;
            int j = 1;
            long i = 3;
            while (j < n)
            {
                if (Functions.IsPrime(i))
                {
                    v[j] = i;
                    j++;
                }
                i++;
            }
            return v;
        }

        public override double[] Generate(double x0, int n)
        {
            double[] v = new double[n];
            if (n < 1)
                return v;
            long x = First(x0);
            // Starts below 2 are raised to 2, since no smaller value passes IsPrime.
            if (x < 2L)
                x = 2L;
            int j = 0;
            while (j < n)
            {
                if (Functions.IsPrime(x))
                {
                    v[j] = x;
                    j++;
                }
                x++;
            }
            return v;
        }

        public override double[] Generate(double x1, double x2)
        {
            long x01 = First(x1);
            long x02 = Last(x2);
            long nn = x02 - x01 + 1;
            int n;
            // Capacity starts at the range size, or 1000 slots when the range exceeds a million.
            // It doubles when full and is trimmed to the primes found.
            if (nn > 1000000)
                n = 1000;
            else
                n = (int)nn;
            double[] v = new double[n];
            long i = x01;
            if (i < 2L)
                i = 2L;
            int j = 0;
            // Each candidate costs a trial division up to half its value, so wide ranges of large
            // numbers are slow.
            while (i <= x02)
            {
                if (Functions.IsPrime(i))
                {
                    if (j >= n)
                    {
                        n *= 2;
                        System.Array.Resize(ref v, n);
                    }
                    v[j] = i;
                    j++;
                }
                i++;
            }
            if (j < n)
            {
                System.Array.Resize(ref v, j);
            }
            return v;
        }

        public override string Name()
        {
            return "Prime numbers";
        }

        #endregion
    }
}
