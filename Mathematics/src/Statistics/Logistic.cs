using System;

namespace Mathematics.Statistics
{
    /// <summary>
    /// Логистическое распределение.
    /// </summary>
	public sealed class Logistic : Distribution
	{
		private double FMu;                 //параметр распределения
		private double FS;                  //параметр распределения

        /// <summary>
        /// Mu.
        /// </summary>
        public double Mu
        {
            get {return FMu;}
        }

        /// <summary>
        /// S.
        /// </summary>
        public double S
        {
            get {return FS;}
        }

        //реализация ------------------------------------------------

        /// <summary>
		/// Конструктор распределения.
		/// </summary>
		public Logistic (double mu, double s)
		{
			FMu = mu;
			FS = s;
		}

		//плотность вероятности (дифференциальная функция распределения)
		public override double PDF (double x)
		{
			// Uses the S property, which reads FS; a large negative z overflows e to infinity, and
			// PDF then gives NaN from inf/inf.
			double e = Math.Exp (-(x - FMu) / S);
			return e / (S * (Mathematics.Functions.Square (1.0 + e)));
		}

		//интегральная функция распределения
		public override double CDF (double x)
		{
			double e = Math.Exp (-(x - FMu) / S);
			return 1.0 / (1.0 + e);
		}

		//квантильная функция (обратная интегральная функции распределения)
		public override double Quantile (double p)
		{
			// Logit inverse: p=0.5 gives Mu, while p=0 or 1 give infinite values.
			return FMu + FS * Math.Log (p / (1.0 - p));
		}

		//математическое ожидание
		public override double Mean ()
		{
			return FMu;		
		}

		//медиана
		public override double Median () 
		{
			return FMu;
		}

		//мода
		public override double Mode () 
		{
			return FMu;
		}

		//дисперсия
		public override double Variance () 
		{
			return Mathematics.Functions.Square (Math.PI * FS) / 3.0;
		}

		//эксцесс (куртосис)
		public override double Kurtosis ()
		{
			// Excess kurtosis 6/5.
			return 6.0 / 5.0;
		}

		//ассиметрия
		public override double Skewness ()
		{
			return 0.0;
		}
	}
}
