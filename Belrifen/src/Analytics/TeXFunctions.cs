/*
 * Binds five functions to their descriptors through abstract base classes and renders each one as
 * TeX. The abstract classes fix only the name and counts: square root, modulus and exponent take
 * one argument, while root and power take one parameter and one argument. The TeX subclasses build
 * markup from strings that AnalyticsConverter.ConvertFunction has already converted and braced,
 * and because lookup matched the counts, each Convert indexes its arrays directly.
 */
using System;

using Analytics;
using Analytics.Syntactic;

namespace Belrifen.Analytics
{
    /**************************************************************
     *                                                            *
     * class SqrtConverter                                        *
     *                                                            *
     *************************************************************/
    public abstract class SqrtConverter : FunctionConverter
    {
        protected override FunctionDescriptor CreateDescriptor()
        {
            return new FunctionDescriptor(Names.SquareRoot, 0, 1);
        }
    }


    /**************************************************************
     *                                                            *
     * class RootConverter                                        *
     *                                                            *
     *************************************************************/
    public abstract class RootConverter : FunctionConverter
    {
        protected override FunctionDescriptor CreateDescriptor()
        {
            return new FunctionDescriptor(Names.Root, 1, 1);
        }
    }


    /**************************************************************
     * class PowerConverter                                       *
     *************************************************************/
    public abstract class PowerConverter : FunctionConverter
    {
        protected override FunctionDescriptor CreateDescriptor()
        {
            return new FunctionDescriptor(Names.Power, 1, 1);
        }
    }


    /**************************************************************
     * class AbsoluteConverter                                    *
     *************************************************************/
    public abstract class AbsoluteConverter : FunctionConverter
    {
        protected override FunctionDescriptor CreateDescriptor()
        {
            // Registered under Names.Modulus, which AbsoluteTeXConverter renders as absolute-value
            // bars.
            return new FunctionDescriptor(Names.Modulus, 0, 1);
        }
    }


    /**************************************************************
     * class ExponentConverter                                    *
     *************************************************************/
    public abstract class ExponentConverter : FunctionConverter
    {
        protected override FunctionDescriptor CreateDescriptor()
        {
            return new FunctionDescriptor(Names.Exponent, 0, 1);
        }
    }


    /**************************************************************
     * class SqrtTeXConverter                                     *
     *************************************************************/
    public class SqrtTeXConverter : SqrtConverter
    {
        public override string Convert(string[] parameters, string[] arguments)
        {
            string x = arguments[0];
            // The argument arrives already braced, so {x} gives \sqrt{x} with no extra grouping
            // needed.
            return @"\sqrt" + x;
        }
    }


    /**************************************************************
     * class RootTeXConverter                                     *
     *************************************************************/
    public class RootTeXConverter : RootConverter
    {
        public override string Convert(string[] parameters, string[] arguments)
        {
            // parameters[0] goes into the optional index of \sqrt, so {3} and {x} give
            // \sqrt[{3}]{x}.
            return @"\sqrt[" + parameters[0] + "]" + arguments[0];
        }
    }


    /**************************************************************
     * class PowerTeXConverter                                    *
     *************************************************************/
    public class PowerTeXConverter : PowerConverter
    {
        public override string Convert(string[] parameters, 
            string[] arguments)
        {
            string x = arguments[0];
            string w = x;

            // Strips one leading and one trailing brace to test the bare content: for {a} the
            // first step gives a} and the second gives a. The two checks are independent, so
            // {a}+{b} becomes a}+{b.
            if (!string.IsNullOrEmpty(w) && w.Length >= 2)
            {
                if (w[0] == '{')
                    w = w.Substring(1, w.Length - 1);

                if (w[w.Length - 1] == '}')
                    w = w.Substring(0, w.Length - 1);
            }

            // Only a bare valid name is left as it is. Anything else is enclosed in the function
            // brackets so the exponent applies to the whole base. The test uses the stripped w,
            // but the still-braced x is what gets enclosed.
            if (!global::Analytics.Syntactic.Parser.IsValidName(w))
                x = TeX.TexEnclose(x, 
                    Symbols.FunctionLeftBracket.ToString(),
                    Symbols.FunctionRightBracket.ToString());

            // The exponent comes from parameters[0], already braced: a base {x} that passes the
            // name test with parameter {2} gives {x}^{2}.
            x = x + "^" + parameters[0];
            return x;
        }
    }


    /**************************************************************
     * class AbsoluteTeXConverter                                 *
     *************************************************************/
    public class AbsoluteTeXConverter : AbsoluteConverter
    {
        public override string Convert(string[] parameters,
            string[] arguments)
        {
            string x = arguments[0];
            // \left and \right make the bars grow with the argument's height.
            x = @"\left\lvert" + x + @"\right\rvert";
            return x;
        }
    }


    /**************************************************************
     * class ExponentTeXConverter                                 *
     *************************************************************/
    public class ExponentTeXConverter : ExponentConverter
    {
        public override string Convert(string[] parameters,
            string[] arguments)
        {
            // The argument becomes the superscript of Symbols.EulerSymbol, so an argument {x}
            // yields that symbol followed by ^{x}.
            return Symbols.EulerSymbol.ToString() + 
                "^" + arguments[0];
        }
    }

}
