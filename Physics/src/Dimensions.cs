using System;

namespace Physics
{
	/// <summary>
	/// Dimension being a base dimension, e.g. length, mass, time
	/// </summary>
	public struct ExponentDimension
	{
        /// <summary>
        /// Base dimension
        /// </summary>
		public PhysicalDimension Base;

        /// <summary>
        /// Dimension exponent
        /// </summary>
		public int Exponent;

        /// <summary>
        /// Multiplication operator
        /// </summary>
        /// <param name="x">First input</param>
        /// <param name="y">Second input</param>
        /// <returns>Multiplied results</returns>
		/// <exception cref="Physics.DifferentDimensionsException">If dimensions are not equal</exception>
		public static ExponentDimension operator *( ExponentDimension x, ExponentDimension y )
		{
			// Exponents can only be combined for the same base, so a mismatch throws instead of
			// producing a mixed result.
			if ( x.Base != y.Base )
			{
				throw new DifferentDimensionsException( Symbols.DifferentDimensionsError );
			}
			ExponentDimension rResult;
			rResult.Base = x.Base;
			// The dimensionless exponent is pinned to 1 whatever the inputs are. That keeps it a
			// marker rather than a count.
			if ( rResult.Base == PhysicalDimension.Dimensionless )
			{
				rResult.Exponent = 1;
			}
			else
			{
				rResult.Exponent = x.Exponent + y.Exponent;
			}
			
			return rResult;
		}

        /// <summary>
        /// Division operator
        /// </summary>
        /// <param name="x">First input</param>
        /// <param name="y">Second input</param>
        /// <returns>Divided results</returns>
		/// <exception cref="Physics.DifferentDimensionsException">If dimensions are not equal</exception>
		public static ExponentDimension operator /( ExponentDimension x, ExponentDimension y )
		{
			if ( x.Base != y.Base )
			{
				throw new DifferentDimensionsException( Symbols.DifferentDimensionsError );
			}
			ExponentDimension rResult;
			rResult.Base = x.Base;
            // Follows the same rule as multiplication: dimensionless stays at exponent 1, so 1/1
            // does not drop to 0.
            if (rResult.Base == PhysicalDimension.Dimensionless)
            {
                rResult.Exponent = 1;
            }
            else
            {
                rResult.Exponent = x.Exponent - y.Exponent;
            }

            return rResult;
		}
	}

    /// <summary>
    /// Physical dimension
    /// </summary>
	public class Dimension
	{
        /// <summary>
        /// Dimensionless dimension
        /// </summary>
		public static readonly Dimension Dimensionless = new Dimension( PhysicalDimension.Dimensionless );

        /// <summary>
        /// Length dimension
        /// </summary>
		public static readonly Dimension Length = new Dimension( PhysicalDimension.Length );

        /// <summary>
        /// Time dimension
        /// </summary>
		public static readonly Dimension Time = new Dimension( PhysicalDimension.Time );

        /// <summary>
        /// Mass dimension
        /// </summary>
		public static readonly Dimension Mass = new Dimension( PhysicalDimension.Mass );

        /// <summary>
        /// Temperature dimension
        /// </summary>
		public static readonly Dimension Temperature = new Dimension( PhysicalDimension.Temperature );

        /// <summary>
        /// Electric current dimension
        /// </summary>
		public static readonly Dimension ElectricCurrent = new Dimension( PhysicalDimension.ElectricCurrent );

        /// <summary>
        /// Amount of substance dimension
        /// </summary>
		public static readonly Dimension AmountOfSubstance = new Dimension( PhysicalDimension.AmountOfSubstance );

        /// <summary>
        /// Luminous intensity dimension
        /// </summary>
		public static readonly Dimension LuminousIntensity = new Dimension( PhysicalDimension.LuminousIntensity );

        /// <summary>
        /// Information dimension
        /// </summary>
		public static readonly Dimension Information = new Dimension( PhysicalDimension.Information );

        /// <summary>
        /// Plane angle dimension
        /// </summary>
		public static readonly Dimension PlaneAngle = new Dimension( PhysicalDimension.PlaneAngle );

