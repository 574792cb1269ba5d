using System;

namespace Mathematics.Statistics
{
    /// <summary>
    /// Экспоненциальное распределение.
    /// </summary>
	public sealed class Exponential : Distribution
	{
		private double FLambda;             //параметр распределения

        /// <summary>
        /// Lambda.
        /// </summary>
        public double Lambda
        {
            get {return FLambda;}
        }

        //реализация ------------------------------------------------------

        /// <summary>
		/// Конструктор распределения.
		/// </summary>
		public Exponential (double lambda)
		{
			FLambda = lambda;
		}
		
		//плотность вероятности (дифференциальная функция распределения)
		public override double PDF (double x)
		{
			if (x < 0.0) return 0.0;
			return FLambda * Math.Exp (-FLambda * x);
		}

		//интегральная функция распределения
		public override double CDF (double x)
		{
			// For x<0 the CDF and the PDF are both zero.
			if (x < 0.0) return 0.0;
			return 1.0 - Math.Exp (-FLambda * x);
		}

		//квантильная функция (обратная интегральная функции распределения)
		public override double Quantile (double p)
		{
			return -Math.Log (1.0 - p) / FLambda;
		}

		//генерировать случайное значение из данного распределения
		//https://ru.wikipedia.org/wiki/Экспоненциальное_распределение
		public override double Random ()
		{
			double r = _ur.NextDouble ();
			// Uses r directly instead of 1-r, since both are uniform; r=0 gives an infinite value.
			return -Math.Log (r) / FLambda;
		}

		//математическое ожидание
		public override double Mean ()
		{
			return 1.0 / FLambda;		
		}

		//медиана
		public override double Median () 
		{
			return Math.Log (2.0) / FLambda;
		}

		//мода
		public override double Mode () 
		{
			return 0.0;
		}

		//дисперсия
		public override double Variance () 
		{
			return 1.0 / (Mathematics.Functions.Square (FLambda));
		}

		//эксцесс (куртосис)
		public override double Kurtosis ()
		{
			return 6.0;	
		}

		//ассиметрия
		public override double Skewness ()
		{
			return 2.0;
		}
	}
}
