/*
 * Integer helpers: trial-division primality and an iterative factorial.
 */
namespace Mathematics.Numbers
{
    public class Functions
    {
        public static bool IsPrime(long n)
        {
            if (n < 2L)
                return false;
            if (n == 2L)
                return true;
            // Divisors are tried up to n/2, so a prime costs about n/2 divisions; n = 3 skips the
            // loop and is prime.
            for (long i = 2L; i <= n / 2L; i++)
            {
                if ((n % i) == 0L)
                    return false;
            }
            return true;
        }

        public static long Factorial(int n)
        {
            long f = 1L;
            for (int i = 2; i <= n; i++)
            {
                f *= i;
            }
            return f;
        }
    }
}
