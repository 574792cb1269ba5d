/*
 * Evaluates a text formula and converts it to LaTeX for an unmanaged caller that passes a string
 * array. On every call, Formula_Text_to_Latex runs InitializeAnalytics, which loads an extension
 * assembly, creates a fresh converter and fills a translator with fixed values. It then checks the
 * syntax, calculates the formula, converts it, and writes the $-wrapped LaTeX and the value into
 * elements 0 and 1. Formula_TO_Latex_ABV0 only echoes each string to the console and writes it
 * back with a prefix.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Windows.Forms;


namespace AnaPhysDLLEx
{
    public class TextFormula
    {
        /// <summary>
        /// Static and replaced by each InitializeAnalytics call, so all instances and callers share
        /// the latest pair.
        /// </summary>
        public static Analytics.Translator translator;
        public static Belrifen.BaseConverter converter;

        /// <summary>
        /// A name that fails to load is ignored and the loop continues.
        /// </summary>
        public static void LoadExtensions(string[] exts)
        {
            int extCount = exts.Length;

            for (int kj = 0; kj < extCount; kj++)
            {
                string exte = exts[kj];

                try
                {
                    Assembly analytics = Assembly.Load(exte);
                }
                catch (Exception ex)
                {
                }
            }
        }

        public static void InitializeAnalytics()
        {
            string[] exts = new string[]{"Analytics.Real"};

            LoadExtensions(exts);

            converter = new Belrifen.Analytics.AnalyticsTeXConverter();
            translator = new Analytics.Translator();
            // Fixed values let a formula such as A*x+B be calculated, giving 2*1 + (-1) = 1.
            translator.Add("A", 2.0);
            translator.Add("B", -1.0);
            translator.Add("C", 0.50);
            translator.Add("x", 1.0);
            translator.Add("y", 0.6666666666666666);
            translator.Add("z", -3.0);
            translator.Add("m", 2.0);
            translator.Add("n", 5.0);
        }

       public string[] Formula_Text_to_Latex([In, Out, MarshalAs(UnmanagedType.LPArray, ArraySubType= UnmanagedType.LPStr, SizeParamIndex = 1)]string[] stringArr, int datasize)
        {
            InitializeAnalytics();

            // Stays {null, null}, with stringArr left untouched, when the syntax check fails or an
            // exception is caught.
            string[] ss = new string[2];

            // Elements 0 and 1 are both written, so stringArr needs at least two entries; datasize
            // is not consulted.
            string exp = stringArr[0];

            try
            {
                if (translator.CheckSyntax(exp))
                {
                    object result = translator.Calculate(exp);
                    string tex = converter.Convert(exp);

                    string rs =Analytics.Utilities.SafeToString(result) ;
                    // Dollar signs mark the LaTeX as inline math.
                    string ts = "$" + tex + "$";

                    stringArr[0] = ts;
                    stringArr[1] = rs;

                    ss[0] = ts;
                    ss[1] = rs;

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception at PassStringArrayByrefAB: " + ex.ToString(), "PassStringArrayByrefAB");
            }


            return ss;
           
        }

 
        public static void Formula_TO_Latex_ABV0([In, Out,MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.LPStr, SizeParamIndex=1)]string[] stringArr, int datasize)
        {
            try	
	        {	        
                // Uses the marshalled array's own length rather than datasize.
                int datalen = stringArr.Length;

                string[] sf = new string[datalen];

                for (int kl = 0; kl < datalen; kl++)
			        {
                        sf[kl] = stringArr[kl];
                        Console.Out.WriteLine(Environment.NewLine + sf[kl] );

                        // The prefixed text goes back to the caller through the [In, Out] array.
                        stringArr[kl] = "C# Updated String in C++: " +  sf[kl] ;

			         }

               
	        }
	        catch (Exception ex)
	        {
                MessageBox.Show("Exception at Formula_TO_Latex_ABV0: " + ex.ToString(), "Formula_TO_Latex_ABV0");
	        }
 

        }


    }
}
