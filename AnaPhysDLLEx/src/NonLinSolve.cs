/*
 * Solves a set of nonlinear equations sent as text by an unmanaged caller, using a Newton-Raphson
 * solver over an analytically parsed system. Solve_NonLinSet_ABV0 copies the incoming strings into
 * the static NonLinStr2 and sets the static counts. buttonSolve3D_Click then splits that array
 * into expressions and variable names, solves the system and overwrites the first half with the
 * results. The results reach the caller both through the in/out array and through the returned
 * copy. Because this shared state is static, concurrent calls would read and write the same
 * fields.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Windows.Forms;

using Analytics;
using Mathematics;
using Mathematics.Numerics;
using Mathematics.NL;
using Belrifen;
using Analytics.Numerics;


namespace AnaPhysDLLEx
{
    public class NonLinSolve
    {
        /// <summary>
        /// Number of equations, which is half of the strings passed in.
        /// </summary>
        public static int NumNonLinEqns2;
        /// <summary>
        /// Total number of strings passed in, which is the datasize argument.
        /// </summary>
        public static int NumNonLinStr2;
        /// <summary>
        /// Working copy of the caller's strings: expressions first, variable names second, and
        /// after solving, the results in the first half.
        /// </summary>
        public static string[] NonLinStr2;

        /// <summary>
        /// Loads each named assembly by name before parsing starts; a failed load is swallowed and
        /// the loop moves on to the next name.
        /// </summary>
        private static void LoadReq()
        {
            string[] exts = new string[] {"Analytics.Real",
                                           "Analytics.Derivatives",
                                            };

            int N = exts.Length;

            for (int kj = 0; kj < N; kj++)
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

        /// <summary>
        /// Prints the system, the solver's convergence flag and both vectors; the check passes only
        /// if every element differs from expected by at most prec, for example 0.7862 against 0.786
        /// with prec 0.001. expected must be at least as long as result.
        /// </summary>
        private static void PrintNLResult(NonlinearSystem system, SolutionResult r, double[] result, double[] expected, double prec)
        {
            string str = system.Print() + Environment.NewLine +
              "Solution: AB20122020";

            str += Environment.NewLine + "Converged: AB20122020 " + r.Converged.ToString();
            string str2 = "RESULT: AB20122020";
            string str3 = "EXPECT: AB20122020";

            int n = result.Length;
            bool ok = true;
            
            for (int i = 0; i < n; i++)
            {
                str2 += " " + result[i].ToString();
                str3 += " " + expected[i].ToString();
            
                if (Math.Abs(result[i] - expected[i]) > prec)
                    ok = false;
            }

            str += Environment.NewLine + str2 + Environment.NewLine + str3 + Environment.NewLine;

            if (ok) str += ("SUCCESS: AB20122020");
            else str += ("ERROR: AB20122020 " + r.Message);


            Console.Out.WriteLine(Environment.NewLine + str);
        }

        /// <summary>
        /// Builds a report from the system, the solver output and one "name= value" line per
        /// variable, so x needs at least VariableCount entries.
        /// </summary>
        private static string PrintNLSolution(Numerics.Nonlinear.AnalyticalSystem system, SolutionResult r, double[] x)
        {
            string print = "Solving nonlinear equation system" + System.Environment.NewLine +
                  system.Print() + System.Environment.NewLine + System.Environment.NewLine +
                  "Solution output: " + System.Environment.NewLine +
                  r.Print() + System.Environment.NewLine + System.Environment.NewLine +
                  "Result: ";

            int count = system.VariableCount;

            for (int i = 0; i < count; i++)
                print += System.Environment.NewLine + system.Variables[i] + "= " + x[i].ToString();

            return print;
        }

        /// <summary>
        /// Solves the unit circle x^2+y^2=1 together with y=x^2, starting from (1, 1), with no
        /// extra parameter variables.
        /// </summary>
        private static void buttonSolve2D_Click()
        {
            string[] vars = new string[] {"x",
                              "y"};

            string[] exp = new string[]  {"x^2+y^2-1",
                              "x^2-y"};

            var asys = new Numerics.Nonlinear.AnalyticalSystem(exp, vars, (Analytics.Variables.Variable[])null);

            double[] init = new double[] { 1.0, 1.0 };
            var options = new SolverOptions();

            var analytical_solver = new NewtonRaphsonSolver();
            double[] result = null;

            var r = analytical_solver.Solve(asys,
                                          init,
                                          options,
                                          ref result);
        }

           /// <summary>
           /// datasize must be even: with 6 strings, elements 0..2 are the expressions and 3..5
           /// their variable names. On return the first half holds the solved values as text, or NaN
           /// when the system does not parse or solve, and the second half still holds the names.
           /// </summary>
           public string[] Solve_NonLinSet_ABV0 ([In, Out, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStr, SizeParamIndex = 1)]string[] stringArr, int datasize)
           {
            // Runs on every call before the system is built.
            LoadReq();            
  
            try
            {

                NumNonLinStr2 = datasize;
                // Integer division: with datasize 7 there are 3 equations, and the seventh string
                // is copied through and returned unchanged.
                NumNonLinEqns2 = NumNonLinStr2 / 2;

                NonLinStr2 = new string[NumNonLinStr2];

                int datalen = datasize;

                // stringArr must hold at least datasize elements; a shorter array throws here and
                // lands in the catch below.
                for (int kl = 0; kl < datalen; kl++)
                {
                    NonLinStr2[kl] = stringArr[kl];
                }

                // Any parse failure, and any non-convergence turned into an exception inside, is
                // handled by the catch below.
                buttonSolve3D_Click();

            }
            catch (Exception ex)
            {
                Console.Out.WriteLine(ex.ToString());
                // Nothing was solved, so the first half reads NaN instead of the expression text.
                for (int kj = 0; kj < NumNonLinEqns2; kj++)
                    NonLinStr2[kj] = double.NaN.ToString();
            }

            // Results go both into the returned copy and back into stringArr, which the [In, Out]
            // marshalling returns to the unmanaged caller.
            string[] str = new string[NumNonLinStr2];
            int NSL = NumNonLinStr2;

            for (int kk = 0; kk < NSL; kk++)
            {
                stringArr[kk] = NonLinStr2[kk];
                str[kk] = NonLinStr2[kk];
            }


            return str;
        }


        /// <summary>
        /// Works only on the static fields filled in by Solve_NonLinSet_ABV0, so it must run after
        /// them. It also registers a parameter R fixed at 1.0 that the expressions may reference.
        /// </summary>
        private static void buttonSolve3D_Click()
        {
            double r0 = 1.0;
            var r_var = new Analytics.Variables.RealVariable("R", r0);

            string[] str1 = new string[NumNonLinEqns2];
            string[] str2 = new string[NumNonLinEqns2];

            int kk = 0;

            for (int kj = 0; kj < NumNonLinEqns2; kj++)
            {
                // Names sit one half further along: with 3 equations, the name for expression 0 is
                // at index 3.
                kk = NumNonLinEqns2 + kj;

                str1[kj] = NonLinStr2[kj];
                str2[kj] = NonLinStr2[kk];
            }


            

            // Both arguments come from the same array: str1 supplies the expressions and str2
            // supplies the variable names.
            var asys1 = new Numerics.Nonlinear.AnalyticalSystem(str1, str2, 
                new Analytics.Variables.Variable[] { r_var });

            // The starting guess is 1.0 for every unknown.
            double[] init = new double[NumNonLinEqns2];
            for (int kj = 0; kj < init.Length; kj++) init[kj] = 1.0;
            var options = new SolverOptions();

            var analytical_solver = new NewtonRaphsonSolver();
            double[] result = null;

            var r = analytical_solver.Solve(asys1,
                                          init,
                                          options,
                                          ref result);
            // Non-convergence becomes an exception, so the caller writes NaN instead of a partial
            // result.
            if (!r.Converged)
                throw new ArithmeticException(r.Message);

            for (int kj = 0; kj < NumNonLinEqns2; kj++)
            {
                // ToString uses the current culture, so the decimal separator of the returned text
                // follows the machine settings.
                NonLinStr2[kj] = result[kj].ToString();
            }

        }


    }

}
