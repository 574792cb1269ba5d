/*
 * Static helpers that compute descriptive statistics over double arrays, and row by row over
 * rectangular matrices. The one-dimensional methods do the arithmetic. Each matrix overload wraps
 * its input in an RMatrix, passes every row's Data to the matching one-dimensional overload, and
 * gathers the per-row results. Mode, Sample and Frequency share one grouping scan: the first
 * unmarked element becomes a group's representative, and later unmarked elements within precision
 * of it join that group. Null or empty input mostly returns null or 0.0 rather than throwing,
 * while unsupported orders and mismatched lengths throw ArgumentException.
 */
using System;

namespace Mathematics.Statistics
{
    /// <summary>
    /// Доп. фунции быстрой статистии
    /// </summary>
	public class Functions
	{
        // статистика одномерных массивов ================================

        /// <summary>
        /// Сортировка одномерного массива
        /// </summary>
        /// <param name="order">Порядок сортировки. Нисходящий, если -1. Возрастающий, если 1.</param>
        /// <param name="x">Массив</param>
        /// <returns>Отсортированный массив.</returns>
		public static double[] Sort (int order, double[] x)
		{
			if (x == null)
				return null;

			int n = x.Length;
			// The sort runs in place on z, the Data array of a Vector built from a Vector of x, so
			// the result is that array.
			Mathematics.LA.Vector tv = new Mathematics.LA.Vector (new Mathematics.LA.Vector (x));
			double[] z = tv.Data;

            switch (order)
			{
				case -1: //в порядке убывания
					// Selection sort. Each pass finds the largest value at or after i and swaps it
					// into position i. The bound n - 2 is enough because the last slot already
					// holds the smallest value. For example, {3, 1, 2} gives {3, 1, 2} after pass
					// 0 and {3, 2, 1} after pass 1. With n of 0 or 1 the loop body never runs.
					for (int i = 0; i <= n - 2; i++)
					{
						double y = z[i];
                        int ind = i;
						// The strict comparison keeps the first of several equal maxima, so equal
						// values cause no swap.
						for (int j = i + 1; j < n; j++)
							if (z[j] > y)
							{
								y = z[j];
								ind = j;
							}
						
						// The swap runs only when a larger value was found; y is reused to hold
						// z[i] during the exchange.
						if (ind != i)
						{
							y = z[i];
							z[i] = z[ind];
							z[ind] = y;
						}
					}
					break;

				case 1: //в порядке возрастания
					// Mirror of the descending case: each pass moves the smallest remaining value
					// to position i, so {3, 1, 2} becomes {1, 3, 2} and then {1, 2, 3}.
					for (int i = 0; i <= n - 2; i++)
					{
						double y = z[i];
                        int ind = i;
						for (int j = i + 1; j < n; j++)
							if (z[j] < y)
							{
								y = z[j];
								ind = j;
							}
						
						if (ind != i)
						{
							y = z[i];
							z[i] = z[ind];
							z[ind] = y;
						}
					}
					break;

				// Any order other than -1 or 1 throws, but only after the null check, so a null
				// array with a bad order still returns null.
				default:
					throw new ArgumentException ("Unsupported sorting order: " + order.ToString());
			}

			return z;
		}

        /// <summary>
        /// Реверс одномерного массива
        /// </summary>
        /// <param name="x">Массив</param>
        /// <returns>Массив в обратном порядке.</returns>
		public static double[] Reverse (double[] x)
		{
			if (x == null)
				return null;

			int n = x.Length;
			// An empty array returns null, not an empty array.
			if (n == 0)
				return null;

            double[] z = new double[n];
            // k is n / 2 rounded up, so for odd n the middle element is written onto itself. For n
            // = 5, k = 3 and the pass i = 2 has j = 2.
            int k = n >> 1;
			if ((n & 1) == 1)
                k++;

			// Each pass fills both mirrored slots of the new array z from x, so x itself is not
			// changed. For {1, 2, 3, 4} the result is {4, 3, 2, 1}.
			for (int i = 0; i < k; i++)
			{
				int j = n - 1 - i;
                z[i] = x[j];
                z[j] = x[i];
			}

			return z;
		}

        /// <summary>
        /// Нечетная компонентна одномерного массива
        /// </summary>
        /// <param name="x">Массив</param>
        /// <returns>Вернуть нечетную компоненту массива.</returns>
		public static double[] Odd (double[] x)
		{
			if (x == null)
				return null;

			int n = x.Length;
			if (n == 0)
				return null;

			// Takes the elements at odd indices 1, 3, 5 and so on. There are n / 2 of them,
			// rounded down: n = 5 gives x[1] and x[3]. For n = 1 the result is an empty array,
			// while n = 0 returns null.
			int m = n / 2;
			double[] y = new double[m];
			int j = 1; //index
			for (int i = 0; i < m; i++)
			{
				y[i] = x[j];
				j += 2;
			}

			return y;
		}

