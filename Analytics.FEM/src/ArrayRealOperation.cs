/*
 * Declares a delegate type that reduces a double array to one double.
 */
namespace Analytics.FEM
{
    public delegate double ArrayRealOperation(double[] x);
}
