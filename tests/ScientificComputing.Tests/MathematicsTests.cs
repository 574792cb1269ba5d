/*
 * Tests the Mathematics library in two groups: first results of normal jobs, then error paths. The
 * jobs cover 3D vectors and tensors, real, complex and boolean matrices, linear solvers, root
 * finders, quadrature, ODE solvers, statistics, number sequences, fractions, curvilinear
 * coordinate systems, and special and elementary functions. The error paths cover singular input,
 * missing roots, iteration limits and bad arguments. The Near overloads share one tolerance check
 * for scalars, vectors and tensors. Circle is one small nonlinear system shared by the
 * Newton-Raphson tests. Theories build each solver or integrator type through its parameterless
 * constructor, so one body checks every implementation of a base class.
 */
using System;
using System.Globalization;
using System.Numerics;
using Mathematics.CS;
using Mathematics.Fractions;
using Mathematics.LA;
using Mathematics.NL;
using Mathematics.Numbers;
using Mathematics.Numerics;
using Mathematics.Special;
using Xunit;
using Vector = Mathematics.LA.Vector;
using MF = Mathematics.Functions;
using Stat = Mathematics.Statistics.Functions;

namespace ScientificComputing.Tests
{
    public class MathematicsTests
    {
        /// <summary>
        /// Passes when the absolute difference is at most tol (default 1e-9); the message shows
        /// both values so a failing theory row can be told apart.
        /// </summary>
        private static void Near(double expected, double actual, double tol = 1e-9)
        {
            Assert.True(Math.Abs(expected - actual) <= tol, "expected " + expected + " got " + actual);
        }

        /// <summary>
        /// Uses the length of the difference vector, so tol bounds the whole error, not each
        /// component on its own.
        /// </summary>
        private static void Near(Vector3D expected, Vector3D actual, double tol = 1e-9)
        {
            Assert.True((expected - actual).Length() <= tol, "expected " + expected + " got " + actual);
        }

        /// <summary>
        /// Tensor indices run 1..3: the indexer is one-based, and index 0 throws, as
        /// InvalidArguments shows.
        /// </summary>
        private static void Near(Tensor3D expected, Tensor3D actual, double tol = 1e-9)
        {
            for (int i = 1; i <= 3; i++)
                for (int j = 1; j <= 3; j++)
                    Near(expected[i, j], actual[i, j], tol);
        }

        /// <summary>
        /// Intersects the unit circle x²+y²=1 with the parabola y=x². Substituting gives y²+y−1=0,
        /// so y=(√5−1)/2≈0.618 and x=√y≈0.786, the values asserted in NewtonRaphsonOnSystem.
        /// </summary>
        private sealed class Circle : NonlinearSystem
        {
            /// <summary>
            /// The solver checks the start vector against this count: a one-element start makes it
            /// throw ArgumentException.
            /// </summary>
            public override int VariableCount { get { return 2; } }
            public override double[] Evaluate(double[] x)
            {
                return new[] { x[0] * x[0] + x[1] * x[1] - 1.0, x[0] * x[0] - x[1] };
            }
        }

        // Jobs

        [Fact]
        public void Vector3DGeometry()
        {
            Vector3D a = new Vector3D(1, 0, 0), b = new Vector3D(0, 1, 0);
            // Here a * b is the cross product, and x̂ × ŷ = ẑ.
            Near(new Vector3D(0, 0, 1), a * b);
            Near(0.0, Vector3D.Dot(a, b));
            Near(Math.PI / 2, Vector3D.Angle(a, b));
            Near(Math.Sqrt(2), Vector3D.Distance(a, b));
            // Half the length of a × b: |ẑ|/2 = 0.5.
            Near(0.5, Vector3D.TriangleArea(Vector3D.Zero, a, b));
            Assert.True(Vector3D.Ortogonal(a, b));
            // Equal within VectorPrecision, so a hashed set finds one by the other.
            Assert.Contains(new Vector3D(0.3, 0, 0), new System.Collections.Generic.HashSet<Vector3D> { new Vector3D(0.1 + 0.2, 0, 0) });
        }

