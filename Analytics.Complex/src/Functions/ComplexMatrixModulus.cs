/*
 * Same as the array variant, but for two-dimensional data: the input is wrapped in CMatrix and the
 * Data of its Modulus is returned.
 */
namespace Analytics.Functions
{
    using Mathematics.LA;

    using System.Numerics;

    public sealed class ComplexMatrixModulus : GenericSimpleFunction<Complex[,], double[,]>
    {
        protected override double[,] Func(Complex[,] x)
        {
            return new CMatrix(x).Modulus().Data;
        }

        protected override string GetName()
        {
            return Names.Modulus;
        }
    }
}