        /// <summary>
        /// Четная компонента одномерного массива
        /// </summary>
        /// <param name="x">Массив</param>
        /// <returns>Вернуть положительную (четную) компоненту массива.</returns>
		public static double[] Even (double[] x)
		{
			if (x == null)
				return null;

			int n = x.Length;
			if (n == 0)
				return null;
			
			// Takes the elements at even indices 0, 2, 4 and so on. The count is n / 2 rounded up:
			// n = 5 gives x[0], x[2] and x[4]. Even and Odd together cover every element exactly
			// once.
			int m = n / 2;
			if ((n & 1) == 1)
				m++;

			double[] y = new double[m];
			int j = 0; //index
			for (int i = 0; i < m; i++)
			{
				y[i] = x[j];
				j += 2;
			}

			return y;
		}

        /// <summary>
        /// Среднеарифметическое значение.
        /// </summary>
        /// <param name="x">Массив</param>
        /// <returns>Среднеарифметическое значение.</returns>
		public static double Mean (double[] x)
		{
			if (x == null)
				return 0.0;

			int n = x.Length;
			// Null and empty input both return 0.0, which cannot be told apart from a real mean of
			// zero.
			if (n == 0)
				return 0.0;

			double s = 0.0;
			for (int i = 0; i < n; i++)
				s += x[i];

			return s / n;
		}

        /// <summary>
        /// Среднегеометрическое значение.
        /// </summary>
        /// <param name="x">Массив</param>
        /// <returns>Среднегеометрическое значение.</returns>
		public static double GeometricMean (double[] x)
		{
			if (x == null)
				return 0.0;

			int n = x.Length;
			if (n == 0)
				return 0.0;

			// The product of every element is built first and then passed with n to
			// Mathematics.Functions.Root. Long arrays of large or small values can reach infinity
			// or zero before the root is taken. For {2, 8} the product is 16 and the root for n =
			// 2 is taken.
			double p = 1.0;
			for (int i = 0; i < n; i++)
				p *= x[i];
            
			return Mathematics.Functions.Root (p, n);
		}

        /// <summary>
        /// Среднегармоническое значение.
        /// </summary>
        /// <param name="x">Массив</param>
        /// <returns>Среднегармоническое значение.</returns>
		public static double HarmonicMean (double[] x)
		{
			if (x == null)
				return 0.0;

			int n = x.Length;
			if (n == 0)
				return 0.0;

			double s = 0.0;
			// A zero element adds infinity to s, so with otherwise finite positive values the
			// result is 0.0. For {1, 2, 4}, s = 1.75 and the result is 3 / 1.75, about 1.714.
			for (int i = 0; i < n; i++)
				s += 1.0 / x[i];
			
			return n / s;
		}

        /// <summary>
        /// Среднеквадратическое значение.
        /// </summary>
        /// <param name="x">Массив</param>
        /// <returns>Среднеквадратическое значение.</returns>
		public static double QuadraticMean (double[] x)
		{
			if (x == null)
				return 0.0;

			int n = x.Length;
			if (n == 0)
				return 0.0;

			double s = 0.0;
			for (int i = 0; i < n; i++)
				s += Math.Pow (x[i], 2.0);
			
			// Square root of the mean of squares. For {3, 4}: (9 + 16) / 2 = 12.5, whose root is
			// about 3.536.
			return Math.Sqrt (s / n);
		}

        /// <summary>
        /// Степенное среднее значение.
        /// </summary>
        /// <param name="order">Порядок степенного среднего.</param>
        /// <param name="x">Массив</param>
        /// <returns>Степенное среднее значение.</returns>
		public static double PowerMean (int order, double[] x)
		{
			// Only the four classic orders are supported: -1 harmonic, 0 geometric, 1 arithmetic,
			// 2 quadratic. Null or empty x reaches the chosen method and returns its 0.0, while
			// any other order throws even for null input.
			switch (order)
			{
                case -1: return Mathematics.Statistics.Functions.HarmonicMean (x);
                    case 0: return Mathematics.Statistics.Functions.GeometricMean (x);
                    case 1: return Mathematics.Statistics.Functions.Mean (x);
                    case 2: return Mathematics.Statistics.Functions.QuadraticMean (x);
            }
            throw new ArgumentException ("Unsupported Power mean order: " + order.ToString ());
		}

