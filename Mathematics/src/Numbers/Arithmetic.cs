/*
 * Models sequences of doubles: Progression stores a first term and leaves the term formula,
 * successor and partial sum to its arithmetic, geometric and harmonic subclasses. Its Generate
 * seeds the array with the first term and feeds each value through Next. Harmonic overrides
 * Generate with a direct formula instead.
 */
using System;

namespace Mathematics.Numbers
{
    public abstract class Sequence
    {
        public abstract double[] Generate(int n);
    }

    public abstract class Progression : Sequence 
    {
        public Progression(double a1) { FA1 = a1; }

        protected double FA1;

        public abstract double An(int n);

        public abstract double Next(double A);

        public abstract double Sum(int n);

        public double A1
        {
            get { return FA1; }
        }

        /// <summary>
        /// n = 0 yields an empty array; each later term comes from Next applied to the one before.
        /// </summary>
        public override double[] Generate(int n)
        {
            double[] v = new double[n];
            if (n > 0)
            {
                v[0] = A1;
                for (int i = 1; i < n; i++)
                {
                    v[i] = Next(v[i - 1]);
                }
            }
            return v;
        }
    }

    public class Arithmetic : Progression
    {
        #region Constructors

        public Arithmetic(double a1, double d) : base(a1) { FD = d; }

        #endregion

        #region Protected Members

        protected double FD;

        #endregion

        #region Public Methods

        public override double An(int n)
        {
            return FA1 + (n - 1) * FD;
        }

        public override double Next(double A)
        {
            return A + FD;
        }

        /// <summary>
        /// Closed form n/2 * (2a1 + (n-1)d); for a1 = 2, d = 3, n = 4 it gives 0.5*4*(4 + 9) = 26,
        /// matching 2 + 5 + 8 + 11.
        /// </summary>
        public override double Sum(int n)
        {
            return 0.5 * n * (2.0 * FA1 + (n - 1) * FD);
        }

        #endregion

        #region Properties

        public double D
        {
            get { return FD; }
        }

        #endregion
    }

    public class Geometric : Progression
    {
        #region Constructors

        public Geometric(double a1, double r) : base(a1) { FR = r; }

        #endregion

        #region Protected Members

        protected double FR;

        #endregion

        #region Public Methods

        public override double An(int n)
        {
            return FA1 * Math.Pow(FR, n - 1);
        }

        public override double Next(double A)
        {
            return A * FR;
        }

        /// <summary>
        /// The closed form divides by 1 - r, so r = 1 is handled separately and the sum is
        /// n*a1.
        /// </summary>
        public override double Sum(int n)
        {
            if (FR == 1.0)
                return n * FA1;
            // For a1 = 3, r = 2, n = 3: 3*(1 - 8)/(1 - 2) = 21, matching 3 + 6 + 12.
            return FA1 * (1.0 - Math.Pow(FR, n)) / (1.0 - R);
        }

        #endregion

        #region Properties

        public double R
        {
            get { return FR; }
        }

        #endregion
    }

    /// <summary>
    /// The reciprocals of the terms step by FD, so term n is 1/(1/a1 + (n-1)*FD).
    /// </summary>
    public class Harmonic : Progression
    {
        #region Constructors

        public Harmonic(double a1, double d) : base(a1) { FD = d; }

        #endregion

        #region Protected Members

        protected double FD;

        #endregion

        #region Public Methods

        public override double An(int n)
        {
            double HA1 = 1.0 / FA1;
            return 1.0 / (HA1 + (n - 1) * FD);
        }

        public override double Next(double A)
        {
            double HA1 = 1.0 / FA1;
            // Recovers the index of A by inverting the reciprocal formula and rounding. For a1 =
            // 1, FD = 1, Next(0.5) finds n = (2 - 1)/1 + 1 = 2 and returns An(3) = 1/3.
            int n = (int)Math.Round((1.0 / A - HA1) / FD) + 1;
            return An(n + 1);
        }

        public override double Sum(int n)
        {
            // The loop adds the reciprocal-formula terms for i = 1..n-1 to a1; n below 1 gives 0.
            if (n < 1)
                return 0.0;
            double HA1 = 1.0 / FA1;
            double S = FA1;
            for (int i = 1; i < n; i++)
            {
                S += 1.0 / (HA1 + i * FD);
            }
            return S;
        }

        #endregion

        #region Properties

        public double D
        {
            get { return FD; }
        }

        #endregion

        public override double[] Generate(int n)
        {
            // Terms come straight from the reciprocal formula rather than through Next; n below 1
            // returns null, not an empty array.
            if (n < 1)
                return null;
            double HA1 = 1.0 / FA1;
            double[] v = new double[n];
            v[0] = FA1;
            for (int i = 1; i < n; i++)
            {
                v[i] = 1.0 / (HA1 + i * FD);
            }
            return v;
        }
    }

}
