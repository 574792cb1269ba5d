/*
 * Plain enumerations classifying indexing direction, value shape, number kind, linearity and
 * evenness; none sets explicit values, so members count up from zero.
 */
using System;

namespace Mathematics
{
    public enum Indexing
    {
        Positive,
        Negative,
        Mixed
    }

    public enum ValueType
    {
        Scalar,
        Vector,
        Matrix
    }

    public enum NumberType
    {
        NotNumber,
        Real,
        Complex
    }

    public enum LinearityType
    {
        Linear, 
        Nonlinear
    }

    public enum Evenness
    {
        General,
        Even,
        Odd,
    }
}