        /// <summary>
        /// Медиана.
        /// </summary>
        /// <param name="x">Массив</param>
        /// <returns>Медиана.</returns>
		public static double Median (double[] x)
		{
			if (x == null)
				return 0.0;

			int n = x.Length;
			if (n == 0)
				return 0.0;

            // Arrays of one or two elements are answered directly, without copying or sorting.
            if (n == 1)
                return x[0];

            if (n == 2)
                return 0.5 * (x[0] + x[1]);

			Mathematics.LA.Vector tv = new Mathematics.LA.Vector (new Mathematics.LA.Vector (x));
			double[] z = tv.Data;
            // Partial selection sort. Only k = n / 2 + 1 passes run, which is enough to place the
            // k smallest values in ascending order in z[0..k-1]. The median is then read from the
            // end of that prefix.
            int k = (n >> 1) + 1;

            for (int i = 0; i < k; i++)
			{
				double y = z[i];
                int ind = i;
				for (int j = i + 1; j < n; j++)
					if (z[j] < y)
					{
						y = z[j];
						ind = j;
					}
				
				if (ind != i)
				{
					y = z[i];
					z[i] = z[ind];
					z[ind] = y;
				}
			}

			// For even n the two middle values are z[k - 2] and z[k - 1]. Example {7, 1, 5, 3}: k
			// = 3, the prefix becomes {1, 3, 5}, and the median is (3 + 5) / 2 = 4. For odd n = 5,
			// k = 3 and the median is z[2].
			if ((n & 1) == 0)
				return 0.5 * (z[k - 2] + z[k - 1]);
			else
				return z[k - 1];
		}

        /// <summary>
        /// Отклонение (стандартное отклонение).
        /// </summary>
        /// <param name="x">Массив</param>
        /// <returns>Отклонение (стандартное отклонение).</returns>
		public static double Deviation (double[] x)
		{
			if (x == null)
				return 0.0;

			int n = x.Length;
			if (n == 0)
				return 0.0;

			double s = 0.0;
			for (int i = 0; i < n; i++)
				s += x[i];

			// Two passes: the mean first, then the squared distances from it, which keeps the sum
			// of squares from forming large intermediate totals.
			double m = s / n;
			s = 0.0;
			for (int i = 0; i < n; i++)
				s += Mathematics.Functions.Square (x[i] - m);

            // Divides by n, not n - 1, giving the population standard deviation. For {2, 4, 4, 4,
            // 5, 5, 7, 9}: the mean is 5, the squares sum to 32, 32 / 8 = 4, and the result is 2.
            return Math.Sqrt (s / n);
		}

        /// <summary>
        /// Дисперсия.
        /// </summary>
        /// <param name="x">Массив</param>
        /// <returns>Дисперсия.</returns>
		public static double Variance (double[] x)
		{
			if (x == null)
				return 0.0;

			int n = x.Length;
			if (n == 0)
				return 0.0;

			double s = 0.0;
			for (int i = 0; i < n; i++)
				s += x[i];

			double m = s / n;
			s = 0.0;
			for (int i = 0; i < n; i++)
				s += Mathematics.Functions.Square (x[i] - m);

            // Same two-pass computation as Deviation without the square root, also dividing by n.
            // The example array there gives 4.
            return s / n;
		}

        /// <summary>
        /// Kорреляционный момент.
        /// </summary>
        /// <param name="x">Массив</param>
        /// <param name="y">Массив</param>
        /// <returns>Kорреляционный момент.</returns>
		public static double Covariance (double[] x, double[] y)
		{
			// A null array gives 0.
			if (x == null || y == null)
				return 0.0;

			int n = x.Length;
			int m = y.Length;
			// Different lengths throw, but this check runs after the null test, so a null argument
			// still returns 0.0 whatever the other length.
			if (n != m)
				throw new ArgumentException ("Covariance requires arrays of same length: " + m.ToString () + "<>" + n.ToString ());

			if (n == 0)
				return 0.0;

			double sx = 0.0;
			double sy = 0.0;
			double sp = 0.0;
			for (int i = 0; i < n; i++)
			{
				sx += x[i];
				sy += y[i];
				sp += x[i] * y[i];
			}

			// Single-pass population covariance, mean of products minus product of means. For x =
			// {1, 2, 3} and y = {2, 4, 6}: sp = 28, so 28 / 3 - 2 * 4 is about 1.333.
			return sp / n - sx / n * (sy / n);
		}

