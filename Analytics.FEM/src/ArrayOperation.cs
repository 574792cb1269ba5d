/*
 * Declares a delegate type that maps one double array to another.
 */
namespace Analytics.FEM
{
    public delegate double[] ArrayOperation(double[] x);
}
