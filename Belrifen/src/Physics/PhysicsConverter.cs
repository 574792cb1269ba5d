/*
 * Adapts the generic converter to physical units. Build parses the input with the shared
 * UnitConverter, and two static flags, PlainUnits and MultiplyUnits, steer how subclasses lay out
 * composite units.
 */
using System;
using Physics;
using Physics.Units;

namespace Belrifen.Physics
{
    /**************************************************************
    *                                                            *
    * class PhysicsConverter                                     *
    *                                                            *
    *************************************************************/
    public abstract class PhysicsConverter
        : TypedConverter<UnitConverter, Unit>
    {
        /// <summary>
        /// Both flags are static, so setting either one affects every PhysicsConverter subclass at
        /// once; both start false.
        /// </summary>
        protected static bool _plainunits;
        protected static bool _multiplyunits;

        protected override Unit Build(string value)
        {
            try
            {
                return _builder.ConvertString(value);
            }
            catch (Exception e)
            {
                // Any parse failure becomes an ArgumentException that carries only the original
                // message; the original exception is not attached as the inner exception.
                throw new ArgumentException("Error in string: " + e.Message);
            }
        }

        public static bool PlainUnits
        {
            get { return _plainunits; }
            set { _plainunits = value; }
        }

        public static bool MultiplyUnits
        {
            get { return _multiplyunits; }
            set { _multiplyunits = value; }
        }

        static PhysicsConverter()
        {
            _plainunits = false;
            _multiplyunits = false;
        }

        public override string FormatFrom()
        {
            return "Physics";
        }
    }
}