        /// <summary>
        /// Мода.
        /// </summary>
        /// <param name="x">Массив</param>
        /// <param name="precision">Требуемая точность.</param>
        /// <returns>Мода.</returns>
        public static double Mode (double[] x, double precision)
        {
            if (x == null)
                return Double.NaN;

            int n = x.Length;
            if (n == 0)
                return Double.NaN;

            // f marks elements already assigned to a group, so no element is counted twice across
            // passes.
            bool[] f = new bool[n]; //флаг индексации

            int m = 0;
            double r = Double.NaN;
            // After pass i every index up to i is marked, because pass i marks the first unmarked
            // element at or after i. Starting the inner scan at i therefore misses nothing.
            for (int i = 0; i < n; i++)
            {
                bool flag = false; //флаг начала поиска
                int c = 0; //счетчик одинаковых значений
                double q = Double.NaN; //текущее значение
                for (int j = i; j < n; j++)
                {
                    if (flag)
                    {
                        // Members are compared with the group's first element q, not with each
                        // other, so chains of close values are not merged. The difference must be
                        // at most precision, and a negative precision leaves every element in its
                        // own group.
                        if (!f[j] && Math.Abs (q - x[j]) <= precision)
                        {
                            c++;
                            f[j] = true;
                        }
                    }
                    else if (!f[j])
                    {
                        q = x[j];
                        c = 1;
                        f[j] = true;
                        flag = true;
                    }
                }

                // The strict comparison keeps the earliest group when counts tie. Example {3, 1,
                // 3, 2, 1, 3} with precision 0 forms groups 3 (count 3), 1 (count 2) and 2 (count
                // 1), so the result is 3.
                if (c > m)
                {
                    m = c;
                    r = q;
                }

                // A pass that found no unmarked element means all groups are done; later passes
                // would find none either.
                if (!flag)
                    break;
            }

            return r;
        }

        /// <summary>
        /// Выбрать значения из массива.
        /// </summary>
        /// <param name="x">Массив</param>
        /// <param name="precision">Требуемая точность.</param>
        /// <returns>Массив выбранных значений.</returns>
        public static double[] Sample (double[] x, double precision)
        {
            if (x == null)
                return null;

            int n = x.Length;
            if (n == 0)
                return null;

            bool[] f = new bool[n]; //флаг индексации
            double[] z = new double[n];

            int m = 0;
            for (int i = 0; i < n; i++)
            {
                bool flag = false; //флаг начала поиска
                double q = Double.NaN; //текущее значение
                for (int j = i; j < n; j++)
                {
                    if (flag)
                    {
                        if (!f[j] && Math.Abs (q - x[j]) <= precision)
                            f[j] = true;
                    }
                    else if (!f[j])
                    {
                        q = x[j];
                        f[j] = true;
                        flag = true;
                    }
                }

                if (!flag)
                    break;

                // Stores one representative per group, the first element of that group in array
                // order.
                z[m] = q;
                m++;
            }

            // The representatives are trimmed to the number of groups and sorted ascending.
            // Example {3, 1, 3, 2} with precision 0 gives {1, 2, 3}.
            Array.Resize (ref z, m);
            z = Sort (1, z);
            return z;
        }

        /// <summary>
        /// Частота встречаемости значений.
        /// </summary>
        /// <param name="x">Массив</param>
        /// <param name="precision">Требуемая точность.</param>
        /// <returns>Массив частот встречаемости.</returns>
        public static double[] Frequency (double[] x, double precision)
        {
            if (x == null)
                return null;

            int n = x.Length;
            if (n == 0)
                return null;

            bool[] f = new bool[n]; //флаг индексации
            double[] z = new double[n];
            // Grouping runs in array order, as in Sample with the same precision; the counts are
            // then ordered by their group representatives, so they line up with Sample's result.
            double[] g = new double[n];

            int m = 0;
            for (int i = 0; i < n; i++)
            {
                bool flag = false; //флаг начала поиска
                double q = Double.NaN; //текущее значение
                int c = 0;
                for (int j = i; j < n; j++)
                {
                    if (flag)
                    {
                        if (!f[j] && Math.Abs (q - x[j]) <= precision)
                        {
                            c++;
                            f[j] = true;
                        }
                    }
                    else if (!f[j])
                    {
                        q = x[j];
                        c = 1;
                        f[j] = true;
                        flag = true;
                    }
                }

                if (!flag)
                    break;

                // Counts are stored as doubles, with the group's representative kept in g at the
                // same position.
                z[m] = c;
                g[m] = q;
                m++;
            }

            Array.Resize (ref z, m);
            Array.Resize (ref g, m);
            // Array.Sort with g as keys reorders z in step with it. Example {3, 1, 3, 2} with
            // precision 0 gives groups 3, 1, 2 with counts 2, 1, 1, and after sorting by key the
            // counts are {1, 1, 2}.
            Array.Sort (g, z);
            return z;
        }

        // гистограмм -------------------------------------------

