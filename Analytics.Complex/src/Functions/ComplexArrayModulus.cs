/*
 * Maps a complex array to a double array by wrapping it in CVector, calling Modulus and returning
 * that result's Data.
 */
namespace Analytics.Functions
{
    using Mathematics.LA;

    using System.Numerics;

    public sealed class ComplexArrayModulus : GenericSimpleFunction<Complex[], double[]>
    {
        protected override double[] Func(Complex[] x)
        {
            return new CVector(x).Modulus().Data;
        }

        protected override string GetName()
        {
            // Both the array and matrix variants report Names.Modulus.
            return Names.Modulus;
        }
    }
}
