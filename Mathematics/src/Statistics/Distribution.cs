using System;

namespace Mathematics.Statistics
{
    /// <summary>
    /// Базовый класс для распределений.
    /// </summary>
    abstract public class Distribution
	{
		/// <summary>
		/// A shared uniform source for inverse-transform sampling in Random(); each instance has
		/// its own Random seeded by the clock.
		/// </summary>
		protected Random _ur;
        
        /// <summary>
		/// Плотность вероятности (дифференциальная функция распределения).
		/// </summary>
		/// <param name="x">Случайная величина.</param>
		/// <returns>Значение в точке.</returns>
		abstract public double PDF (double x);

		/// <summary>
		/// Интегральная функция распределения.
		/// </summary>
		/// <param name="x">Случайная величина.</param>
		/// <returns>Значение в точке.</returns>
		abstract public double CDF (double x);

		/// <summary>
		/// Квантильная функция (обратная интегральная функции распределения).
		/// </summary>
		/// <param name="p">Вероятность.</param>
		/// <returns>Значение для вероятности.</returns>
		abstract public double Quantile (double p);

		/// <summary>
		/// Математическое ожидание.
        /// <para/>
		/// A <see href="http://en.wikipedia.org/wiki/Expected_value">Wikipedia reference</see> for the expected value definition.
		/// </summary>
		abstract public double Mean ();

		/// <summary>
		/// Медиана.
        /// <para/>
		/// A <see href="http://en.wikipedia.org/wiki/Median">Wikipedia reference</see> for the median definition.
		/// </summary>
		abstract public double Median ();

		/// <summary>
		/// Мода.
        /// <para/>
		/// A <see href="http://en.wikipedia.org/wiki/Mode_%28statistics%29">Wikipedia reference</see> for the mode definition.
		/// </summary>
		abstract public double Mode ();

		/// <summary>
		/// Дисперсия.
		/// </summary>
		abstract public double Variance ();

		/// <summary>
		/// Асимметрия.
        /// <para/>
		/// A <see href="http://en.wikipedia.org/wiki/Skewness">Wikipedia reference</see> for the skewness definition.
		/// </summary>
		abstract public double Skewness ();

		/// <summary>
		/// Куртосис (эксцесс).
		/// </summary>
		abstract public double Kurtosis ();

		/// <summary>
		/// Конструктор распределения.
		/// </summary>
		public Distribution ()
		{
			_ur = new Random ();
		}

		/// <summary>
		/// Генерировать массив значений.
		/// </summary>
		/// <returns>Соответствующие значения PDF.</returns>
		public virtual double[] GeneratePDF (double x1, double x2, int n)
		{
			double[] xx = new double[n];
			
            if (n == 0)
                return xx;

            // Grid includes both ends; n=1 divides by zero and yields x1 + 0*dx only if dx is
            // finite, otherwise NaN.
            double dx = (x2 - x1) / (n - 1);
            for (int i = 0; i < n; i++)
            {
				double xi = x1 + i * dx;
                xx[i] = PDF (xi);
            }

			return xx;
		}
		
		/// <summary>
		/// Генерировать массив значений.
		/// </summary>
		/// <returns>Соответствующие значения CDF.</returns>
		public virtual double[] GenerateCDF (double x1, double x2, int n)
		{
			double[] xx = new double[n];

			if (n == 0)
				return xx;

			double dx = (x2 - x1) / (n - 1);
            for (int i = 0; i < n; i++)
            {
				double xi = x1 + i * dx;
                xx[i] = CDF (xi);
            }

			return xx;
		}

		/// <summary>
		/// Генерировать массив значений.
		/// </summary>
		/// <returns>Соответсвующие значения Quantile.</returns>
		public virtual double[] GenerateQuantile (double p1, double p2, int n)
		{
			double[] xx = new double[n];
			
            if (n == 0)
                return xx;

            double dp = (p2 - p1) / (n - 1);
            for (int i = 0; i < n; i++)
            {
				double pi = p1 + i * dp;
                xx[i] = Quantile (pi);
            }

			return xx;
		}
		
		/// <summary>
		/// Генерировать случайное значение.
		/// </summary>
		/// <returns>Случайное значение по распределению.</returns>
		virtual public double Random ()
		{
			// NextDouble is in [0,1), so p can be 0; Quantile(0) may be infinite for unbounded
			// distributions.
			double p = _ur.NextDouble ();
			return Quantile (p);
		}

		/// <summary>
		/// Генерировать массив случайных значений.
		/// </summary>
		/// <returns>Случайные значения по распределению.</returns>
		public virtual double[] GenerateRnd (int n)
		{
			double[] xx = new double[n];
			
            if (n == 0)
                return xx;

            for (int i = 0; i < n; i++)
                xx[i] = Random ();

			return xx;
		}

		/// <summary>
		/// Генерировать массив случайных значений.
		/// </summary>
		/// <returns>Случайные значения по распределению.</returns>
		public virtual double[] GenerateRnd (double x1, double x2, int n)
		{
			double[] xx = new double[n];
			
            if (n == 0)
                return xx;

            int j = 0;
			// Rejection loop: it never ends if the range [x1,x2] has no probability mass, since
			// only accepted draws advance j.
			while (j < n)
			{
				double p = Random ();
                if (p >= x1 && p <= x2)
                {
                    xx[j] = p;
                    j++;
                }
			}

			return xx;
		}
	}
}
