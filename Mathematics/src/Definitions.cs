/*
 * Delegate types describing one- and two-argument functions over double, over any single type T,
 * or over Complex numbers.
 */
using System;
using System.Numerics;

namespace Mathematics
{
    public delegate double RealFunc1D(Double x);
    public delegate double RealFunc2D(Double x, Double y);
    public delegate T Func1D<T>(T x);
    public delegate T Func2D<T>(T x, T y);

    public delegate Complex ComplexFunc1D(Complex x);
    public delegate Complex ComplexFunc2D(Complex x, Complex y);
}
