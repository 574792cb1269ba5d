using System;

namespace Physics.Units
{
    /// <summary>
    /// A unit of measurement: converts values in it to and from the base SI units of its dimension.
    /// </summary>
    public abstract class Unit
    {
        /// <summary>
        /// The dimensionless unit, whose symbol is empty.
        /// </summary>
        public static readonly Unit DimensionlessUnitValue = new Dimensionless();

        protected abstract string GetName();
        protected abstract string GetPlural();
        protected abstract string GetSymbol();
        protected abstract Dimension GetDimension();

        /// <summary>
        /// Converts a value in this unit to the base units.
        /// </summary>
        public abstract double Direct(double value);

        /// <summary>
        /// Converts a value in the base units to this unit.
        /// </summary>
        public abstract double Inverse(double value);

        /// <summary>
        /// Multiplier from this unit to the base units.
        /// </summary>
        public abstract double DirectScale();

        /// <summary>
        /// Multiplier from the base units to this unit.
        /// </summary>
        public virtual double InverseScale()
        {
            return 1 / DirectScale();
        }

        /// <summary>
        /// True when zero in this unit is zero in the base units.
        /// </summary>
        public abstract bool IsZeroBased();

        /// <summary>
        /// True when the unit converts by a multiplier.
        /// </summary>
        public abstract bool IsScalable();

        /// <summary>
        /// Name of the unit.
        /// </summary>
        public string Name
        {
            get { return GetName(); }
        }

        /// <summary>
        /// Plural name of the unit.
        /// </summary>
        public string Plural
        {
            get { return GetPlural(); }
        }

        /// <summary>
        /// Symbol of the unit.
        /// </summary>
        public string Symbol
        {
            get { return GetSymbol(); }
        }

        /// <summary>
        /// Dimension of the unit.
        /// </summary>
        public Dimension Dimension
        {
            get { return GetDimension(); }
        }

        /// <summary>
        /// The symbol, which the unit converter reads back.
        /// </summary>
        public override string ToString()
        {
            return Symbol;
        }

        /// <summary>
        /// True when values convert between the two units.
        /// </summary>
        public static bool Convertible(Unit a, Unit b)
        {
            return a != null && b != null && Dimension.Compatible(a.Dimension, b.Dimension);
        }

        /// <summary>
        /// Converts a value from one unit to another.
        /// </summary>
        /// <exception cref="UnitsUnconvertibleException">If the units do not convert</exception>
        public static double Convert(Unit from, Unit to, double value)
        {
            if (!Convertible(from, to))
            {
                throw new UnitsUnconvertibleException("Units are not convertible " + from + " and " + to);
            }
            return to.Inverse(from.Direct(value));
        }

        /// <summary>
        /// Makes the conversion from one unit to another; null when they are the same unit.
        /// </summary>
        /// <param name="check">refuse units that do not convert</param>
        public static Conversion MakeConversion(Unit from, Unit to, bool check)
        {
            if (check && !Convertible(from, to))
            {
                throw new UnitsUnconvertibleException("Units are not convertible " + from + " and " + to);
            }
            if (ReferenceEquals(from, to))
            {
                return null;
            }
            return delegate (double x) { return to.Inverse(from.Direct(x)); };
        }

        /// <summary>
        /// Sum or difference: the result is in the first unit (special units decide for themselves).
        /// </summary>
        public static BinaryOperationData MakeAdditiveConversion(Unit u1, Unit u2)
        {
            SpecialUnit s1 = u1 as SpecialUnit;
            SpecialUnit s2 = u2 as SpecialUnit;
            if (s1 != null && s1.IsAdditiveWith(u2))
            {
                return s1.GetAdditiveConversion(u1, u2);
            }
            if (s2 != null && s2.IsAdditiveWith(u1))
            {
                return s2.GetAdditiveConversion(u1, u2);
            }
            BinaryOperationData data = new BinaryOperationData();
            data.Result = u1;
            data.F2 = MakeConversion(u2, u1, true);
            return data;
        }

        /// <summary>
        /// Product: the result is in the product of the units.
        /// </summary>
        public static BinaryOperationData MakeMultiplyConversion(Unit u1, Unit u2)
        {
            CheckZeroBased(u1, u2);
            BinaryOperationData data = new BinaryOperationData();
            data.Result = u1 * u2;
            return data;
        }

        /// <summary>
        /// Quotient: the result is in the quotient of the units.
        /// </summary>
        public static BinaryOperationData MakeDivideConversion(Unit u1, Unit u2)
        {
            CheckZeroBased(u1, u2);
            BinaryOperationData data = new BinaryOperationData();
            data.Result = u1 / u2;
            return data;
        }

        private static void CheckZeroBased(Unit u1, Unit u2)
        {
            if (!u1.IsZeroBased() || !u2.IsZeroBased())
            {
                throw new UnitNotZeroBasedException("Units with an offset cannot be multiplied " + u1 + " and " + u2);
            }
        }

        private static void AddTo(ConstructedUnit result, Unit u)
        {
            if (u is ConstructedUnit)
            {
                result.AddUnit((ConstructedUnit)u);
            }
            else
            {
                result.AddUnit(u as ExponentUnit ?? new ExponentUnit(u, 1));
            }
        }

        private static Unit Simplify(ConstructedUnit u)
        {
            // Units that cancel leave nothing or one plain dimensionless part.
            if (u.UnitCount == 0 || (u.UnitCount == 1 && u[0].Base is Dimensionless && u[0].Factor == 1.0))
            {
                return DimensionlessUnitValue;
            }
            return u;
        }

        /// <summary>
        /// Product of two units; equal units merge into one power.
        /// </summary>
        public static Unit operator *(Unit x, Unit y)
        {
            ConstructedUnit result = new ConstructedUnit();
            AddTo(result, x);
            AddTo(result, y);
            return Simplify(result);
        }

        /// <summary>
        /// Quotient of two units.
        /// </summary>
        public static Unit operator /(Unit x, Unit y)
        {
            return x * (y ^ -1);
        }

        /// <summary>
        /// Unit raised to an integer power.
        /// </summary>
        public static Unit operator ^(Unit x, int exponent)
        {
            ExponentUnit e = x as ExponentUnit;
            if (e != null)
            {
                return new ExponentUnit(e.Base, e.Exponent * exponent, e.Prefix, Math.Pow(e.Factor, exponent));
            }
            ConstructedUnit c = x as ConstructedUnit;
            if (c != null)
            {
                ConstructedUnit result = new ConstructedUnit();
                for (int i = 0; i < c.UnitCount; i++)
                {
                    result.AddUnit((ExponentUnit)(c[i] ^ exponent));
                }
                return Simplify(result);
            }
            return new ExponentUnit(x, exponent);
        }
    }
}
