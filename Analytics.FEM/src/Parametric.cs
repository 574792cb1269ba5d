/*
 * Generic delegate that takes a parameter and an argument and returns one result.
 */
namespace Analytics.FEM
{
    public delegate R Parametric<P, D, R>(P p, D x);
}