        /// <summary>
        /// Гистограмма на заданном интервале.
        /// </summary>
        /// <param name="x">Массив</param>
        /// <param name="min">Нижняя граница.</param>
        /// <param name="max">Верхняя граница.</param>
        /// <param name="eps">Точность.</param>
        /// <param name="n">Количество отрезков.</param>
        /// <returns>Значения гистограммы.</returns>
        public static double[] Histogram (double[] x, double min, double max, double eps, int n)
        {
            // A zero bin count returns null before x is touched.
            if (n == 0)
                return null;

            double[] z = new double[n];

            // h is the bin width. With min 0, max 10 and n 5, h = 2, so the value 3 gives r = 1.5
            // and lands in bin 1.
            double h = (max - min) / n;
            int m = x.Length;
            for (int i = 0; i < m; i++)
            {
                // When h is zero, which happens when min equals max, a value within eps of min
                // gets r = 0.0 and goes to the bin-0 test. Any other value gets -1.0 and is
                // skipped.
                double r = (h == 0.0) ? ((Math.Abs (x[i] - min) <= eps) ? 0.0 : -1.0) : (x[i] - min) / h;
                // The cast truncates toward zero, so every r strictly between -1 and 1 gives p =
                // 0. Values slightly below min therefore reach the bin-0 branch as well.
                int p = (int) r;
                
                if (p < 0 || p > n)
                    continue;

                // Bins 1 to n - 1 need no boundary test because r is already strictly inside the
                // range.
                if (p > 0 && p < n)
                {
                    z[p]++;
                    continue;
                }
                
                // For the edge bins, whether the value is counted depends on q, the value
                // Mathematics.Functions.Fraction returns for r, tested against eps.
                double q = Mathematics.Functions.Fraction (r);
                if (p == 0)
                {
                    // In bin 0, q must be non-negative or within eps of zero. The second test is
                    // what admits values a little below min.
                    if (q >= 0.0 || Math.Abs (q) < eps)
                        z[0]++;
                    continue;
                }

                // p == n covers r from n up to n + 1. The value max itself gives r = n exactly and
                // is counted in the last bin. In the example above, 10 gives r = 5, which goes
                // into bin 4 when q < eps.
                if (p == n && q < eps)
                    z[n - 1]++;
            }

            return z;
        }

        /// <summary>
        /// Гистограмма.
        /// </summary>
        /// <param name="x">Массив</param>
        /// <param name="eps">Точность.</param>
        /// <param name="n">Количество отрезков.</param>
        /// <returns>Значения гистограммы.</returns>
        public static double[] Histogram (double[] x, double eps, int n)
        {
            int m = x.Length;
            // An empty array returns null.
            if (m == 0)
                return null;

            // Both bounds start at x[0], so an element can never be both below min and above max;
            // the else-if is therefore enough.
            double min = x[0];
            double max = x[0];
            for (int i = 1; i < m; i++)
            {
                if (x[i] < min)
                    min = x[i];
                else if (x[i] > max)
                    max = x[i];
            }

            // Uses the data's own range, so when all values are equal h becomes zero and every
            // value is handled by the eps test against min.
            return Histogram (x, min, max, eps, n);
        }

        //стат. расспределения -------------------------------------

        /// <summary>
        /// Однородное расспределение.
        /// </summary>
        /// <param name="x1">Нижняя граница.</param>
        /// <param name="x2">Верхняя граница.</param>
        /// <param name="n">Количество делений.</param>
        /// <returns>Массив соответствующих значений.</returns>
        public static double[] Uniform (double x1, double x2, int n)
        {
            double[] z = new double[n];
            if (n == 0)
                return z;

            // A single point returns x1 alone, which also avoids dividing by n - 1 = 0.
            if (n == 1)
            {
                z[0] = x1;
                return z;
            }

            // n points evenly spaced, including both ends. x1 = 0, x2 = 1 and n = 5 give {0, 0.25,
            // 0.5, 0.75, 1}.
            double dx = (x2 - x1) / (n - 1);
            for (int i = 0; i < n; i++)
                z[i] = x1 + dx * i;
            
            return z;
        }

        /// <summary>
        /// Выбрать значения.
        /// </summary>
        /// <param name="x1">Нижняя граница.</param>
        /// <param name="x2">Верхняя граница.</param>
        /// <param name="x">Массив значений.</param>
        /// <returns>Выбранные значения.</returns>
        public static double[] Values (double x1, double x2, double[] x)
        {
            if (x == null)
                return null;

            int n = x.Length;
            double[] z = new double[n];

            int k = 0;
            // Keeps the elements in the closed interval from x1 to x2 in their original order. An
            // empty x gives an empty array, not null.
            for (int i = 0; i < n; i++)
                if (x[i] >= x1 && x[i] <= x2)
                {
                    z[k] = x[i];
                    k++;
                }

            // The array is resized only when some values were dropped.
            if (k < n)
                Array.Resize (ref z, k);

            return z;
        }

        //выборка позиций и ссылок --------------------------------

