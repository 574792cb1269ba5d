/*
 * Produces perfect cubes as doubles: the first n from 0, n consecutive cubes from the base derived
 * from x0, or those whose bases lie between bounds taken from x1 and x2.
 */
namespace Mathematics.Numbers
{
    public sealed class Cube : IntegerNumbers
    {
        public override double[] Generate(int n)
        {
            double[] v = new double[n];
            if (n < 1)
                return v;
            for (int i = 0; i < n; i++)
            {
                // i*i*i is computed in double so it does not overflow int for i above 1290.
                v[i] = (double)i * i * i;
            }
            return v;
        }

        public override double[] Generate(double x0, int n)
        {
            double[] v = new double[n];
            if (n < 1)
                return v;
            // The base is Mathematics.Functions.Root(x0, 3) rounded up by First, and the cubes
            // then follow at consecutive bases.
            double d = Mathematics.Functions.Root(x0, 3);
            long x01 = First(d);
            for (int i = 0; i < n; i++)
            {
                long x = x01 + i;
                v[i] = x * x * x;
            }
            return v;
        }

        public override double[] Generate(double x1, double x2)
        {
            double d1 = Mathematics.Functions.Root(x1, 3);
            long x01 = First(d1);
            double d2 = Mathematics.Functions.Root(x2, 3);
            // n counts the integer bases from First of the lower root to Last of the upper root.
            int n = (int)(Last(d2) - x01 + 1);
            double[] v = new double[n];
            if (n < 1)
                return v;
            for (int i = 0; i < n; i++)
            {
                long x = x01 + i;
                v[i] = x * x * x;
            }
            return v;
        }

        public override string Name()
        {
            return "Cubes";
        }
    }
}
