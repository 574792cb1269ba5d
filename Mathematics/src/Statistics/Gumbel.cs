using System;

namespace Mathematics.Statistics
{
    /// <summary>
    /// Распределение Гумбеля.
    /// </summary>
	public sealed class Gumbel : Distribution
	{
		private double FMu;                 //параметр распределения
		private double FBeta;               //параметр распределения

        /// <summary>
        /// Mu.
        /// </summary>
        public double Mu
        {
            get {return FMu;}
        }

        /// <summary>
        /// Beta.
        /// </summary>
        public double Beta
        {
            get {return FBeta;}
        }

        //реализация ------------------------------------------------

        /// <summary>
		/// Конструктор распределения.
		/// </summary>
		public Gumbel (double mu, double beta)
		{
			FMu = mu;
			FBeta = beta;
		}
		
		//плотность вероятности (дифференциальная функция распределения)
		public override double PDF (double x)
		{
			double z = (x - FMu) / FBeta;
			return Math.Exp (-(z + Math.Exp (-z))) / FBeta;
		}

		//интегральная функция распределения
		public override double CDF (double x)
		{
			return Math.Exp (-Math.Exp (-(x - FMu) / FBeta));
		}

		//квантильная функция (обратная интегральная функции распределения)
		public override double Quantile (double p)
		{
			return FMu - FBeta * Math.Log (-Math.Log (p));
		}

		//математическое ожидание
		public override double Mean ()
		{
			// 0.5772 is the Euler-Mascheroni constant, truncated to four places.
			return FMu + FBeta * 0.5772;		
		}

		//медиана
		public override double Median () 
		{
			return FMu - FBeta * Math.Log (Math.Log (2.0));
		}

		//мода
		public override double Mode () 
		{
			return FMu;
		}

		//дисперсия
		public override double Variance () 
		{
			return Mathematics.Functions.Square (Math.PI * FBeta) / 6.0;
		}

		//эксцесс (куртосис)
		public override double Kurtosis ()
		{
			return 2.4;	
		}

		//ассиметрия
		public override double Skewness ()
		{
			// Skewness and excess kurtosis are rounded constants, independent of parameters.
			return 1.14;
		}
	}
}
