using System;
using System.Linq;
using Physics.Formatting;
using Physics.Units;
using Physics.Values;

namespace Analytics.Mathphysics
{
    /// <summary>
    /// The physics types the formula library and its editors know.
    /// </summary>
    public static class PhysicalTypes
    {
        /// <summary>
        /// Units (any Physics.Units.Unit).
        /// </summary>
        public static readonly Type UnitType = typeof(Unit);

        /// <summary>
        /// Physical scalar values (number and unit).
        /// </summary>
        public static readonly Type PhysicalScalarType = typeof(ScalarValue);
    }

    /// <summary>
    /// Sets up the physics extension: values and units are written in scripted form (m², s⁻¹) by Utilities.SafeToString.
    /// </summary>
    public static class AssemblyManager
    {
        private static bool registered = false;

        /// <summary>
        /// Registers the converters once; later calls do nothing.
        /// </summary>
        public static void Register()
        {
            if (registered == false)
            {
                ValueToString scripted = v => Formatter.ToScripted(v.ToString());
                Utilities.RegisterConverter(new Converter { TargetType = PhysicalTypes.PhysicalScalarType, Convert = scripted });
                foreach (Type t in PhysicalTypes.UnitType.Assembly.GetTypes().Where(t => !t.IsAbstract && PhysicalTypes.UnitType.IsAssignableFrom(t)))
                {
                    Utilities.RegisterConverter(new Converter { TargetType = t, Convert = scripted });
                }
                registered = true;
            }
        }
    }
}

namespace Analytics.Variables
{
    using Analytics.Mathphysics;
    using Physics.Units;
    using Physics.Values;

    /// <summary>
    /// A variable holding a unit.
    /// </summary>
    public class UnitVariable : ScalarVariable
    {
        /// <summary>
        /// Creates the variable holding the unit.
        /// </summary>
        public UnitVariable(string name, Unit value) : base(name, value)
        {
        }

        protected override System.Type GetValueType()
        {
            return PhysicalTypes.UnitType;
        }
    }

    /// <summary>
    /// A variable holding a physical scalar value.
    /// </summary>
    public class PhysicalScalarVariable : ScalarVariable
    {
        /// <summary>
        /// Creates the variable holding the value.
        /// </summary>
        public PhysicalScalarVariable(string name, ScalarValue value) : base(name, value)
        {
        }

        protected override System.Type GetValueType()
        {
            return PhysicalTypes.PhysicalScalarType;
        }
    }
}
