using System;

namespace Mathematics.Statistics
{
    /// <summary>
    /// Распределение Стьюдента.
    /// </summary>
	public sealed class Student : Distribution
	{
		private double FNu;                 //параметр распределения

        /// <summary>
        /// Nu.
        /// </summary>
        public double Nu
        {
            get {return FNu;}
        }

        //реализация ------------------------------------------------

        /// <summary>
		/// Конструктор распределения.
		/// </summary>
		public Student (double nu)
		{
			FNu = nu;
		}
		
		//плотность вероятности (дифференциальная функция распределения)
		public override double PDF (double x)
		{
            // The Gamma-ratio form can overflow for large Nu before the division, even when the
            // ratio itself is moderate.
            return Special.Gamma.F (0.5 * (FNu + 1.0)) / (Math.Sqrt (Math.PI * FNu) * Special.Gamma.F (0.5 * FNu)) * Math.Pow (1.0 + x * x / FNu, -0.5 * (FNu + 1.0));
		}

		//интегральная функция распределения
		public override double CDF (double x)
		{
			return MathNet.Numerics.Distributions.StudentT.CDF (0.0, 1.0, FNu, x);
		}

		//квантильная функция (обратная интегральная функции распределения)
		public override double Quantile (double p)
		{
			return MathNet.Numerics.Distributions.StudentT.InvCDF (0.0, 1.0, FNu, p);
		}

		//генерировать случайное значение из данного распределения
		//https://ru.wikipedia.org/wiki/Распределение_Стьюдента
		public override double Random ()
		{
			return base.Random ();
		}

		//математическое ожидание
		public override double Mean ()
		{
			if (FNu > 1.0)
				return 0.0;
			return Double.NaN;		
		}

		//медиана
		public override double Median () 
		{
			return 0.0;
		}

		//мода
		public override double Mode () 
		{
			return 0.0;
		}

		//дисперсия
		public override double Variance () 
		{
			// The variance exists only for Nu>2; for 1<Nu<=2 it is infinite, and below that it is
			// undefined.
			if (FNu > 2.0)
				return FNu / (FNu - 2.0);
			else if (FNu > 1.0)
				return Double.PositiveInfinity; 
			return Double.NaN;
		}

		//эксцесс (куртосис)
		public override double Kurtosis ()
		{
			// Excess kurtosis: finite for Nu>4, infinite for 2<Nu<=4, otherwise undefined.
			if (FNu > 4.0)
				return 6.0 / (FNu - 4.0);
			else if (FNu > 2.0)
				return Double.PositiveInfinity;
			return Double.NaN;
		}

		//ассиметрия
		public override double Skewness ()
		{
			if (FNu > 3.0)
				return 0.0;
			return Double.NaN;
		}
	}
}
