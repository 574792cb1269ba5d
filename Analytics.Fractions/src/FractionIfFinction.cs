#region Using directives

using Analytics.Functions;
using Mathematics.Fractions;

#endregion

namespace Analytics.Fractions
{
    /// <summary>
    /// If function.
    /// </summary>
    public sealed class FractionIfFinction : GenericIfFunction<Fraction>
    {
    }

}
