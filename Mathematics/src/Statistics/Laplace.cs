using System;

namespace Mathematics.Statistics
{
    /// <summary>
    /// Распределение Лапласа.
    /// </summary>
	public sealed class Laplace : Distribution
	{
		private double FMu;                 //параметр распределения
		private double FB;                  //параметр распределения

        /// <summary>
        /// Mu.
        /// </summary>
        public double Mu
        {
            get {return FMu;}
        }

        /// <summary>
        /// B.
        /// </summary>
        public double B
        {
            get {return FB;}
        }

        //реализация --------------------------------------------------

        /// <summary>
		/// Конструктор распределения.
		/// </summary>
		public Laplace (double mu, double b)
		{
			FMu = mu;
			FB = b;
		}

		//плотность вероятности (дифференциальная функция распределения)
		public override double PDF (double x)
		{
			return 1.0 / (2.0 * FB) * Math.Exp (-Math.Abs (x - FMu) / FB);
		}

		//интегральная функция распределения
		public override double CDF (double x)
		{
			double y;
			if (x <= FMu)
				y = 0.5 * Math.Exp ((x - FMu) / FB);
			else
				y = 1.0 - 0.5 * Math.Exp (-(x - FMu) / FB);
			return y;
		}

		//квантильная функция (обратная интегральная функции распределения)
		public override double Quantile (double p)
		{
			// Inverse of the two-branch CDF; the sign selects the side of Mu. p=0.5 gives Mu, and
			// p=0 gives log(0).
			return FMu - FB * Math.Sign (p - 0.5) * Math.Log (1.0 - 2.0 * Math.Abs (p - 0.5));
		}

		//генерировать случайное значение из данного распределения
		public override double Random ()
		{
			double p = _ur.NextDouble ();
			p -= 0.5;
			// Same formula as Quantile applied to a uniform draw; NextDouble=0 makes p=-0.5 and
			// log(0).
			return FMu - FB * Math.Sign (p) * Math.Log (1.0 - 2.0 * Math.Abs (p));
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
			return 2.0 * Mathematics.Functions.Square (FB);
		}

		//эксцесс (куртосис)
		public override double Kurtosis ()
		{
			// Excess kurtosis (the normal gives 0), matching the Gauss convention.
			return 3.0;
		}

		//ассиметрия
		public override double Skewness ()
		{
			return 0.0;
		}
	}
}
