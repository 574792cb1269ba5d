/*
 * An information unit whose factor of 8.0 makes one byte eight times whatever the InformationUnit
 * scale counts as factor 1.
 */
using System;
using Physics.Values;

namespace Physics.Units
{
    public sealed class Byte : InformationUnit
    {
        protected override double GetFactor()
        {
            return 8.0;
        }

        protected override string GetName()
        {
            return "Byte";
        }

        protected override string GetPlural()
        {
            return "Bytes";
        }

        protected override string GetSymbol()
        {
            return "B";
        }
    }

}