        /// <summary>
        /// Выборка значений по заданным номерам из массива.
        /// </summary>
        /// <param name="x">Массив значений.</param>
        /// <param name="n">Массив номеров.</param>
        /// <returns>Выбранные значения.</returns>
        public static double[] Items (double[] x, int[] n)
        {
            if (x == null)
                return null;

            if (n == null)
                return null;

            int m = n.Length;
            double[] z = new double[m];

            int c = 0;
            int k = x.Length;
            // Index values are used in the order given, so repeated indices repeat values.
            // Out-of-range indices, including negative ones, are skipped, and the result may be
            // shorter than n.
            for (int i = 0; i < m; i++)
            {
                int j = n[i];
                if (j >= 0 && j < k)
                {
                    z[c] = x[j];
                    c++;
                }
            }

            if (c < m)
                Array.Resize (ref z, c);

            return z;
        }

        //преобразование -------------------------------------------------

        /// <summary>
        /// Преобразовать матрицу в одномерный массив.
        /// </summary>
        /// <param name="x">Матрица</param>
        /// <returns>Одномерный массив.</returns>
        public static double[] ToArray (double[,] x)
        {
            if (x == null)
                return null;

            // Row-major flattening into x.Length = rows times columns slots. A 2 x 3 matrix gives
            // {x[0,0], x[0,1], x[0,2], x[1,0], x[1,1], x[1,2]}.
            double[] z = new double[x.Length];
            int m = x.GetLength (0);
            int n = x.GetLength (1);

            int r = 0;
            for (int i = 0; i < m; i++)
                for (int j = 0; j < n; j++)
                {
                    z[r] = x[i, j];
                    r++;
                }

            return z;
        }

        // статистика матричных массивов ================================

        /// <summary>
        /// Сортировка матрицы.
        /// </summary>
        /// <param name="column">Столбец.</param>
        /// <param name="order">Порядок сортировки. Убывающий, если -1. Возрастающий, если 1.</param>
        /// <param name="x">Матрица</param>
        /// <returns>Отсортированная матрица.</returns>
        public static double[,] Sort (int column, int order, double[,] x)
        {
            if (x == null)
                return null;

            int m = x.GetLength (0);
            if (m == 0)
                return null;

            int n = x.GetLength (1);
            if (n == 0)
                return null;

            Mathematics.LA.RMatrix u = new Mathematics.LA.RMatrix (x);
            // The key column is checked against the wrapped matrix's ColumnCount. Out of range it
            // throws before any sorting.
            if (column < 0 || column >= u.ColumnCount)
                throw new ArgumentException ("Error of matrix column number for Sort.");

            // The rows of z are reordered in place, and z is the array returned.
            double[,] z = new Mathematics.LA.RMatrix (u).Data;

            switch (order)
            {
            case -1: //в порядке убывания
                // Selection sort over rows keyed on the chosen column. Each pass finds the row
                // with the largest key at or after i.
                for (int i = 0; i <= m - 2; i++)
                {
                    double y = z[i, column];
                    int ind = i;
                    for (int j = i + 1; j < m; j++)
                        if (z[j, column] > y)
                        {
                            y = z[j, column];
                            ind = j;
                        }

                    // The whole row is swapped column by column, so each row keeps its values
                    // together. y is reused as the temporary for every column.
                    if (ind != i)
                        for (int k = 0; k < n; k++)
                        {
                            y = z[i, k];
                            z[i, k] = z[ind, k];
                            z[ind, k] = y;
                        }
                }
                break;

            case 1: //в порядке возрастания
                // Ascending mirror of the case above, moving the row with the smallest key to
                // position i on each pass.
                for (int i = 0; i <= m - 2; i++)
                {
                    double y = z[i, column];
                    int ind = i;
                    for (int j = i + 1; j < m; j++)
                        if (z[j, column] < y)
                        {
                            y = z[j, column];
                            ind = j;
                        }

                    if (ind != i)
                        for (int k = 0; k < n; k++)
                        {
                            y = z[i, k];
                            z[i, k] = z[ind, k];
                            z[ind, k] = y;
                        }
                }
                break;

            // Any order other than -1 or 1 throws after the null, empty and column checks.
            default:
                throw new ArgumentException ("Unsupported sorting order: " + order.ToString ());
            }

            return z;
        }

        /// <summary>
        /// Нечетная компонента матрицы. Четные строки удаляются.
        /// </summary>
        /// <param name="x">Матрица</param>
        /// <returns>Матрица с нечетными строками исходной матрицы.</returns>
        public static double[,] Odd (double[,] x)
        {
            if (x == null)
                return null;

            int m = x.GetLength (0);
            if (m == 0)
                return null;

            int n = x.GetLength (1);
            if (n == 0)
                return null;

            // Keeps rows 1, 3, 5 and so on, with m / 2 of them rounded down. A one-row matrix
            // gives a matrix with zero rows and n columns.
            int k = m >> 1;
            double[,] z = new double[k, n];
            int j = 1;  //index
            for (int i = 0; i < k; i++)
            {
                for (int r = 0; r < n; r++)
                    z[i, r] = x[j, r];
                j += 2;
            }

            return z;
        }

