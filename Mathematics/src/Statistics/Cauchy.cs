using System;

namespace Mathematics.Statistics
{
    /// <summary>
    /// Распределение Коши.
    /// </summary>
	public sealed class Cauchy : Distribution
	{
		private double FX0;                 //параметр распределения
		private double FGamma;              //параметр распределения

        /// <summary>
        /// X0.
        /// </summary>
        public double X0
        {
            get {return FX0;}
        }

        /// <summary>
        /// Gamma.
        /// </summary>
        public double Gamma
        {
            get {return FGamma;}
        }

        //реализация -------------------------------------------------

        /// <summary>
		/// Конструктор распределения.
		/// </summary>
		public Cauchy (double x0, double gamma)
		{
			FX0 = x0;
			FGamma = gamma;
		}

		//плотность вероятности (дифференциальная функция распределения)
		public override double PDF (double x)
		{
			return 1.0 / (Math.PI * FGamma * (1.0 + Mathematics.Functions.Square ((x - FX0) / FGamma)));
		}

		//интегральная функция распределения
		public override double CDF (double x)
		{
			// Arctangent form: x=X0 gives 0.5, and the result tends to 0 and 1 at the ends.
			return 1.0 / Math.PI * Math.Atan ((x - FX0) / FGamma) + 0.5;
		}

		//квантильная функция (обратная интегральная функции распределения)
		public override double Quantile (double p)
		{
			// Tangent of pi*(p-0.5) blows up as p nears 0 or 1.
			return FX0 + FGamma * Math.Tan (Math.PI * (p - 0.5));
		}

		//математическое ожидание
        //https://en.wikipedia.org/wiki/Cauchy_distribution
		public override double Mean ()
		{
			// The moments are undefined for this distribution, so NaN is returned instead of a
			// number.
			return Double.NaN;
		}

		//медиана
		public override double Median () 
		{
			return FX0;
		}

		//мода
		public override double Mode () 
		{
			return FX0;
		}

		//дисперсия
        //https://en.wikipedia.org/wiki/Cauchy_distribution
		public override double Variance () 
		{
			return Double.NaN;
		}

		//эксцесс (куртосис)
        //https://en.wikipedia.org/wiki/Cauchy_distribution
		public override double Kurtosis ()
		{
			return Double.NaN;
		}

		//ассиметрия
        //https://en.wikipedia.org/wiki/Cauchy_distribution
		public override double Skewness ()
		{
			return Double.NaN;
		}
	}
}
