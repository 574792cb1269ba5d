/*
 * Defines the two-stage converter contract: Convert parses a string into an intermediate object
 * with Build, then renders that object with ConvertData. FormatFrom and FormatTo name the source
 * and target formats.
 */
using System;
using Physics;
using Physics.Units;

using Analytics;
using Analytics.Syntactic;

using NRTE;

namespace Belrifen
{
    /**************************************************************
     *                                                            *
     * class BaseConverter                                        *
     *                                                            *
     *************************************************************/
    public abstract class BaseConverter
    {
        public abstract string FormatFrom();
        public abstract string FormatTo();
        public abstract string Convert(string value);
    }


    /**************************************************************
     *                                                            *
     * class TypedConverter                                       *
     *                                                            *
     *************************************************************/
    public abstract class TypedConverter<TBUILD, TINT> : BaseConverter
        where TBUILD : new()
        where TINT : class
    {
        /// <summary>
        /// Static in a generic class, so one builder exists per closed type and is shared by every
        /// converter with the same TBUILD and TINT; for example, all AnalyticsConverter subclasses
        /// share one Translator.
        /// </summary>
        protected static TBUILD _builder;

        protected abstract TINT Build(string value);

        public abstract string ConvertData(TINT intern);

        public override string Convert(string value)
        {
            TINT data = Build(value);
            return ConvertData(data);
        }

        public static TBUILD Builder
        {
            get { return _builder; }
        }
        static TypedConverter()
        {
            // The new() constraint on TBUILD is what allows this parameterless construction.
            _builder = new TBUILD();
        }
    }

}
