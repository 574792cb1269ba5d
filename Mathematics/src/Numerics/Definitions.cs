/*
 * Delegate signatures for numeric code: array maps, scalar equations on arrays, real functions,
 * and (t, y) array systems.
 */
using System;

namespace Mathematics.Numerics
{
    public delegate double[] Derivative(double[] x);
    public delegate double   Equation(double[] x);

    public delegate double Function1D(Double x);

    public delegate double Function2D(Double x, Double y);

    public delegate double[] ODE(Double t, Double[] y);
}
