/*
 * Defines a scalar variable that holds a Fraction. It reports the same runtime type as fraction
 * literals and defaults to a zero Fraction.
 */
using System;

using Mathematics.Fractions;

namespace Analytics.Variables
{
    public class FractionVariable : ScalarVariable
    {
        public FractionVariable(string aName) : base(aName)
        {
        }

        public FractionVariable(string aName, Fraction aValue) : base(aName, aValue)
        {
        }

        protected override Type GetValueType()
        {
            return Fractions.FractionLiterals.FractionType;
        }

        public override object Default()
        {
            return (new Fraction(0));
        }
    }
}