        /// <summary>
        /// Четная компонента матрицы. Нечетные строки удаляются.
        /// </summary>
        /// <param name="x">Матрица</param>
        /// <returns>Матрица с четными строками исходной матрицы.</returns>
        public static double[,] Even (double[,] x)
        {
            if (x == null)
                return null;

            int m = x.GetLength (0);
            if (m == 0)
                return null;

            int n = x.GetLength (1);
            if (n == 0)
                return null;

            // Keeps rows 0, 2, 4 and so on, with m / 2 of them rounded up, so Even and Odd split
            // the rows between them.
            int k = m >> 1;
            if ((m & 1) == 1)
                k++;

            double[,] z = new double[k, n];
            int j = 0;  //index
            for (int i = 0; i < k; i++)
            {
                for (int r = 0; r < n; r++)
                    z[i, r] = x[j, r];
                j += 2;
            }

            return z;
        }

        /// <summary>
        /// Степенное среднее, построчно.
        /// </summary>
        /// <param name="order">Порядок степенного среднего.</param>
        /// <param name="x">Матрица</param>
        /// <returns>Массив степенных средних строк исходной матрицы.</returns>
        public static double[] PowerMean (int order, double[,] x)
        {
            if (x == null)
                return null;

            int m = x.GetLength (0);
            if (m == 0)
                return null;

            double[] z = new double[m];
            Mathematics.LA.RMatrix tz = new Mathematics.LA.RMatrix (x);

            // Each row's values are passed to the one-dimensional PowerMean. An unsupported order
            // therefore throws on the first row.
            for (int i = 0; i < m; i++)
                z[i] = Mathematics.Statistics.Functions.PowerMean (order, tz.GetRow (i).Data);

            return z;
        }

        /// <summary>
        /// Медиана, построчно.
        /// </summary>
        /// <param name="x">Матрица</param>
        /// <returns>Массив медиан строк исходной матрицы.</returns>
        public static double[] Median (double[,] x)
        {
            if (x == null)
                return null;

            int m = x.GetLength (0);
            if (m == 0)
                return null;

            double[] z = new double[m];
            Mathematics.LA.RMatrix tz = new Mathematics.LA.RMatrix (x);

            // Row medians use the same partial-sort median as the one-dimensional overload, one
            // row at a time.
            for (int i = 0; i < m; i++)
                z[i] = Mathematics.Statistics.Functions.Median (tz.GetRow (i).Data);

            return z;
        }

        /// <summary>
        /// Отклонение, построчно.
        /// </summary>
        /// <param name="x">Матрица</param>
        /// <returns>Массив отклонений строк исходной матрицы.</returns>
        public static double[] Deviation (double[,] x)
        {
            if (x == null)
                return null;

            int m = x.GetLength (0);
            if (m == 0)
                return null;

            double[] z = new double[m];
            Mathematics.LA.RMatrix tz = new Mathematics.LA.RMatrix (x);

            // Population standard deviation per row, dividing by the column count.
            for (int i = 0; i < m; i++)
                z[i] = Mathematics.Statistics.Functions.Deviation (tz.GetRow (i).Data);

            return z;
        }

        /// <summary>
        /// Дисперсия, построчно.
        /// </summary>
        /// <param name="x">Матрица</param>
        /// <returns>Массив дисперсий строк исходной матрицы.</returns>
        public static double[] Variance (double[,] x)
        {
            if (x == null)
                return null;

            int m = x.GetLength (0);
            if (m == 0)
                return null;

            double[] z = new double[m];
            Mathematics.LA.RMatrix tz = new Mathematics.LA.RMatrix (x);

            // Population variance per row, dividing by the column count.
            for (int i = 0; i < m; i++)
                z[i] = Mathematics.Statistics.Functions.Variance (tz.GetRow (i).Data);

            return z;
        }

        /// <summary>
        /// Kорреляционный момент, построчно.
        /// </summary>
        /// <param name="x">Матрица</param>
        /// <param name="y">Матрица</param>
        /// <returns>Массив ковариаций.</returns>
        public static double[] Covariance (double[,] x, double[,] y)
        {
            if (x == null)
                return null;

            int m = x.GetLength (0);
            int k = y.GetLength (0);
            // Only row counts are compared here. A column mismatch is caught per row by the
            // one-dimensional Covariance, which throws.
            if (m != k)
                throw new ArgumentException ("Covariance requires matrices of same row number: " + k.ToString () + "<>" + m.ToString ());

            if (m == 0)
                return null;

            double[] z = new double[m];
            Mathematics.LA.RMatrix tx = new Mathematics.LA.RMatrix (x);
            Mathematics.LA.RMatrix ty = new Mathematics.LA.RMatrix (y);

            for (int i = 0; i < m; i++)
                z[i] = Mathematics.Statistics.Functions.Covariance (tx.GetRow (i).Data, ty.GetRow (i).Data);

            return z;
        }