        /// <summary>
        /// Solid angle dimension
        /// </summary>
		public static readonly Dimension SolidAngle = new Dimension( PhysicalDimension.SolidAngle );

        /// <summary>
        /// Base dimensions array
        /// </summary>
		public static readonly Dimension[] BaseDimensions = { Dimensionless, Length, Time, Mass, Temperature, ElectricCurrent, AmountOfSubstance, LuminousIntensity, Information, PlaneAngle, SolidAngle };

        /// <summary>
        /// Dimension exponents
        /// </summary>
		private int[] fExponents;

        /// <summary>
        /// Check if dimension is virtual only
        /// </summary>
        /// <returns>If dimension is virtual only</returns>
        protected bool VirtualOnly()
        {
            // Index 0 is the dimensionless marker and is skipped. An all-zero dimension therefore
            // counts as virtual-only.
            int tLength = fExponents.Length;
            for (int tIndex = 1; tIndex < tLength; tIndex++)
            {
                if ((fExponents[tIndex] != 0) && !IsVirtual((PhysicalDimension)tIndex))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Dimension exponents
        /// </summary>
        public int[] Exponents
        {
            get
            {
                return fExponents;
            }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
		public Dimension()
		{
			// The array length comes from Symbols.ZeroDimensionExponents, so every Dimension built
			// here has the same slot count. The loops in the operators depend on that.
			fExponents = new int[ Symbols.ZeroDimensionExponents.Length ];
		}

        /// <summary>
        /// Base dimension constructor
        /// </summary>
        /// <param name="aBase">Base dimension</param>
		public Dimension( PhysicalDimension aBase ) : this()
		{
			// Also leaves slot 0 at 0 for a real base. Dimensionless alone sets slot 0 to 1.
			fExponents[ (int)aBase ] = 1;
		}

        /// <summary>
        /// Get dimension's exponent
        /// </summary>
        /// <param name="index">Dimension's index</param>
        /// <returns>Dimension's exponent</returns>
		public int this[PhysicalDimension index]
		{
			get
			{
				return fExponents[(int)index];
			}
		}

        /// <summary>
        /// Equality operator
        /// </summary>
        /// <param name="x">First input</param>
        /// <param name="y">Second input</param>
        /// <returns>If first input equal to second input</returns>
		public static bool operator == ( Dimension x, Dimension y )
		{
            // Casting to object stops == from calling itself recursively.
            if ((object)x == null && (object)y == null)
            {
                return true;
            }
            if ((object)x == null || (object)y == null)
            {
                return false;
            }
            int tLength = x.Exponents.Length;
			// Starts at 1, so the dimensionless slot is ignored. Dimensionless (slot0=1) and an
			// empty Dimension() (slot0=0) compare equal.
			for ( int tIndex = 1; tIndex < tLength; tIndex++ )
			{
				if ( x.Exponents[ tIndex ] != y.Exponents[ tIndex ] )
				{
					return false;
				}
			}
			return true;
		}

        /// <summary>
        /// Compatibility operator
        /// </summary>
        /// <param name="x">First input</param>
        /// <param name="y">Second input</param>
        /// <returns>Are input dimensions compatible?</returns>
        public static bool Compatible(Dimension x, Dimension y)
        {
            if ((object)x == null && (object)y == null)
            {
                return true;
            }
            if ((object)x == null || (object)y == null)
            {
                return false;
            }
            // When both sides carry only virtual bases, those bases must match exactly. For
            // example, PlaneAngle is not compatible with SolidAngle.
            if (x.VirtualOnly() && y.VirtualOnly())
            {
                return x == y;
            }

            int tLength = x.Exponents.Length;
            // Otherwise, differences in virtual slots are tolerated. If PlaneAngle is virtual,
            // L·angle counts as compatible with L.
            for (int tIndex = 1; tIndex < tLength; tIndex++)
            {
                if (x.Exponents[tIndex] != y.Exponents[tIndex] && !IsVirtual((PhysicalDimension)tIndex))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Inequality operator
        /// </summary>
        /// <param name="x">First input</param>
        /// <param name="y">Second input</param>
        /// <returns>First input not equal to second input?</returns>
        public static bool operator !=(Dimension x, Dimension y)
		{
			return !( x == y );
		}

        /// <summary>
        /// Equality
        /// </summary>
        /// <param name="obj">Dimension (otherwise returns <b>False</b>)</param>
        /// <returns>Equal to parameter?</returns>
		public override bool Equals(object obj)
		{
			return (this == (obj as Dimension));
		}

        /// <summary>
        /// Get hash code
        /// </summary>
        /// <returns>Hash code</returns>
		public override int GetHashCode()
		{
			// Built from the exponents that Equals compares, leaving out the virtual ones, so that
			// compatible dimensions hash alike too.
			int tHash = 0;
			for ( int tIndex = 1; tIndex < fExponents.Length; tIndex++ )
			{
				if ( !IsVirtual( (PhysicalDimension)tIndex ) )
				{
					tHash = tHash * 31 + fExponents[ tIndex ];
				}
			}
			return tHash;
		}

        /// <summary>
        /// Multiplication operator
        /// </summary>
        /// <param name="x">First input</param>
        /// <param name="y">Second input</param>
        /// <returns>Multiplied results</returns>
		public static Dimension operator *( Dimension x, Dimension y )
		{
			Dimension rResult = new Dimension();
			// Replaces the array the constructor already allocated with a fresh one of the same
			// length.
			rResult.fExponents = new int[ Symbols.ZeroDimensionExponents.Length ];
			for (int tIndex = 0; tIndex < x.Exponents.Length; tIndex++)
			{
				rResult.fExponents[ tIndex ] = x.Exponents[ tIndex ] + y.Exponents[ tIndex ];
			}
			// Pins the dimensionless marker back to 1 after summing. Without this, 1·1 would give
			// 2.
			if ( rResult.fExponents[0] != 0 )
			{
				rResult.fExponents[0] = 1;
			}
			return rResult;
		}

        /// <summary>
        /// Division operator
        /// </summary>
        /// <param name="x">First input</param>
        /// <param name="y">Second input</param>
        /// <returns>Divided results</returns>
        public static Dimension operator /( Dimension x, Dimension y )
		{
			Dimension rResult = new Dimension();
			rResult.fExponents = new int[ Symbols.ZeroDimensionExponents.Length ];
			for (int tIndex = 0; tIndex < x.Exponents.Length; tIndex++)
			{
				rResult.fExponents[ tIndex ] = x.Exponents[ tIndex ] - y.Exponents[ tIndex ];
			}
			// Division can leave slot 0 at 0 (1/1) or at -1. Only nonzero values are reset to 1,
			// so 1/1 stays 0 here.
			if ( rResult.fExponents[0] != 0 )
			{
				rResult.fExponents[0] = 1;
			}
			return rResult;
		}

        /// <summary>
        /// Exponentiation operator
        /// </summary>
        /// <param name="x">Dimension input</param>
        /// <param name="y">Integer input</param>
        /// <returns>Dimension to the power of integer</returns>
		public static Dimension operator ^ ( Dimension x, int y )
		{
			return Power( x, y );
		}

		/// <summary>
		/// Starts from dimensionless and multiplies or divides |y| times. For example, L^-2 = 1/L/L
		/// gives exponents [0,-2,...]. y = 0 returns Dimensionless unchanged.
		/// </summary>
		public static Dimension Power( Dimension x, int y )
		{
			Dimension rResult = new Dimension( PhysicalDimension.Dimensionless );
			if ( y > 0 )
			{
				for ( int tIndex = 1; tIndex <= y; tIndex++ )
				{
					rResult *= x;
				}
			}
			else
			{
				for ( int tIndex = -1; tIndex >= y; tIndex-- )
				{
					rResult /= x;
				}
			}
			return rResult;
		}

		/// <summary>
		/// Builds "numerator/denominator" text from the exponent signs. L·T^-2 becomes the length
		/// symbol over the time symbol with UnitExponentSign and 2.
		/// </summary>
		public static implicit operator string( Dimension x )
		{
			string n = "";
			string d = "";
			// Slot 0 is skipped in the loop body, so the dimensionless marker never shows up in
			// the text.
			for ( int tIndex = 0; tIndex < x.Exponents.Length; tIndex++ )
			{
				if ( tIndex != 0 )
				{
					int tOneExponent = x.fExponents[ tIndex ];
					if ( tOneExponent > 0 )
					{
						switch ( tOneExponent )
						{
							case 1:
								n = n + Symbols.DimensionSymbols[ tIndex ] + Symbols.UnitSeparationSign;
								break;
							default:
								n = n + Symbols.DimensionSymbols[ tIndex ] + Symbols.UnitExponentSign + tOneExponent.ToString() + Symbols.UnitSeparationSign;
								break;
						}
					}
					else if ( tOneExponent < 0 )
					{
						switch ( tOneExponent )
						{
							case -1:
								d = d + Symbols.DimensionSymbols[ tIndex ] + Symbols.UnitSeparationSign;
								break;
							default:
								// The denominator writes the absolute value, because the fraction
								// sign already expresses the negative sign.
								d = d + Symbols.DimensionSymbols[ tIndex ] + Symbols.UnitExponentSign + Math.Abs( tOneExponent ).ToString() + Symbols.UnitSeparationSign;
								break;
						}
					}
				}
			}
			string rResult = ConstructDimensionFraction( n, d );
			return rResult;
		}

		/// <summary>
		/// Constructs dimension fraction string representation
		/// </summary>
		/// <param name="n">Nominator</param>
		/// <param name="d">Denominator</param>
		/// <returns>String representation of dimension fraction</returns>
		public static string ConstructDimensionFraction( string n, string d )
		{
			// Trimming removes the trailing separator only if UnitSeparationSign is whitespace.
			n = n.Trim();
			d = d.Trim();
			string rResult;
			string dimensionlessSymbol = Symbols.DimensionSymbols[0];
			// When both sides are empty, as with all-zero exponents, the result is just the
			// dimensionless symbol.
			if ( n == "" && d == "" )
			{
                rResult = dimensionlessSymbol;
			}
			else 
			{
				if ( n == "" && d != "" )
				{
					// With only a denominator, the dimensionless symbol becomes the numerator,
					// giving something like "1/T".
					n = dimensionlessSymbol;
				}
				string f;
				if ( d == "" && n != "" )
				{
					f = "";
				}
				else
				{
					f = Symbols.UnitFractionSign + "";
				}
				n = n.TrimEnd();
				d = d.TrimEnd();
				rResult = n + f + d;
			}
		
			return rResult;
		}

        /// <summary>
        /// Get base dimension
        /// </summary>
        /// <param name="index">Base dimension's index</param>
        /// <returns>Base dimension</returns>
		public static Dimension GetBaseDimension( PhysicalDimension index )
		{
			// Returns the shared static instance, so a caller that changes its Exponents array
			// changes it for everyone.
			return BaseDimensions[ (int)index ];
		}

        /// <summary>
        /// Check if dimension is virtual
        /// </summary>
        /// <param name="index">Dimension's index</param>
        /// <returns>Is dimension virtual?</returns>
        public static bool IsVirtual(PhysicalDimension index)
        {
            return Symbols.DimensionVirtualities[(int)index];
        }

        /// <summary>
        /// Checks if Dimension is a base Dimension
        /// </summary>
        /// <param name="dimension">Dimension to consider</param>
        /// <returns>Is dimension a base dimension?</returns>
        public static bool IsBaseDimension(Dimension dimension)
        {
            // Uses the Dimension == operator, which ignores slot 0. Because of that, an all-zero
            // dimension also matches Dimensionless.
            foreach (PhysicalDimension pd in (PhysicalDimension[])Enum.GetValues(typeof(PhysicalDimension)))
            {
                if (dimension == GetBaseDimension(pd)) return true;
            }
            return false;
        }
	}
}
