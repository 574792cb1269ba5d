/*
 * Solves a NonlinearSystem F(x) = 0 by Newton steps: each iteration builds the Jacobian at the
 * current x, solves J·dx = −F with LES.GaussCompletePivoting, and adds dx to x. The caller's
 * initial array is copied and left unchanged. Evaluate runs once before the loop and once after
 * each step, so every right-hand side is the residual of the current x.
 */
using System;
using Mathematics.LA;
using Mathematics.Numerics;

namespace Mathematics.NL
{
    /// <summary>
    /// Newton-Raphson method for nonlinear systems: solves J·Δ = −F by Gauss elimination at each step.
    /// </summary>
    public class NewtonRaphsonSolver
    {
        /// <summary>
        /// Iterates from initial until the step (VariableNorm) is below VariablePrecision and the residual (Norm)
        /// below Precision, or MaxIterationCount is reached; result receives the last iterate.
        /// </summary>
        public SolutionResult Solve(NonlinearSystem system, double[] initial, SolverOptions options, ref double[] result)
        {
            SolutionResult res = new SolutionResult();
            int n = system.VariableCount;
            if (initial == null || initial.Length != n)
                throw new ArgumentException("Initial guess must have " + n.ToString() + " values.");
            // Work on a copy so that x[k] += dx[k] never writes into the caller's initial array.
            double[] x = (double[])initial.Clone();
            double[] f = system.Evaluate(x);
            // Before any step, result holds the start point, so a singular Jacobian on the first
            // iteration returns the initial guess.
            result = (double[])x.Clone();

            for (int i = 1; i <= options.MaxIterationCount; i++)
            {
                res.IterationCount = i;
                double[] rhs = new double[n];
                for (int k = 0; k < n; k++)
                    rhs[k] = -f[k];
                double[] dx;
                bool solved;
                // An EZeroElement thrown during elimination is handled like a false return: both
                // stop the method as singular.
                try
                {
                    solved = LES.GaussCompletePivoting(system.Jacobian(x), rhs, out dx);
                }
                catch (EZeroElement)
                {
                    solved = false;
                    dx = null;
                }
                if (solved)
                {
                    // Even a solve reported as successful is refused if any entry is NaN or
                    // infinite, so x never takes such a value.
                    foreach (double d in dx)
                        if (double.IsNaN(d) || double.IsInfinity(d))
                            solved = false;
                }
                if (!solved)
                {
                    res.Stopped = true;
                    res.Message = "Newton-Raphson method: the Jacobian is singular.";
                    break;
                }
                for (int k = 0; k < n; k++)
                    x[k] += dx[k];
                result = (double[])x.Clone();
                f = system.Evaluate(x);
                res.Step = options.VariableNorm.Calculate(dx);
                res.Error = options.Norm.Calculate(f);
                // Both tests must hold: with Precision 1e-6, a step of 1e-9 and a residual of 1e-3
                // keeps iterating.
                if (res.Step < options.VariablePrecision && res.Error < options.Precision)
                {
                    res.Converged = true;
                    break;
                }
            }

            // Only a run that used the full count without converging or stopping gets this
            // message; converging on the last iteration skips it.
            if (!res.Converged && !res.Stopped && res.IterationCount == options.MaxIterationCount)
                res.Message = "Max iteration count exceeded.";
            return res;
        }
    }
}
