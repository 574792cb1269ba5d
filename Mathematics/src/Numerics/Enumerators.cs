/*
 * FunctionPoint pairs a variable with its function value and tags that pair with a PointType
 * classification.
 */
namespace Mathematics.Numerics
{
    public struct FunctionPoint
    {
        public PointType PointType;
        public double Variable;
        public double Value;
    }

    public enum PointType
    { 
        Simple,
        Zero,
        Minimum,
        Maximum,
        Inflection,
        Singular,
        Notdefined,
        Discontinuity1,
        Discontinuity2
    }
}
