using System;

namespace Mathematics.Statistics
{
    /// <summary>
    /// Гауссово распределение.
    /// </summary>
	public sealed class Gauss : Distribution
	{
        /// <summary>
        /// A static counter gives each instance a distinct seed for its second stream, so u and v
        /// come from different generators. This counter is not thread-safe.
        /// </summary>
        private static int _gseed = 1;
        private Random _vr;
		private double FMu;                  //параметр распределения
		private double FSigma;              //параметр распределения
		private double FSigma2;             //дисперсия
		private double FA;                  //коэффициент пропорциональности

        /// <summary>
        /// Mu.
        /// </summary>
        public double Mu
        {
            get {return FMu;}
        }

        /// <summary>
        /// Sigma.
        /// </summary>
        public double Sigma
        {
            get {return FSigma;}
        }

        /// <summary>
        /// Sigma2.
        /// </summary>
        public double Sigma2
        {
            get {return FSigma2;}
        }

        //реализация --------------------------------------------------

        /// <summary>
		/// Конструктор распределения.
		/// </summary>
		public Gauss (double mu, double sigma)
		{
			_vr = new Random (_gseed++);
			FMu = mu;
			FSigma = sigma;
			FSigma2 = FSigma * FSigma;
			// Normalizing constant 1/sqrt(2*pi*sigma^2), computed once: for sigma=1 it is about
			// 0.3989.
			FA = 1.0 / Math.Sqrt (2.0 * Math.PI * FSigma2);
		}

		//плотность вероятности (дифференциальная функция распределения)
		public override double PDF (double x)
		{
            return FA * Math.Exp (-0.5 / FSigma2 * Mathematics.Functions.Square (x - FMu));
		}

		//интегральная функция распределения
		public override double CDF (double x)
		{
			return 0.5 * (1.0 + Special.Error.Erf ((x - FMu) / Math.Sqrt (2.0 * FSigma2)));
		}

		//квантильная функция (обратная интегральная функции распределения)
		public override double Quantile (double p)
		{
			// Maps p in (0,1) to the argument of the inverse erf on (-1,1); p=0.5 gives Mu.
			return FMu + FSigma * Math.Sqrt (2.0) * Special.Error.Erfi (2.0 * p - 1.0);
		}

		//генерировать случайное значение из данного распределения
		public override double Random ()
		{
			//https://ru.wikipedia.org/wiki/Метод_Бокса_—_Мюллера

			double u = _ur.NextDouble ();
			double v = _vr.NextDouble ();
			// One Box-Muller output: u=0 gives log(0), an infinite value.
			return FMu + FSigma * Math.Sqrt (-2.0 * Math.Log (u)) * Math.Cos (2.0 * Math.PI * v);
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
			return (FSigma2);
		}

		//эксцесс (куртосис)
		public override double Kurtosis ()
		{
			return 0.0;
		}

		//ассиметрия
		public override double Skewness ()
		{
			return 0.0;
		}
	}
}
