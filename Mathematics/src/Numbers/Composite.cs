/*
 * Produces composite integers as doubles by scanning upward and keeping each value that
 * Functions.IsPrime rejects. It gives the first n from 4, the first n at or above a start, or all
 * composites within a range.
 */
using System;

namespace Mathematics.Numbers
{
    public sealed class Composite : IntegerNumbers
    {
        #region Public Methods

        public override double[] Generate(int n)
        {
            double[] v = new double[n];
            if (n < 1)
                return v;
            // 4 is the smallest composite, so the scan can start at 5 with one slot already
            // filled.
            v[0] = 4;
            int j = 1;
            long i = 5;
            while (j < n)
            {
                if (!Functions.IsPrime(i))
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
            // Values below 4 are skipped because IsPrime returns false for every value below 2,
            // which would let 0 and 1 through.
            if (x < 4L)
                x = 4L;
            int j = 0;
            while (j < n)
            {
                if (!Functions.IsPrime(x))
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
            long nn = x02 - x01 + 1L;
            int n;
            // The array starts at the range size, or at 1000 slots when the range exceeds 10000.
            // It doubles whenever full and is trimmed to the count found at the end.
            if (nn > 10000L)
                n = 1000;
            else
                n = (int)nn;
            double[] v = new double[n];
            long i = x01;
            if (i < 4L)
                i = 4L;
            int j = 0;
            while (i <= x02)
            {
                if (!Functions.IsPrime(i))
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
            return "Composite numbers";
        }

        #endregion
    }
}
