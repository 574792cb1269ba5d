/*
 * Generic delegate that combines two typed arguments into one result.
 */
namespace Analytics.FEM
{
    public delegate R Binary<D1, D2, R>(D1 x1, D2 x2);
}
