/*
 * Wraps a unit-conversion library and an expression library behind static helpers. Initialization
 * loads optional extension assemblies by name, builds a shared unit converter, and builds a shared
 * translator seeded with sample variables. Private handlers run fixed sample inputs through unit
 * conversion, value arithmetic, evaluation and differentiation, keeping their result strings only
 * in locals. Four public entry points take a marshalled array of ANSI strings plus an element
 * count, rebuild the translator, copy the strings into the static buffer NonLinStr1 and write that
 * buffer back into the caller's array. Window_Loaded_Phys must run before the conversion handler,
 * because only it sets the converter.
 */
using System;
using System.Text;

using System.Runtime.InteropServices;

using Physics.Values;
using Physics.Units;
using Physics.Formatting;

using Analytics;
using Analytics.Variables;
using Analytics.Numerics;

using System.Windows.Forms;

using System.Resources;

namespace AnaPhysDLLEx
{
    public class NumericalPhys
    {
        
        /// <summary>
        /// Half of the latest element count, by integer division, so a count of 5 gives 2.
        /// </summary>
        public static int NumNonLinEqns1;
        /// <summary>
        /// Element count passed to the latest entry-point call; it also bounds the copy-back loop.
        /// </summary>
        public static int NumNonLinStr1;
        /// <summary>
        /// Static buffer shared by all four entry points; each call replaces it.
        /// </summary>
        public static string[] NonLinStr1;


        /*
         * 
         * 
         * Section I. Physics -- for unit conversion and value operation
         * 
         * 
         * */
        private static UnitConverter converter;

        /// <summary>
        /// Each name is loaded on its own, so one that fails to load is skipped silently and the
        /// remaining names are still tried.
        /// </summary>
        private static void LoadExtensions(string[] exts)
        {
            foreach (string s in exts) try { System.Reflection.Assembly.Load(s); }
                catch { };
        }

        /// <summary>
        /// The extension is loaded before the converter is built, and the same converter instance
        /// is stored both here and in PhysicalValue.UnitConverter.
        /// </summary>
        private static void InitializePhysics()
        {
            LoadExtensions(new string[] { "Physics.Measurement" });
            converter = new UnitConverter();
            PhysicalValue.UnitConverter = converter;
        }

        /*
        * 
        * 
        * Section II. Analytics -- for numerical calculations
        * 
        * 
        * */
        
        private static Translator translator;

        /// <summary>
        /// Each call builds a new Translator, so any variables added to an earlier one are
        /// discarded and only the seeds below remain.
        /// </summary>
        private static void InitializeAnalytics()
        {
            LoadExtensions(new string[] 
                { 
                    "Analytics.Real", 
                    "Analytics.Derivatives",
                    "Analytics.Integrals",
                    "Analytics.Complex",
                    "Analytics.Special",
                    "Analytics.LinearAlgebra"
                });

            translator = new Translator();
            string s; double val;
            
            // Scalar seeds a=1, b=2 and c=3, which the evaluation handler's sample expression
            // refers to.
            s = "a"; val = 1.0; translator.Add(s, val);
            s = "b"; val = 2.0; translator.Add(s, val);
            s = "c"; val = 3.0; translator.Add(s, val);

            s = "n"; val = 3.0; translator.Add(s, val);

            double[] x; double[,] M;
            // Four-element vector registered under the name A, which the derivative handler's
            // sample expression uses.
            x = new double[] { 0.2, -0.1, 0.4, -0.25 };
            s = "A"; translator.Add(s, x);
            // A 3-by-4 matrix registered under M.
            M = new double[,] { {0.5, -0.4, 0.33, 0.44}, 
                                {-0.3,  0.1, 0.28, 0.25},
                                {-0.4, -0.2,-0.75, 1.0}};
            s = "M"; translator.Add(s, M);
        }

        /* initialization */
        private static void Window_Loaded_Phys()
        {
            // Physics setup runs before analytics setup; the entry points call only the analytics
            // setup.
            InitializePhysics();
            InitializeAnalytics();
        }

        /* execute a conversion */
        private static void buttonConvert_Click()
        {
            string input = "N", next = "kgf";
            double val = 10.0;

            try
            {
                double value;
                // Both symbols are parsed by the converter set in InitializePhysics; any parse
                // failure falls into the empty catch below and produces no output.
                Unit current = converter.ConvertString(input);
                Unit result = converter.ConvertString(next);
                /* check convertibility */
                if (Unit.Convertible(current, result))
                {
                    // Reached only when the two units are convertible; otherwise the method does
                    // nothing further.
                    value = Unit.Convert(current, result, val);
                    input = Formatter.ToScripted(current.Symbol);
                    next = Formatter.ToScripted(result.Symbol);
                    string answer;
                    // Builds a line shaped like "10 N = value kgf", with symbols in scripted form;
                    // it stays local.
                    answer = val.ToString() + " " + input + " = " + value.ToString() + " " + next;
                }
            }
            catch (Exception)
            {
            }
        }

        /* execute a physical value operation */
        private static void buttonValueOperation_Click()
        {
            string h1 = "2 m^2", h2 = "10 ft^2";
            string ope = "+";

            // l starts as null because the default case assigns nothing; with an unknown operator,
            // l.ToString() throws and the catch swallows it.
            ScalarValue h, k, l=null;
            try
            {
                h = ScalarValue.Parse(h1);
                k = ScalarValue.Parse(h2);
                switch (ope)
                {
                    case "+": l = h + k; break;
                    case "-": l = h - k; break;
                    case "*": l = h * k; break;
                    case "/": l = h / k; break;
                    default: break;
                }
                // Operand strings are reformatted only after the operation, so a parse or
                // arithmetic failure skips all formatting.
                h1 = Formatter.ToScripted(h.ToString());
                h2 = Formatter.ToScripted(k.ToString());
                string l1 = Formatter.ToScripted(l.ToString());

                l1 = h1 + " " + ope + " " + h2 + " = " + l1;
            }
            catch (Exception)
            {
            }
        }

