/*
 * Checks a separately built net48 host program, run under Mono, that is given an entry-point name
 * and its arguments the way a native caller would pass them, by comparing the lines it prints.
 * RunHost walks up from the test output folder to the folder holding the solution file and builds
 * the host path beneath it. It passes each argument on its own, reads all output before waiting
 * for exit, demands exit code 0 and returns the non-empty output lines. The theory splits one
 * '|'-joined string into the call and another into the expected lines, and the fact checks only
 * the last two lines of failed solves.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace ScientificComputing.Tests
{
    public class AnaPhysDLLExTests
    {
        // Runs the net48 host, built with the solution, under Mono, as a native caller would call the DLL.
        private static string[] RunHost(params string[] args)
        {
            string dir = AppContext.BaseDirectory;
            // If no ancestor holds the solution file, dir eventually becomes null and Path.Combine
            // throws, so the test fails instead of looping.
            while (!File.Exists(Path.Combine(dir, "ScientificComputing.sln")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            // Output can only be redirected with UseShellExecute off, and ArgumentList keeps an
            // argument such as "2 m^2" as one argument instead of splitting it at the space.
            ProcessStartInfo info = new ProcessStartInfo("mono") { RedirectStandardOutput = true, UseShellExecute = false };
            info.ArgumentList.Add(Path.Combine(dir, "examples", "AnaPhysDLLEx.Host", "bin", "Debug", "net48", "AnaPhysDLLEx.Host.exe"));
            foreach (string a in args)
            {
                info.ArgumentList.Add(a);
            }
            using Process p = Process.Start(info);
            // Standard output is read to the end before WaitForExit, so the child cannot block on
            // a full pipe while the test waits for it.
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);
            // RemoveEmptyEntries drops the empty piece left after the final newline, so the line
            // count matches the expected array.
            return output.Split('\n', StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Several rows expect the host to print back exactly the arguments after the entry name;
        /// the solve rows expect the values first and then the variable names, e.g. y-1, x-2 over
        /// x, y gives 2, 1, x, y.
        /// </summary>
        [Theory]
        [InlineData("Formula_Text_to_Latex|A*x^2+B*y+C|", "${{{A}\\cdot{{x}^{2}}}+{{B}\\cdot{y}}+{C}}$|1.83333333333333")]
        [InlineData("Formula_TO_Latex_ABV0|a|b", "a|b|C# Updated String in C++: a|C# Updated String in C++: b")]
        [InlineData("Solve_NonLinSet_ABV0|x-R|y-2*x|z-x-y|x|y|z", "1|2|3|x|y|z")]
        [InlineData("Solve_NonLinSet_ABV0|y-1|x-2|x|y", "2|1|x|y")]
        [InlineData("Convert_Physics_Numerical_ABV0|N|kgf", "N|kgf")]
        [InlineData("ValueOperation_Physics_Numerical_ABV0|2 m^2|+|10 ft^2", "2 m^2|+|10 ft^2")]
        [InlineData("Evaluate_Physics_Numerical_ABV0|A*x", "A*x")]
        [InlineData("Derivative_Physics_Numerical_ABV0|x^2|x", "x^2|x")]
        public void EntryPointsAnswerThroughTheHost(string call, string expected)
        {
            Assert.Equal(expected.Split('|'), RunHost(call.Split('|')));
        }

        [Fact]
        public void FailedSolveAnswersNaN()
        {
            // x^2+1 has no real root and x+* does not parse; the error is printed first, and no value may pass as solved.
            Assert.Equal(new[] { "NaN", "x" }, RunHost("Solve_NonLinSet_ABV0", "x^2+1", "x").TakeLast(2));
            // A failure to parse has to end with the same NaN and variable-name lines as an
            // equation with no real root.
            Assert.Equal(new[] { "NaN", "x" }, RunHost("Solve_NonLinSet_ABV0", "x+*", "x").TakeLast(2));
        }
    }
}