        /// <summary>
        /// Мода, построчно.
        /// </summary>
        /// <param name="x">Матрица</param>
        /// <param name="precision">Требуемая точность.</param>
        /// <returns>Массив мод строк исходной матрицы.</returns>
        public static double[] Mode (double[,] x, double precision)
        {
            if (x == null)
                return null;

            int m = x.GetLength (0);
            if (m == 0)
                return null;

            double[] z = new double[m];
            Mathematics.LA.RMatrix tz = new Mathematics.LA.RMatrix (x);

            // Each row is grouped on its own with the same precision, so a row's result is its
            // most frequent group representative.
            for (int i = 0; i < m; i++)
                z[i] = Mathematics.Statistics.Functions.Mode (tz.GetRow (i).Data, precision);

            return z;
        }

        //гистограмм ---------------------------------------

        /// <summary>
        /// Гистограмма построчно для заданного интервала.
        /// </summary>
        /// <param name="x">Матрица</param>
        /// <param name="min">Нижняя граница.</param>
        /// <param name="max">Верхняя граница.</param>
        /// <param name="eps">Точность.</param>
        /// <param name="n">Количество отрезков.</param>
        /// <returns>Гистограмма.</returns>
        public static double[,] Histogram (double[,] x, double min, double max, double eps, int n)
        {
            // A null matrix or a zero bin count returns null, as do zero rows or zero columns
            // below.
            if (x == null || n == 0)
                return null;

            int m = x.GetLength (0);
            if (m == 0)
                return null;

            int k = x.GetLength (1);
            if (k == 0)
                return null;

            // z holds one row of n bin counts per input row. Each row's counts are written through
            // tz with SetRow, and z is what is returned.
            double[,] z = new double[m, n];
            Mathematics.LA.RMatrix tx = new Mathematics.LA.RMatrix (x);
            Mathematics.LA.RMatrix tz = new Mathematics.LA.RMatrix (z);

            for (int i = 0; i < m; i++)
            {
                // All rows share the same min and max, so bin i covers the same interval in every
                // row and the rows can be compared directly.
                double[] y = Mathematics.Statistics.Functions.Histogram (tx.GetRow (i).Data, min, max, eps, n);
                tz.SetRow (i, new Mathematics.LA.Vector (y));
            }

            return z;
        }

        /// <summary>
        /// Гистограмма построчно.
        /// </summary>
        /// <param name="x">Матрица</param>
        /// <param name="eps">Точность.</param>
        /// <param name="n">Количество отрезков.</param>
        /// <returns>Гистограмма.</returns>
        public static double[,] Histogram (double[,] x, double eps, int n)
        {
            if (x == null || n == 0)
                return null;

            int m = x.GetLength (0);
            if (m == 0)
                return null;

            int k = x.GetLength (1);
            if (k == 0)
                return null;

            double[,] z = new double[m, n];
            Mathematics.LA.RMatrix tx = new Mathematics.LA.RMatrix (x);
            Mathematics.LA.RMatrix tz = new Mathematics.LA.RMatrix (z);

            for (int i = 0; i < m; i++)
            {
                // Each row uses its own minimum and maximum, so the bin edges can differ from row
                // to row.
                double[] y = Mathematics.Statistics.Functions.Histogram (tx.GetRow (i).Data, eps, n);
                tz.SetRow (i, new Mathematics.LA.Vector (y));
            }

            return z;
        }

        //выборка позиций и ссылок ---------------------------

        /// <summary>
        /// Выборка значений построчно.
        /// </summary>
        /// <param name="x">Матрица</param>
        /// <param name="n">Массив номеров.</param>
        /// <returns>Матрица</returns>
        public static double[,] Items (double[,] x, int[] n)
        {
            if (x == null || n == null)
                return null;

            int m = x.GetLength (0);
            if (m == 0)
                return null;

            int k = x.GetLength (1);
            if (k == 0)
                return null;

            // k is reused as the number of requested indices, which sets the result width. Rows
            // where some indices were out of range give shorter vectors to SetRow.
            k = n.Length;
            double[,] z = new double[m, k];
            Mathematics.LA.RMatrix tx = new Mathematics.LA.RMatrix (x);
            Mathematics.LA.RMatrix tz = new Mathematics.LA.RMatrix (z);

            for (int i = 0; i < m; i++)
            {
                // The same index list is applied to every row through the one-dimensional Items.
                double[] y = Mathematics.Statistics.Functions.Items (tx.GetRow (i).Data, n);
                tz.SetRow (i, new Mathematics.LA.Vector (y));
            }

            return z;
        }
    }
}
