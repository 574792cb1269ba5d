/*
 * Produces perfect squares as doubles: the first n from 0, n consecutive squares from the base
 * First gives for the square root of x0, or those whose bases lie between the roots of x1 and x2.
 */
using System;

namespace Mathematics.Numbers
{
    public sealed class Square : IntegerNumbers
    {
        public override double[] Generate(int n)
        {
            double[] v = new double[n];
            if (n < 1)
                return v;
            for (int i = 0; i < n; i++)
            {
                // The cast to long keeps i*i from overflowing int for i above 46340.
                v[i] = (long)i * i;
            }
            return v;
        }

        public override double[] Generate(double x0, int n)
        {
            double[] v = new double[n];
            if (n < 1)
                return v;
            double d = Math.Sqrt(x0);
            long x01 = First(d);
            for (int i = 0; i < n; i++)
            {
                long x = x01 + i;
                v[i] = x * x;
            }
            return v;
        }

        public override double[] Generate(double x1, double x2)
        {
            double d1 = Math.Sqrt(x1);
            long x01 = First(d1);
            double d2 = Math.Sqrt(x2);
            // n counts the integer bases from First of the lower root to Last of the upper root.
            int n = (int)(Last(d2) - x01 + 1);
            double[] v = new double[n];
            if (n < 1)
                return v;
            for (int i = 0; i < n; i++)
            {
                long x = x01 + i;
                v[i] = x * x;
            }
            return v;
        }

        public override string Name()
        {
            return "Squares";
        }
    }
}