        /*   numbers calculation  */
        private static void buttonEvaluate_Click()
        {
            string txt;
            
            txt = "log{c}(a)+log{c}(b)";
            
            try
            {
                // Calculate runs only when the syntax check passes; a failed check leaves no
                // result and no message.
                if (translator.CheckSyntax(txt))
                {
                    object value = translator.Calculate(txt);
                    // The result is an object, so Utilities.SafeToString turns it into text
                    // whatever its type.
                    string answer = txt + " = " + Utilities.SafeToString(value);
                }
            }
            catch (Exception)
            {
            }
        }

        /*   symbolic calculation  */
        private static void buttonDerivative_Click()
        {
            string txt, txttemp;
            txt = ("(e^x+e^-x)/2+A*B^x");

            try
            {
                if (translator.CheckSyntax(txt))
                {
                    // Differentiates with respect to x and returns the derivative as an expression
                    // string.
                    txttemp = translator.Derivative(txt, "x");
                    string answer = "d(" + txt + ")/dx = " + txttemp;
                }
            }
            catch (Exception)
            {
            }
        }
        
        /*** 
          * 
          * USAGE for MatLab C# and .NET assemblies
          * 
          * ***/

        /* physics units conversions for MatLab call */
        public static void Convert_Physics_Numerical_ABV0([In, Out,MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStr, SizeParamIndex = 1)] string[] stringArr, int datasize)
        {
            // initialize the analytics
            InitializeAnalytics();

            try
            {
                // The marshaller sizes stringArr from datasize through SizeParamIndex = 1, and
                // [In, Out] carries writes back to the caller.
                NumNonLinStr1 = datasize;
                NumNonLinEqns1 = NumNonLinStr1 / 2;
                NonLinStr1 = new string[NumNonLinStr1];
                for (int i = 0; i < NumNonLinStr1; i++)
                {
                    // If stringArr is shorter than datasize, the indexing exception ends this loop
                    // early and is reported by the catch below.
                    NonLinStr1[i] = stringArr[i];
                }
            }
            catch (Exception ex)
            {
                // Errors are only printed to the console, and the method goes on to the copy-back.
                Console.Out.WriteLine(ex.ToString());
            }

            // The copy-back covers the datasize entries that NonLinStr1 holds.
            int count = NumNonLinStr1;
            // This loop sits outside the try, so an exception here reaches the caller.
            for (int ii = 0; ii < count; ii++)
            {
                stringArr[ii] = NonLinStr1[ii];
            }
        }

        /* physics values operations for MatLab call */
        public static void ValueOperation_Physics_Numerical_ABV0([In, Out, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStr, SizeParamIndex = 1)] string[] stringArr, int datasize)
        {
            // initialize the analytics
            InitializeAnalytics();

            try
            {
                // Same copy-in and copy-back sequence as the conversion entry point, with the same
                // sizing and error handling.
                NumNonLinStr1 = datasize;
                NumNonLinEqns1 = NumNonLinStr1 / 2;
                NonLinStr1 = new string[NumNonLinStr1];
                for (int i = 0; i < NumNonLinStr1; i++)
                {
                    NonLinStr1[i] = stringArr[i];
                }
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine(ex.ToString());
            }

            // Copy-back bound comes from the static count set by this call.
            int count = NumNonLinStr1;
            for (int ii = 0; ii < count; ii++)
            {
                stringArr[ii] = NonLinStr1[ii];
            }
        }

        /* numerical calculation for MatLab call */
        public static void Evaluate_Physics_Numerical_ABV0([In, Out, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStr, SizeParamIndex = 1)] string[] stringArr, int datasize)
        {
            // The translator is rebuilt on each call, before the strings are copied.
            InitializeAnalytics();

            try
            {
                // Same buffering steps as the other entry points; the strings are passed through
                // unchanged.
                NumNonLinStr1 = datasize;
                NumNonLinEqns1 = NumNonLinStr1 / 2;
                NonLinStr1 = new string[NumNonLinStr1];
                for (int i = 0; i < NumNonLinStr1; i++)
                {
                    NonLinStr1[i] = stringArr[i];
                }
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine(ex.ToString());
            }

            int count = NumNonLinStr1;
            for (int ii = 0; ii < count; ii++)
            {
                stringArr[ii] = NonLinStr1[ii];
            }
        }

        /* symbolic calculation for MatLab call */
        public static void Derivative_Physics_Numerical_ABV0([In, Out, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStr, SizeParamIndex = 1)] string[] stringArr, int datasize)
        {
            // initialize the analytics
            InitializeAnalytics();

            try
            {
                // Same copy-in step as the other entry points.
                NumNonLinStr1 = datasize;
                NumNonLinEqns1 = NumNonLinStr1 / 2;
                NonLinStr1 = new string[NumNonLinStr1];
                for (int i = 0; i < NumNonLinStr1; i++)
                {
                    NonLinStr1[i] = stringArr[i];
                }
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine(ex.ToString());
            }

            int count = NumNonLinStr1;
            // Writes each buffered string back into the caller's array, up to the count set by
            // this call.
            for (int ii = 0; ii < count; ii++)
            {
                stringArr[ii] = NonLinStr1[ii];
            }
        }

 
    }
}
