/*
 * Reads a small plate result file, calculates formulas over its results, writes it back, and
 * checks the reader's errors on damaged copies. ReadPlate is the entry point for most tests: it
 * finds the data file beside this source file and returns the results assembly. Calc binds the
 * first three results to T, U and S in a translator, and Item5 reads slot 5 of whatever result a
 * formula returns. Tests that write files use fresh temporary names and delete the files in
 * finally.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Analytics;
using Analytics.FEM;
using Analytics.Variables;
using FEM.Core;
using FEM.IO;
using Mathematics.LA;
using Xunit;

namespace ScientificComputing.Tests
{
    public class FEMTests
    {
        private static string Plate([CallerFilePath] string src = "")
        {
            // CallerFilePath fills src with the compile-time path of the calling source file, so
            // the data is found beside it whatever the working directory.
            return Path.Combine(Path.GetDirectoryName(src), "Data", "plate.femres");
        }

        internal static BaseResultAssembly ReadPlate(bool split = false)
        {
            BaseResultAssembly r;
            // With SplitIndexed set, each vector and tensor result is followed by one scalar
            // result per component, named _1 to _3 or _11 to _33, as ReadWriteReadResultFile
            // lists.
            new FEMSimpleReader { SplitIndexed = split }.ReadResult(Plate(), out r);
            return r;
        }

        private static ElementResult Find(BaseResultAssembly a, string name)
        {
            // Linear search by name: the first match wins, and an absent name gives null.
            for (int i = 0; i < a.Count; i++)
            {
                if (a[i].Name == name) return a[i];
            }
            return null;
        }

        /// <summary>A translator holding the plate's results T, U, S and the vector v = (1 2 3).</summary>
        private static Translator Calc(BaseResultAssembly a)
        {
            Assembly.Load("Analytics.Real");
            var t = new Translator();
            // Binding by position relies on the file's order of Temperature, Displacement, Stress.
            // This holds only for unsplit reading; when split, a[2] is Displacement_1.
            t.Add(new BaseResultVariable("T", a[0]));
            t.Add(new BaseResultVariable("U", a[1]));
            t.Add(new BaseResultVariable("S", a[2]));
            t.Add(new Vector3DVariable("v", new Vector3D(1, 2, 3)));
            return t;
        }

        /// <summary>Name and the items of slot 5 of a surface result.</summary>
        private static string Item5(object r)
        {
            double[] d;
            // Type patterns pick the result kind. Anything neither scalar nor vector is cast to a
            // tensor result, and the cast throws InvalidCastException if it is not one.
            if (r is BaseSurfaceResult<double> s) d = new[] { s.Result[5] };
            else if (r is BaseSurfaceResult<Vector3D> v) d = new[] { v.Result[5].X1, v.Result[5].X2, v.Result[5].X3 };
            else
            {
                Tensor3D t = ((BaseSurfaceResult<Tensor3D>)r).Result[5];
                d = new[] { t.X11, t.X12, t.X13, t.X21, t.X22, t.X23, t.X31, t.X32, t.X33 };
            }
            // G12 with the invariant culture trims rounding noise and keeps '.' as the decimal
            // mark; for example, √23 shows as 4.79583152331.
            return ((ElementResult)r).Name + ": " + string.Join(" ", d.Select(x => x.ToString("G12", CultureInfo.InvariantCulture)));
        }

        [Theory]
        [InlineData("-T", "-Temperature: -23")]
        [InlineData("T+T", "TemperatureTemperature: 46")]
        [InlineData("T-1", "Temperature: 22")]
        [InlineData("2*T", "Temperature: 46")]
        [InlineData("T/T", "TemperatureTemperature: 1")]
        [InlineData("2^T", "Temperature: 8388608")]
        [InlineData("√T", "√Temperature: 4.79583152331")]
        [InlineData("-U", "-Displacement: -0.002 -0 -0")]
        [InlineData("U+v", "Displacement: 1.002 2 3")]
        [InlineData("U*v", "Displacement: 0 -0.006 0.004")]
        [InlineData("U*U", "DisplacementDisplacement: 0 0 0")]
        [InlineData("U•U", "DisplacementDisplacement: 4E-06")]
        [InlineData("v•U", "Displacement: 0.002")]
        [InlineData("T*U", "TemperatureDisplacement: 0.046 0 0")]
        [InlineData("U/2", "Displacement: 0.001 0 0")]
        [InlineData("S*U", "StressDisplacement: 2000 0.008 0.014")]
        [InlineData("U*S", "DisplacementStress: 2000 0.004 0.006")]
        [InlineData("-S", "-Stress: -1000000 -2 -3 -4 -5 -6 -7 -8 -9")]
        [InlineData("S*S", "StressStress: 1.00000000003E+12 2000034 3000039 4000062 81 96 7000095 126 150")]
        [InlineData("S^2", "Stress: 1.00000000003E+12 2000034 3000039 4000062 81 96 7000095 126 150")]
        [InlineData("T*S", "TemperatureStress: 23000000 46 69 92 115 138 161 184 207")]
        [InlineData("S/2", "Stress: 500000 1 1.5 2 2.5 3 3.5 4 4.5")]
        [InlineData("sin(T/10)", "sinTemperature: 0.745705212177")]
        [InlineData("cos(T/10)", "cosTemperature: -0.66627602128")]
        [InlineData("tan(T/10)", "tanTemperature: -1.11921364173")]
        [InlineData("cotan(T/10)", "cotanTemperature: -0.893484463297")]
        [InlineData("sinh(T/10)", "sinhTemperature: 4.93696180555")]
        [InlineData("cosh(T/10)", "coshTemperature: 5.03722064927")]
        [InlineData("tanh(T/10)", "tanhTemperature: 0.980096396266")]
        [InlineData("coth(T/10)", "cothTemperature: 1.02030780218")]
        [InlineData("exp(T/10)", "expTemperature: 9.97418245481")]
        [InlineData("ln(T/10)", "lnTemperature: 0.832909122935")]
        [InlineData("lg(T/10)", "lgTemperature: 0.361727836018")]
        [InlineData("lb(T/10)", "lbTemperature: 1.20163386117")]
        [InlineData("log{3}(T/10)", "Temperature: 0.758146555911")]
        [InlineData("Normals(S)", "Stress: 0 0 1")]
        public void ResultFormulas(string formula, string expected)
        {
            // At slot 5, T is 23, U is (0.002, 0, 0), and S has rows (1e6 2 3), (4 5 6), (7 8 9).
            // So U*v is the cross product (0, -0.006, 0.004), and S*U takes rows times U to give
            // (2000, 0.008, 0.014). U*S gives (2000, 0.004, 0.006), and S^2 equals S*S. Result
            // names join the operands' names, with numbers and v adding nothing. Most functions
            // prefix their name, but log{3} and S^2 keep a single name.
            Assert.Equal(expected, Item5(Calc(ReadPlate()).Calculate(formula)));
        }

        [Fact]
        public void DeformKeepsTheOriginal()
        {
            BaseResultAssembly a = ReadPlate();
            // Deform{U}(T) keeps T's values on elements whose nodes are moved by U: node 2 at (2,
            // 0, 0) moves by 0.002 to (2.002, 0, 0).
            var r = (ScalarSurfaceResult)Calc(a).Calculate("Deform{U}(T)");
            var e = (BaseElementAssembly)r.Elements;
            Assert.Equal(new Vector3D(2.002, 0, 0), e.AssemblyNodes[2]);
            // The deformed groups share the new assembly's node list, while the source assembly's
            // nodes stay where they were.
            Assert.Same(e.AssemblyNodes, e[1].Nodes);
            Assert.Equal(new Vector3D(2, 0, 0), a.Elements.AssemblyNodes[2]);
            Assert.Equal(23.0, r.Result[5]);
        }

        [Theory]
        [InlineData("T+W", 0, "different element count")]
        [InlineData("T*W", 1, "different node count")]
        [InlineData("W*U", 2, "different data count")]
        [InlineData("Deform{U}(W)", 2, "different data count")]
        [InlineData("S^2.5", 2, "must be a whole number")]
        public void DifferentSizesAreRefused(string formula, int change, string message)
        {
            BaseResultAssembly a = ReadPlate();
            // W starts as a copy of Temperature's data, and change picks one size to break. With
            // 0, the first element group is added again; 1 cuts the node list to 5; 2 cuts the
            // value list to 5.
            var w = (BaseSurfaceResult<double>)a[0].CopyData();
            if (change == 0) w.Elements.Add(w.Elements[0]);
            if (change == 1) w.Elements.AssemblyNodes.Count = 5;
            if (change == 2) w.Result.Count = 5;
            Translator t = Calc(a);
            t.Add(new BaseResultVariable("W", w));
            Exception ex = Record.Exception(() => t.Calculate(formula));
            // Size mismatches between operands throw ArgumentException, while a power of a tensor
            // that is not whole is refused with AnalyticsException. Assert.IsType requires the
            // exact type.
            Assert.IsType(formula == "S^2.5" ? typeof(AnalyticsException) : typeof(ArgumentException), ex);
            Assert.Contains(message, ex.Message);
        }

        [Fact]
        public void ReadWriteReadResultFile()
        {
            // Read split, the assembly holds 15 results: the three originals, plus 3 displacement
            // and 9 stress components.
            BaseResultAssembly a = ReadPlate(true);
            BaseElementAssembly e = (BaseElementAssembly)a.Elements;
            Assert.Equal("plate.femres", a.Name);
            // The plate has 6 nodes with 6 normals, and 2 element groups holding 3 elements in
            // all.
            Assert.Equal(new object[] { 6, 6, 2, 3 }, new object[] { e.AssemblyNodes.Count, e.AssemblyNormals.Count, e.Count, e.TotalElementCount() });
            Assert.Equal("Triangle0", e[0].Name);
            // Node numbers are 0-based indices into AssemblyNodes; element 1 of the triangle group
            // uses nodes 0, 4 and 3.
            Assert.Equal(new[] { 0, 4, 3 }, e[0].Elements[1]);
            Assert.Equal("Quadrilateral1", e[1].Name);
            Assert.Equal(new[] { 1, 2, 5, 4 }, e[1].Elements[0]);
            var names = new List<string>();
            for (int i = 0; i < a.Count; i++) names.Add(a[i].Name + ":" + a[i].Type);
            Assert.Equal("Temperature:Scalar Displacement:Vector Displacement_1:Scalar Displacement_2:Scalar Displacement_3:Scalar Stress:Tensor "
                + "Stress_11:Scalar Stress_12:Scalar Stress_13:Scalar Stress_21:Scalar Stress_22:Scalar Stress_23:Scalar Stress_31:Scalar Stress_32:Scalar Stress_33:Scalar",
                string.Join(" ", names));
            Assert.Equal(0.002, ((VectorSurfaceResult)Find(a, "Displacement")).Result[2].X1);
            Tensor3D t = ((TensorSurfaceResult)Find(a, "Stress")).Result[5];
            Assert.Equal(new[] { 1e6, 2, 3, 4, 5, 6, 7, 8, 9 }, new[] { t.X11, t.X12, t.X13, t.X21, t.X22, t.X23, t.X31, t.X32, t.X33 });
            Assert.Equal(8.0, ((ScalarSurfaceResult)Find(a, "Stress_32")).Result[5]);
            // The first result refers to the very element assembly object of the whole file.
            Assert.Same(e, ((ScalarSurfaceResult)a[0]).Elements);

            // A fresh Guid name keeps repeated or parallel runs from colliding in the temp folder.
            string file = Path.Combine(Path.GetTempPath(), "fem-" + Guid.NewGuid() + ".femres");
            try
            {
                new FEMSimpleWriter().WriteResult(file, a);
                BaseResultAssembly b;
                new FEMSimpleReader().ReadResult(file, out b);
                BaseElementAssembly f = (BaseElementAssembly)b.Elements;
                Assert.Equal(a.Count, b.Count);
                // 6 is the node count checked above.
                for (int i = 0; i < 6; i++)
                {
                    Assert.Equal(e.AssemblyNodes[i], f.AssemblyNodes[i]);
                    Assert.Equal(e.AssemblyNormals[i], f.AssemblyNormals[i]);
                }
                for (int k = 0; k < e.Count; k++)
                {
                    Assert.Equal(e[k].Name, f[k].Name);
                    for (int i = 0; i < e[k].Elements.Count; i++) Assert.Equal(e[k].Elements[i], f[k].Elements[i]);
                }
                for (int i = 0; i < a.Count; i++)
                {
                    Assert.Equal(a[i].Name, b[i].Name);
                    Assert.Equal(a[i].Type, b[i].Type);
                    var w1 = new StringWriter();
                    var w2 = new StringWriter();
                    // Values are compared by their written text, so the round trip must reproduce
                    // every digit the writer prints.
                    new FEMResultWriter().WriteValues(w1, a[i].Type, a[i]);
                    new FEMResultWriter().WriteValues(w2, b[i].Type, b[i]);
                    Assert.Equal(w1.ToString(), w2.ToString());
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ReadAndWriteSingleSections()
        {
            Vectors v;
            // Each line starts with an index that decides the slot, regardless of line order: the
            // row marked 0 comes second yet lands in v[0].
            new FEMDataReader().ReadVectors(new StringReader("     1   1.0  2.0  3.0\n     0   -4.5E-1  0  1e3\n"), 2, out v);
            Assert.Equal(new Vector3D(-0.45, 0, 1000), v[0]);
            Assert.Equal(new Vector3D(1, 2, 3), v[1]);
            var w = new StringWriter();
            new FEMDataWriter().WriteVectors(w, v);
            // The writer prints in index order, with 16 fraction digits and a signed three-digit
            // exponent, so -0.45 shows its binary rounding.
            Assert.StartsWith("     0   -4.5000000000000001E-001   0.0000000000000000E+000   1.0000000000000000E+003", w.ToString());

            BaseElements b = ElementFactory.CreateSurfaceElements(SurfaceElementShape.Triangle);
            // The first number of a line is the element's index and the rest are its node numbers,
            // so the line "1 5 6 7" fills element 1.
            new FEMDataReader().ReadElements(new StringReader("1 5 6 7\n     0   0   1   2\n"), 2, ref b);
            Assert.Equal(new[] { 5, 6, 7 }, b.Elements[1]);
            w = new StringWriter();
            new FEMDataWriter().WriteElements(w, b);
            // \r is removed so the comparison holds whether lines end in \n or \r\n.
            Assert.Equal("     0        0        1        2\n     1        5        6        7\n", w.ToString().Replace("\r", ""));

            var r = new FEMResultReader();
            var s = (ScalarSurfaceResult)r.ReadValues(new StringReader("0   1.5\n1  -2\n"), ResultType.Scalar, 2);
            Assert.Equal(new[] { 1.5, -2 }, new[] { s.Result[0], s.Result[1] });
            // A tensor line is an index followed by nine components in row order, so the sixth, 6,
            // is X23.
            var t = (TensorSurfaceResult)r.ReadValues(new StringReader("0 1 2 3 4 5 6 7 8 9\n"), ResultType.Tensor, 1);
            Assert.Equal(6.0, t.Result[0].X23);
            w = new StringWriter();
            new FEMResultWriter().WriteValues(w, ResultType.Tensor, t);
            var t2 = r.ReadTensor(new StringReader(w.ToString()), 1);
            // Reading the written tensor back and writing it again gives the same text.
            Assert.Equal(w.ToString(), Write(t2));
            // Unknown is not a readable type, so DataTypeException is thrown.
            Assert.Throws<DataTypeException>(() => r.ReadValues(new StringReader("0 1\n"), ResultType.Unknown, 1));
        }

        private static string Write(ElementResult r)
        {
            var w = new StringWriter();
            new FEMResultWriter().WriteValues(w, r.Type, r);
            return w.ToString();
        }

        [Theory]
        [InlineData("FEM RESULT FILE", "FEM RESULTS", typeof(FEMIOException))]
        [InlineData(" $ Nodes: 6", " $ Nodes:6", typeof(FEMIOException))]
        [InlineData("     2   2.0  0.0  0.0", "     2   2.0  0.0", typeof(NodeFormatException))]
        [InlineData("     3   0.0  1.0  0.0\n", "", typeof(NodeFormatException))]
        [InlineData("  QUAD4 1\n     0   1   2   5   4\n", "", typeof(FEMIOException))]
        [InlineData("     0   1   2   5   4\n", "", typeof(ElementFormatException))]
        [InlineData("  QUAD4 1", "  HEXA8 1", typeof(BaseFEMException))]
        [InlineData("     1   21.5", "     1   21,5", typeof(ResultFormatException))]
        [InlineData("     1   21.5", "     1\t21.5", typeof(ResultFormatException))]
        [InlineData("     5   1.0E+6  2  3  4  5  6  7  8  9\n", "", typeof(ResultFormatException))]
        [InlineData("VECTOR    Displacement", "VECTOR    Displacement field", typeof(FEMIOException))]
        [InlineData("TENSOR", "MATRIX", typeof(DataTypeException))]
        [InlineData("  7  8  9\n", "  7  8  9\n\n  \n", null)]
        public void MalformedFile(string from, string to, Type expected)
        {
            string text = File.ReadAllText(Plate());
            // The last occurrence is replaced, which targets the final section of its kind. An
            // empty "to" then cuts the file at that point, dropping everything after it.
            int i = text.LastIndexOf(from);
            Assert.True(i >= 0, from);
            text = text.Substring(0, i) + to + text.Substring(i + from.Length);
            if (to == "") text = text.Substring(0, i);
            string file = Path.Combine(Path.GetTempPath(), "fem-" + Guid.NewGuid() + ".femres");
            File.WriteAllText(file, text);
            try
            {
                BaseResultAssembly a = null;
                Exception ex = Record.Exception(() => new FEMSimpleReader().ReadResult(file, out a));
                // No expected type means the change must be harmless: blank lines after the last
                // tensor row still read as three results.
                if (expected == null)
                {
                    Assert.Null(ex);
                    Assert.Equal(3, a.Count);
                }
                else
                {
                    // A decimal comma, a tab in a value line, or a truncated last tensor row
                    // throws ResultFormatException. A node row missing a coordinate, or missing
                    // node rows, throws NodeFormatException. An unknown shape throws
                    // BaseFEMException itself, and MATRIX is an unknown data type.
                    Assert.IsType(expected, ex);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