        [Fact]
        public void Tensor3DAlgebra()
        {
            // Arguments are rows in order, as the ToString check confirms. The determinant is
            // 2·(2·5) − 1·(1·5) = 15, which Invariant3 must return.
            var t = new Tensor3D(2, 1, 0, 1, 2, 0, 0, 0, 5);
            Near(15.0, t.Invariant3());
            Tensor3D inv;
            Assert.True(t.Inversed(out inv));
            Near(Tensor3D.Identity, t * inv);
            Near(inv, t.Power(-1));
            Near(t * t * t, t.Power(3));
            Near(Tensor3D.Identity, t / t);
            var v = new Vector3D(1, 2, 3);
            Near(v, (v / t) * t);
            // Row by row: 2·1+1·2 = 4, 1·1+2·2 = 5, 5·3 = 15.
            Near(new Vector3D(4, 5, 15), t * v);
            Assert.Equal("(2 1 0 1 2 0 0 0 5)", t.ToString(CultureInfo.InvariantCulture));
            // Starts from all-NaN, so reading X23 back as 7 shows that the indexer [2,3] writes
            // exactly that field.
            var r = Tensor3D.NaN;
            r[2, 3] = 7;
            Assert.Equal(7, r.X23);
        }

        [Fact]
        public void SymmetricTensorPrincipalValues()
        {
            var s = new STensor3D(4, 1, 3, 0.5, 0.2, 1);
            STensor3D values;
            Vector3D n1, n2, n3, n12, n13, n23;
            Assert.True(STensor3D.PrincipalValues(s, 1e-12, out values, out n1, out n2, out n3, out n12, out n13, out n23));
            // The trace is invariant, so the principal values must sum to Invariant1 of the
            // original tensor; they are ordered from largest to smallest.
            Near(s.Invariant1(), values.X11 + values.X22 + values.X33);
            Assert.True(values.X11 >= values.X22 && values.X22 >= values.X33);
            // Each principal direction must satisfy s·n = λn; the looser 1e-8 allows for the
            // tolerance of the eigen solve.
            Near(values.X11 * n1, s * n1, 1e-8);
            Near(values.X33 * n3, s * n3, 1e-8);
            STensor3D inv;
            Assert.True(s.Inversed(out inv));
            Near(Tensor3D.Identity, s * inv);
        }

        [Fact]
        public void RotationTensorPreservesLength()
        {
            Tensor3D r = Transformations.RotationTensor3D(new Vector3D(0.3, -0.7, 1.1));
            // A rotation has determinant 1 and keeps lengths, so (1,2,3) stays at length √14.
            Near(1.0, r.Invariant3());
            Near(Math.Sqrt(14), (r * new Vector3D(1, 2, 3)).Length());
        }

        [Fact]
        public void RealMatrices()
        {
            var a = new RMatrix(new double[,] { { 2, 1 }, { 1, 3 } });
            // For [[2,1],[1,3]] the determinant is 2·3−1·1 = 5 and the trace is 2+3 = 5.
            Near(5.0, a.Determinant());
            Near(5.0, a.Trace());
            RMatrix p = a * a.Inversed();
            Near(1.0, p.Data[0, 0]); Near(0.0, p.Data[0, 1]); Near(1.0, p.Data[1, 1]);
            var m = new Matrix(new double[][] { new double[] { 2, 1 }, new double[] { 1, 3 } });
            // The adjoint of [[2,1],[1,3]] is [[3,−1],[−1,2]]; row 0 is {3,−1}.
            Assert.Equal(new double[] { 3, -1 }, m.Adjoint().Data[0]);
            Assert.Equal(new double[] { 1, 3 }, (new Vector(new double[] { 1, 2 })).CumSum().Data);
        }

