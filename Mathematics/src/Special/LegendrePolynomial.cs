using System;

namespace Mathematics.Special
{
    /// <summary>
    /// Legendre polynomials Pn(x) and associated Legendre functions Pnm(x).
    /// </summary>
    public abstract class LegendrePolynomialI
    {
        /// <summary>
        /// Legendre polynomial of degree n.
        /// </summary>
        public abstract double Pn(int n, double x);

        /// <summary>
        /// Associated Legendre function of degree n and order m (0 for m &gt; n).
        /// </summary>
        public abstract double Pnm(int n, int m, double x);
    }

    /// <summary>
    /// Legendre functions by the standard three-term recurrences; Pnm includes the Condon-Shortley phase (−1)^m.
    /// </summary>
    public class LegendrePolynomialISimple : LegendrePolynomialI
    {
        /// <summary>
        /// Bonnet recurrence (k+1)P(k+1) = (2k+1)x P(k) − k P(k−1).
        /// </summary>
        public override double Pn(int n, double x)
        {
            return Pnm(n, 0, x);
        }

        /// <summary>
        /// P(m,m) = (−1)^m (2m−1)!! (1−x²)^(m/2), then (k−m)P(k,m) = (2k−1)x P(k−1,m) − (k+m−1)P(k−2,m).
        /// </summary>
        public override double Pnm(int n, int m, double x)
        {
            if (n < 0 || m < 0)
                throw new ArgumentException("Degree and order must be non-negative.");
            if (m > n)
                return 0.0;
            double pmm = 1.0;
            double s = Math.Sqrt((1.0 - x) * (1.0 + x));
            for (int i = 1; i <= m; i++)
                pmm *= -(2 * i - 1) * s;
            if (n == m)
                return pmm;
            double p1 = pmm, p2 = x * (2 * m + 1) * pmm;
            for (int k = m + 2; k <= n; k++)
            {
                double p = ((2 * k - 1) * x * p2 - (k + m - 1) * p1) / (k - m);
                p1 = p2;
                p2 = p;
            }
            return p2;
        }
    }
}
