/*
 * Generic delegate that maps one typed argument to one typed result.
 */
namespace Analytics.FEM
{
    public delegate R Unary<D, R>(D x);
}
