/*
 * Registers text converters for complex arrays and complex matrices with Utilities on the first
 * Register call; the static flag turns every later call into a no-op.
 */
using System;
using Analytics;
using Analytics.Functions;
using Analytics.ComplexConverters;

namespace Analytics.ComplexAssembly
{
    public static class AssemblyManager
    {
        private static bool registered = false;

        public static void Register()
        {
            if (!registered)
            {
                // Fields are set on this local without an initializer, which compiles only if
                // Converter is a struct; the same local is refilled for the matrix registration.
                Converter converter;

                converter.TargetType = Types.ComplexArrayType;
                converter.Convert = new ValueToString(Converters.ConvertComplexArray);
                Utilities.RegisterConverter(converter);

                converter.TargetType = Types.ComplexMatrixType;
                converter.Convert = new ValueToString(Converters.ConvertComplexMatrix);
                Utilities.RegisterConverter(converter);

                registered = true;
            }
        }
    }
}
