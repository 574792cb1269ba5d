// FractionAssemblyManager

using Mathematics;
using Mathematics.Fractions;

using Analytics.Operators;
using Analytics.Functions;
using Analytics.Syntactic;

namespace Analytics.Fractions
{
    public static class AssemblyManager
    {
        /// <summary>
        /// This is set after the first registration, so later Register calls do not add the
        /// fraction evaluator to the parser again.
        /// </summary>
        private static bool registered = false;

        public static void Register()
        {
            if (registered == false)
            {
                // The parser gets a predicate that decides whether a token is a fraction literal,
                // and an evaluator that turns that token into a Fraction value.
                Parser.RegisterLiteralEvaluator(FractionLiterals.IsFraction, FractionLiterals.EvaluateFraction);

                registered = true;
            }
        }
    }
}