        [Fact]
        public void ComplexAndBooleanMatrices()
        {
            var i = new CMatrix(new Complex[,] { { Complex.ImaginaryOne } });
            Assert.Equal(new Complex(-1, 0), (i * i).Data[0, 0]);
            // A real 1×1 matrix times a complex matrix gives a complex product: 1·i·i = −1.
            Assert.Equal(new Complex(-1, 0), (new RMatrix(new double[,] { { 1 } }) * i * i).Data[0, 0]);
            var c = new CVector(new Complex[] { new Complex(3, 4), 1 });
            // √(|3+4i|² + 1²) = √(25+1).
            Near(Math.Sqrt(26), c.Norm());
            // Compares elementwise with 3: only 5 and 7 exceed it.
            BMatrix mask = BMatrix.GreaterThan(new RMatrix(new double[,] { { 1, 5 }, { 7, 2 } }), 3.0);
            Assert.Equal(new bool[,] { { false, true }, { true, false } }, mask.Data);
            var bv = new BVector(new[] { true, false }) & new BVector(new[] { true, true });
            // The AND gives {true,false}, which used as a 1/0 mask turns {4,5} into {4,0}.
            Assert.Equal(new double[] { 4, 0 }, (bv * new Vector(new double[] { 4, 5 })).Data);
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        public void LinearSystems(int method)
        {
            var a = new[] { new double[] { 2, 1, 1 }, new double[] { 1, 3, 2 }, new double[] { 1, 0, 0 } };
            var b = new double[] { 4, 5, 6 };
            double[] x;
            // Row 3 gives x0 = 6. Then x1+x2 = −8 and 3x1+2x2 = −1, so x1 = 15 and x2 = −23.
            Assert.True(method == 0 ? LES.Gauss(a, b, out x) : method == 1 ? LES.GaussPartialPivoting(a, b, out x) : LES.GaussCompletePivoting(a, b, out x));
            Near(6, x[0]); Near(15, x[1]); Near(-23, x[2]);
            // A permutation matrix has no nonzero diagonal entry at the first step.
            var p = new[] { new double[] { 0, 1, 0 }, new double[] { 0, 0, 1 }, new double[] { 1, 0, 0 } };
            Assert.True(method == 0 ? LES.Gauss(p, b, out x) : method == 1 ? LES.GaussPartialPivoting(p, b, out x) : LES.GaussCompletePivoting(p, b, out x));
            // Row by row, x1 = 4, x2 = 5, x0 = 6; plain Gauss must succeed here too.
            Near(6, x[0]); Near(4, x[1]); Near(5, x[2]);
        }

        [Fact]
        public void TridiagonalSweepAndInverse()
        {
            // 2y0 - y1 = 1, -y0 + 2y1 - y2 = 0, -y1 + 2y2 = 1 gives y = 1.
            double[] y;
            // The arguments are sub-diagonal, diagonal, super-diagonal and right side. The first
            // sub-diagonal and last super-diagonal entries are 0 to match the three equations
            // above.
            Assert.True(LES.RunMethod(new double[] { 0, -1, -1 }, new double[] { 2, 2, 2 }, new double[] { -1, -1, 0 }, new double[] { 1, 0, 1 }, out y));
            Near(1, y[0]); Near(1, y[1]); Near(1, y[2]);
            double[][] inv;
            // The inverse of [[0,1],[2,0]] is [[0,0.5],[1,0]], even though its first diagonal
            // entry is zero.
            Assert.True(LES.InverseMatrix(new[] { new double[] { 0, 1 }, new double[] { 2, 0 } }, out inv));
            Near(0.5, inv[0][1]); Near(1.0, inv[1][0]); Near(0.0, inv[0][0]);
        }

        [Theory]
        [InlineData(typeof(Newton))]
        [InlineData(typeof(Bisection))]
        [InlineData(typeof(Secant))]
        public void RootOfFunction(Type finder)
        {
            var s = (RootFinder)Activator.CreateInstance(finder);
            double x = 0;
            // Every finder takes the same arguments: the function, its derivative, the interval
            // [0,2], options, and x passed by ref for the result. The root is √2.
            SolutionResult r = s.Solve(v => v * v - 2, v => 2 * v, 0, 2, new SolverOptions(), ref x);
            Assert.True(r.Converged, r.Print());
            Near(Math.Sqrt(2), x, 1e-5);
        }

        [Theory]
        [InlineData(typeof(RectIntegrator), 2e-2)]
        [InlineData(typeof(SimpsonIntegrator), 2e-4)]
        [InlineData(typeof(Gauss2NodeIntegrator), 1e-4)]
        [InlineData(typeof(Gauss3NodeIntegrator), 1e-6)]
        public void Quadrature1D(Type integrator, double tol)
        {
            var q = (Integrator1D)Activator.CreateInstance(integrator);
            // ∫₀^π sin = 2 over 10 subintervals; each row's tolerance matches the accuracy of its
            // rule.
            Near(2.0, q.Integral(Math.Sin, 0, Math.PI, 10), tol);
        }

        [Theory]
        [InlineData(typeof(BrickIntegrator))]
        [InlineData(typeof(Gauss4NodeIntegrator2D))]
        [InlineData(typeof(Gauss9NodeIntegrator2D))]
        public void Quadrature2D(Type integrator)
        {
            var q = (Integrator2D)Activator.CreateInstance(integrator);
            Near(0.25, q.Integral((x, y) => x * y, 0, 1, 0, 1, 4, 4), 1e-12);
            // ∫∫xy = 1/4 and ∫∫x² = 1/3 over the unit square. The Gauss rules meet 1e-12 for both,
            // but BrickIntegrator only meets 1e-2 on x².
            Near(1.0 / 3.0, q.Integral((x, y) => x * x, 0, 1, 0, 1, 4, 4), typeof(BrickIntegrator) == integrator ? 1e-2 : 1e-12);
        }

        [Theory]
        [InlineData(typeof(EulerSolver), 0.13)]
        [InlineData(typeof(RungeKutta4Solver), 1e-5)]
        [InlineData(typeof(FehlbergSolver), 1e-6)]
        public void OdeExponential(Type solver, double tol)
        {
            var s = (ODESolver)Activator.CreateInstance(solver);
            double[] t = null;
            // Solves y' = y, y(0) = 1 over [0,1] with 10 intervals; t comes in null and the solver
            // fills it through ref. The last value must match e^t at the last time, and that time
            // must reach 1.
            double[][] y = s.Solve(new ODEObject(1, (ti, yi) => new[] { yi[0] }), new[] { 1.0 }, 1.0, 10, ref t);
            Near(Math.Exp(t[t.Length - 1]), y[y.Length - 1][0], tol);
            Assert.True(t[t.Length - 1] >= 1.0 - 1e-12);
        }

        [Fact]
        public void FehlbergStepControlStaysEfficient()
        {
            // With the 4th-order weight 2197/4101 the error estimate never shrank and this took 133,531 steps.
            var s = new FehlbergSolver { StepTolerance = 1e-8 };
            double[] t = null;
            double[][] y = s.Solve(new ODEObject(1, (ti, yi) => new[] { yi[0] }), new[] { 1.0 }, 1.0, 10, ref t);
            // With StepTolerance 1e-8 the run must still finish in under 200 time points while
            // staying within 1e-6 of e.
            Assert.True(t.Length < 200, t.Length.ToString());
            Near(Math.Exp(t[t.Length - 1]), y[y.Length - 1][0], 1e-6);
            // One interval: the scale grows by one point at a time.
            y = s.Solve(new ODEObject(1, (ti, yi) => new[] { yi[0] }), new[] { 1.0 }, 1.0, 1, ref t);
            Assert.True(t[t.Length - 1] >= 1.0 - 1e-12);
        }

        [Fact]
        public void DistributionsAndStatistics()
        {
            var g = new Mathematics.Statistics.Gauss(0, 1);
            // Standard normal: Φ(1.96) ≈ 0.975, and Quantile must invert it.
            Near(0.9750021, g.CDF(1.96), 1e-6);
            Near(1.96, g.Quantile(0.9750021), 1e-5);
            var s = new Mathematics.Statistics.Student(3);
            // With one degree of freedom Student's t is the Cauchy density, 1/π at 0. CDF(0) is
            // 0.5 by symmetry for any degree.
            Near(1.0 / Math.PI, new Mathematics.Statistics.Student(1).PDF(0), 1e-12);
            Near(0.5, s.CDF(0), 1e-12);
            Near(0.804498890522115, s.CDF(1), 1e-12);
            Near(3.18244630528371, s.Quantile(0.975), 1e-10);
            Assert.Equal(3, s.GenerateRnd(3).Length);
            Near(3.0, Stat.Median(new double[] { 5, 1, 4, 2, 3 }));
            Near(3.0, Stat.Mean(new double[] { 5, 1, 4, 2, 3 }));
            Near(2.0, Stat.GeometricMean(new double[] { 1, 2, 4 }));
            var e = new Mathematics.Statistics.Exponential(2);
            // The exponential distribution has no mass below 0, so both the PDF and the CDF are 0
            // at −1.
            Near(0.0, e.PDF(-1));
            Near(0.0, e.CDF(-1));
            // Three equal values over 2 bins: all of them land in the first bin.
            Assert.Equal(new double[] { 3, 0 }, Stat.Histogram(new double[] { 2, 2, 2 }, 1e-9, 2));
            // 1.0 takes both others in array order; sorted, 0.4 would take 1.0 and leave 1.6.
            Assert.Equal(new double[] { 3 }, Stat.Frequency(new double[] { 1.0, 1.6, 0.4 }, 0.7));
        }

        [Fact]
        public void NumberSequences()
        {
            Assert.Equal(new double[] { 2, 3, 5, 7, 11, 13, 17, 19, 23, 29 }, new Prime().Generate(10));
            Assert.Equal(new double[] { 0, 1, 1, 2, 3, 5 }, new Fibonacci().Generate(6));
            // Cubes inside [−9,9]: −8, −1, 0, 1, 8.
            Assert.Equal(new double[] { -8, -1, 0, 1, 8 }, new Cube().Generate(-9.0, 9.0));
            // 1291³ = 2,151,685,171 and 46341² = 2,147,488,281 both exceed int.MaxValue
            // (2,147,483,647), so these entries must be computed beyond 32-bit integer range.
            Near(1291.0 * 1291 * 1291, new Cube().Generate(1292)[1291]);
            Near(46341.0 * 46341, new Square().Generate(46342)[46341]);
            Assert.Empty(new Natural().Generate(-5.0, -2.0));
            // Arithmetic(1,1) sums 1..10 to 55; Geometric(1,1) sums five ones to 5.
            Near(55.0, new Arithmetic(1, 1).Sum(10));
            Near(5.0, new Geometric(1, 1).Sum(5));
            Assert.True(Mathematics.Numbers.Functions.IsPrime(97));
            Assert.Equal(120, Mathematics.Numbers.Functions.Factorial(5));
        }

        [Fact]
        public void Fractions()
        {
            // The sign moves to the numerator and the fraction reduces by gcd 2: 6/−4 becomes
            // −3/2.
            Assert.Equal("-3/2", new Fraction(6, -4).ToString());
            Assert.Equal("5/6", (new Fraction(1, 2) + new Fraction(1, 3)).ToString());
            Assert.Equal("3/4", new Fraction(0.75).ToString());
            Assert.Equal("-2/3", (new Fraction(1, 3) / new Fraction(-1, 2)).ToString());
            Assert.True(new Fraction(1, 3) < new Fraction(1, 2));
            // NaN maps to 0/0 and +∞ to 1/0. ∞ − ∞ gives 0/0, and negation gives −1/0.
            Assert.Equal("0/0", new Fraction(double.NaN).ToString());
            Assert.Equal("1/0", (Fraction.PositiveInfinity + new Fraction(1, 2)).ToString());
            Assert.Equal("0/0", (Fraction.PositiveInfinity - Fraction.PositiveInfinity).ToString());
            Assert.Equal("-1/0", (-Fraction.PositiveInfinity).ToString());
        }

        [Theory]
        [InlineData(typeof(ProlateSpheroidalSystem), "Prolate Spheroidal")]
        [InlineData(typeof(OblateSpheroidalSystem), "Oblate Spheroidal")]
        [InlineData(typeof(ToroidalSystem), "Toroidal")]
        public void CurvilinearSystems(Type system, string name)
        {
            var cs = (ParametricSystem)Activator.CreateInstance(system);
            // Parameters (2,0,0) and point p are shared by all three systems; local to relative
            // and back must return p.
            cs.Parameters = new Vector3D(2, 0, 0);
            var p = new Vector3D(0.7, 0.4, 0.9);
            Assert.Equal(name, cs.TypeName());
            Near(p, cs.RelativeToLocal(cs.LocalToRelative(p)));
            Vector3D lame = cs.Lame(p);
            Tensor3D basis = cs.Basis(p);
            for (int k = 1; k <= 3; k++)
            {
                Vector3D dp = Vector3D.Zero, col = Vector3D.Zero;
                // The Vector3D indexer is also one-based. A central difference with step 1e-6
                // along coordinate k gives the tangent whose length is Lamé coefficient k and
                // whose direction is column k of Basis.
                dp[k] = 1e-6;
                Vector3D d = (cs.LocalToRelative(p + dp) - cs.LocalToRelative(p - dp)) / 2e-6;
                Near(d.Length(), lame[k], 1e-6);
                for (int i = 1; i <= 3; i++)
                    col[i] = basis[i, k];
                Near(d / d.Length(), col, 1e-6);
            }
        }

        [Fact]
        public void SpecialFunctions()
        {
            Near(0.7651976866, Bessel.J0(1), 1e-9);
            Near(0.4400505857, Bessel.J1(1), 1e-9);
            Near(0.0882569642, Bessel.Y0(1), 1e-9);
            Near(-0.7812128213, Bessel.Y1(1), 1e-9);
            Near(1.2660658778, Bessel.I0(1), 1e-9);
            Near(0.5651591040, Bessel.I1(1), 1e-9);
            Near(0.4210244382, Bessel.K0(1), 1e-9);
            Near(0.6019072302, Bessel.K1(1), 1e-9);
            Near(24.0, Gamma.F(5), 1e-9);
            Near(0.8427007929, Error.Erf(1), 1e-9);
            // Applying Erfi to Erf(1) must give back 1.
            Near(1.0, Error.Erfi(0.8427007929), 1e-8);
            LegendrePolynomialI l = new LegendrePolynomialISimple();
            // P3(0.5) = (5·0.125 − 3·0.5)/2 = −0.4375. P3¹(0.5) = −1.5·(5·0.25−1)·√0.75; an order
            // m above degree n gives 0.
            Near(-0.4375, l.Pn(3, 0.5), 1e-12);
            Near(-1.5 * 0.25 * Math.Sqrt(0.75), l.Pnm(3, 1, 0.5), 1e-12);
            Near(0.0, l.Pnm(1, 3, 0.5));
        }

        [Fact]
        public void ElementaryFunctions()
        {
            // An odd root of a negative number is real; an even one is NaN.
            Near(-2.0, MF.Root(-8, 3));
            Assert.True(double.IsNaN(MF.Root(-8, 2)));
            // The fractional part keeps the sign: −3.25 gives −0.25.
            Near(-0.25, MF.Fraction(-3.25));
            Assert.Equal(6, MF.GCD(-12, 18));
            Assert.Equal(36, MF.LCM(12, 18));
            long n, d;
            // 0.3125 = 5/16 in lowest terms.
            MF.DoubleToFraction(0.3125, out n, out d);
            Assert.Equal(5, n); Assert.Equal(16, d);
            Assert.True(MF.RealEqual(1.0 / 3.0, 0.3333333));
            double x1, x2, x3;
            // x³−6x²+11x−6 = (x−1)(x−2)(x−3); Sort3 orders the roots from largest to smallest.
            Assert.True(MF.SolveCubicEquation(1, -6, 11, -6, 1e-12, out x1, out x2, out x3));
            MF.Sort3(ref x1, ref x2, ref x3);
            Near(3, x1); Near(2, x2); Near(1, x3);
            // log₂8 = 3, returned as a Complex.
            Assert.Equal(new Complex(3, 0), MF.Log(2, 8));
        }

        [Fact]
        public void NewtonRaphsonOnSystem()
        {
            double[] x = null;
            SolutionResult r = new NewtonRaphsonSolver().Solve(new Circle(), new[] { 1.0, 1.0 }, new SolverOptions(), ref x);
            Assert.True(r.Converged, r.Print());
            Near(0.7861513777574233, x[0], 1e-9);
            Near(0.6180339887498949, x[1], 1e-9);
        }

        // Error paths

        [Fact]
        public void SingularMatrices()
        {
            Near(0.0, new RMatrix(new double[,] { { 0, 0 }, { 0, 1 } }).Determinant());
            Near(0.0, new RMatrix(new double[,] { { 1, 2 }, { 2, 4 } }).Determinant());
            double[] x;
            // Column 0 is all zero here, unlike the permutation case that succeeded, and Gauss
            // throws EZeroElement.
            Assert.Throws<EZeroElement>(() => LES.Gauss(new[] { new double[] { 0, 0 }, new double[] { 0, 1 } }, new double[] { 1, 1 }, out x));
            Tensor3D ti;
            // Row 2 is twice row 1, so the determinant is 0.
            var singular = new Tensor3D(1, 2, 3, 2, 4, 6, 0, 0, 1);
            Assert.False(singular.Inversed(out ti));
            Assert.True(double.IsNaN(ti.X11));
            // Singular inversion through Inversed, division or a negative power yields NaN entries
            // instead of throwing.
            Assert.True(double.IsNaN((1.0 / singular).X22));
            Assert.True((new Vector3D(1, 1, 1) / singular).IsNaN());
            Assert.True(double.IsNaN(singular.Power(-2).X33));
            Assert.True(double.IsNaN(new STensor3D(1, 1, 1, 0, 0, 0).Power(-1).X11));
        }

        [Theory]
        [InlineData(typeof(Newton))]
        [InlineData(typeof(Bisection))]
        [InlineData(typeof(Secant))]
        public void NoRootInInterval(Type finder)
        {
            var s = (RootFinder)Activator.CreateInstance(finder);
            double x = 0;
            // v²+1 has no real root on [1,3]; all three finders must give the same message.
            SolutionResult r = s.Solve(v => v * v + 1, v => 2 * v, 1, 3, new SolverOptions(), ref x);
            Assert.False(r.Converged);
            Assert.Equal("Root is out of the solution interval.", r.Message);
        }

        [Fact]
        public void IterationLimitReached()
        {
            var opt = new SolverOptions { MaxIterationCount = 2 };
            double x = 0;
            SolutionResult r = new Bisection().Solve(v => v * v - 2, null, 0, 2, opt, ref x);
            Assert.False(r.Converged);
            // The limit stops Bisection after exactly 2 iterations.
            Assert.Equal(2, r.IterationCount);
            Assert.Equal("Max iteration count exceeded.", r.Message);
            double[] xs = null;
            r = new NewtonRaphsonSolver().Solve(new Circle(), new[] { 1.0, 1.0 }, opt, ref xs);
            Assert.False(r.Converged);
            Assert.Equal("Max iteration count exceeded.", r.Message);
            // Even when stopped by the limit, xs holds the moved iterate, not the start.
            Assert.NotEqual(1.0, xs[0]);
            // At (0,0.5) the Jacobian rows are (2x,2y) = (0,1) and (2x,−1) = (0,−1), a singular
            // matrix; the solver must report Stopped and not Converged.
            r = new NewtonRaphsonSolver().Solve(new Circle(), new[] { 0.0, 0.5 }, new SolverOptions(), ref xs);
            Assert.True(r.Stopped);
            Assert.False(r.Converged);
        }

        [Fact]
        public void InvalidArguments()
        {
            var opt = new SolverOptions();
            // The setters check their values, so a zero limit or precision throws at assignment.
            Assert.Throws<ArgumentException>(() => opt.MaxIterationCount = 0);
            Assert.Throws<ArgumentException>(() => opt.Precision = 0);
            Assert.Throws<DivideByZeroException>(() => new Fraction(1, 0));
            Assert.Throws<IndexOutOfRangeException>(() => Tensor3D.Zero[0, 1]);
            Assert.Throws<ArgumentException>(() => new LegendrePolynomialISimple().Pnm(-1, 0, 0.5));
            Assert.Throws<ArgumentException>(() => Stat.Covariance(new double[] { 1 }, new double[] { 1, 2 }));
            // Arrays of different lengths throw, but a null array gives 0.
            Near(0.0, Stat.Covariance(null, new double[] { 1, 2 }));
            double[] x = null;
            Assert.Throws<ArgumentException>(() => new NewtonRaphsonSolver().Solve(new Circle(), new[] { 1.0 }, opt, ref x));
            // The determinant needs a square matrix; 2×3 throws EMatrixDimensions.
            Assert.Throws<EMatrixDimensions>(() => new RMatrix(2, 3).Determinant());
        }
    }
}
