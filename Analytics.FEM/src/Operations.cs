using FEM.Core;
using Mathematics.LA;
using System;
using System.Collections.Generic;



namespace Analytics.FEM
{
    /// <summary>
    /// Operations for surface results
    /// </summary>
    public static class Operations
    {
        /// <summary>
        /// Available result types for surface <see cref="IDataElement{BaseElements, DT}.IData">data</see>
        /// </summary>
        private static readonly Dictionary<Type, Type> SurfaceResultTypes = new Dictionary<Type, Type>
        {
            { typeof(double), typeof(ScalarSurfaceResult) },
            { typeof(Vector3D), typeof(VectorSurfaceResult) },
            { typeof(Tensor3D), typeof(TensorSurfaceResult) }
        };

        /// <summary>
        /// Unary operation on items <see cref="IDataElement{BaseElements, DT}.IData">data</see>.
        /// </summary>
        /// <typeparam name="D">Source result data type</typeparam>
        /// <typeparam name="R">Destination result data type</typeparam>
        /// <param name="opName">Name of operation. Used for name of ouput result.</param>
        /// <param name="x">Source surface result</param>
        /// <param name="f">Operation</param>
        /// <returns>Destinaton surface result</returns>
        public static BaseSurfaceResult<R> ResultByItemUnaryOperation<D, R>(string opName, BaseSurfaceResult<D> x, Unary<D, R> f)
        {
            // Null input propagates as a null result rather than an exception, so chained
            // operations on a missing result yield null.
            if (x is null)
            {
                return null;
            }

            // The output shares the source's element assembly, not a copy, so any later geometry
            // change on either result is seen by both.
            var r = CreateSurfaceResult<R>(x.Elements);
            int c = x.Result.Count;
            // The output count is set before the loop so indexed writes stay in range; an empty
            // source gives an empty result and the loop never runs.
            r.Result.Count = c;
            for (int i = 0; i < c; i++)
            {
                r.Result[i] = f(x.Result[i]);
            }
            // Update runs only after every item is written, so it sees the complete data set.
            r.Update();

            // The name is the operation name prefixed to the source name, for example "sin" and
            // "Stress" give "sinStress".
            r.Name = opName + x.Name;
            return r;
        }

        /// <summary>
        /// Binary operation on items <see cref="IDataElement{BaseElements, DT}.IData">data</see>.
        /// </summary>
        /// <typeparam name="D1">First source result data type</typeparam>
        /// <typeparam name="D2">Second source result data type</typeparam>
        /// <typeparam name="R">Destination result data type</typeparam>
        /// <param name="opName">Name of operation. Used for name of ouput result.</param>
        /// <param name="x1">First source surface result</param>
        /// <param name="x2">Second source surface result</param>
        /// <param name="f">Operation</param>
        /// <returns>Destinaton surface result</returns>
        public static BaseSurfaceResult<R> ResultByItemBinaryOperation<D1, D2, R>(string opName, BaseSurfaceResult<D1> x1, BaseSurfaceResult<D2> x2, Binary<D1, D2, R> f)
        {
            if (x1 is null || x2 is null)
            {
                return null;
            }

            // The size check must come before the loop, because the loop indexes the second result
            // with the first result's count.
            CheckResultDataCompatible(x1, x2);

            var r = CreateSurfaceResult<R>(x1.Elements);
            int c = x1.Result.Count;
            r.Result.Count = c;
            for (int i = 0; i < c; i++)
            {
                r.Result[i] = f(x1.Result[i], x2.Result[i]);
            }
            r.Update();

            // Unlike the unary form, opName is not part of the output name; the two source names
            // are simply joined.
            r.Name = x1.Name + x2.Name;
            return r;
        }

        /// <summary>
        /// Binary operation on items data with real second operand.
        /// </summary>
        /// <typeparam name="D1">First source result data type</typeparam>
        /// <typeparam name="D2">Second source result data type</typeparam>
        /// <typeparam name="R">Destination result data type</typeparam>
        /// <param name="opName">Name of operation. Used for name of ouput result.</param>
        /// <param name="x1">First source surface result</param>
        /// <param name="x2">Data of second source result</param>
        /// <param name="f">Operation</param>
        /// <returns>Destinaton surface result</returns>
        public static BaseSurfaceResult<R> ResultByItemBinaryOperation<D1, D2, R>(string opName, BaseSurfaceResult<D1> x1, D2 x2, Binary<D1, D2, R> f)
        {
            // For a value-type operand such as double, the null test on x2 is always false, so
            // only a null x1 returns null.
            if (x1 is null || x2 is null)
            {
                return null;
            }

            // The output takes its elements and count from the surface operand alone; the plain
            // operand is applied unchanged to every item.
            var r = CreateSurfaceResult<R>(x1.Elements);
            int c = x1.Result.Count;
            r.Result.Count = c;
            for (int i = 0; i < c; i++)
            {
                r.Result[i] = f(x1.Result[i], x2);
            }
            r.Update();

            // The output keeps the surface operand's name unchanged, so a scalar sum is
            // indistinguishable by name from its source.
            r.Name = x1.Name;
            return r;
        }

        /// <summary>
        /// Binary operation on items with real first operand.
        /// </summary>
        /// <typeparam name="D1">First source result data type</typeparam>
        /// <typeparam name="D2">Second source result data type</typeparam>
        /// <typeparam name="R">Destination result data type</typeparam>
        /// <param name="opName">Name of operation. Used for name of ouput result.</param>
        /// <param name="x1">Data of first source surface result</param>
        /// <param name="x2">Second source result</param>
        /// <param name="f">Operation</param>
        /// <returns>Destinaton surface result</returns>
        public static BaseSurfaceResult<R> ResultByItemBinaryOperation<D1, D2, R>(string opName, D1 x1, BaseSurfaceResult<D2> x2, Binary<D1, D2, R> f)
        {
            if (x1 is null || x2 is null)
            {
                return null;
            }

            // Here the surface operand is the second one, so its elements and count drive the
            // output.
            var r = CreateSurfaceResult<R>(x2.Elements);
            int c = x2.Result.Count;
            r.Result.Count = c;
            for (int i = 0; i < c; i++)
            {
                r.Result[i] = f(x1, x2.Result[i]);
            }
            r.Update();

            r.Name = x2.Name;
            return r;
        }

        /// <summary>
        /// Unary operation on items <see cref="IDataElement{BaseElements, DT}.IData">data</see>.
        /// </summary>
        /// <typeparam name="D">Source result data type</typeparam>
        /// <typeparam name="R">Destination result data type</typeparam>
        /// <param name="opName">Name of operation. Used for name of ouput result.</param>
        /// <param name="x">Source surface result</param>
        /// <param name="f">Operation</param>
        /// <returns>Destinaton surface result</returns>
        public static BaseSurfaceResult<R> ResultByItemParametricOperation<P, D, R>(string opName, BaseSurfaceResult<P> p, BaseSurfaceResult<D> x, Parametric<P, D, R> f)
        {
            if (p is null || x is null)
            {
                return null;
            }

            // The parameter result and the data result must match in element, node and data
            // counts, since both are indexed together.
            CheckResultDataCompatible(p, x);

            // Elements come from the parameter result, which the size check has shown to match the
            // data result.
            var r = CreateSurfaceResult<R>(p.Elements);
            int c = p.Result.Count;
            r.Result.Count = c;
            for (int i = 0; i < c; i++)
            {
                r.Result[i] = f(p.Result[i], x.Result[i]);
            }
            r.Update();

            r.Name = p.Name + x.Name;
            return r;
        }

        /// <summary>
        /// Binary operation on items <see cref="IDataElement{BaseElements, DT}.IData">data</see> with real second operand.
        /// </summary>
        /// <typeparam name="D">Source result data type</typeparam>
        /// <typeparam name="R">Destination result data type</typeparam>
        /// <param name="p">First source surface result</param>
        /// <param name="x">Second Data source result</param>
        /// <param name="f">Operation</param>
        /// <returns>Destinaton surface result</returns>
        public static BaseSurfaceResult<R> ResultByItemParametricOperation<P, D, R>(string opName, BaseSurfaceResult<P> p, D x, Parametric<P, D, R> f)
        {
            // When the parameter type is a value type, the null test on p is always false and only
            // a null x returns null.
            if (p is null || x is null)
            {
                return null;
            }

            var r = CreateSurfaceResult<R>(p.Elements);
            int c = p.Result.Count;
            r.Result.Count = c;
            for (int i = 0; i < c; i++)
            {
                r.Result[i] = f(p.Result[i], x);
            }
            r.Update();

            r.Name = p.Name;
            return r;
        }

        /// <summary>
        /// Binary operation on items with real first operand.
        /// </summary>
        /// <typeparam name="D">Second source result data type</typeparam>
        /// <typeparam name="R">Destination result data type</typeparam>
        /// <param name="p">Data of first source surface result</param>
        /// <param name="x">Second source result</param>
        /// <param name="f">Operation</param>
        /// <returns>Destinaton surface result</returns>
        public static BaseSurfaceResult<R> ResultByItemParametricOperation<P, D, R>(string opName, P p, BaseSurfaceResult<D> x, Parametric<P, D, R> f)
        {
            // As with the other overloads, the null test on a value-type parameter never succeeds.
            if (p is null || x is null)
            {
                return null;
            }

            // The data result supplies elements and count; the single parameter p is reused for
            // every item.
            var r = CreateSurfaceResult<R>(x.Elements);
            int c = x.Result.Count;
            r.Result.Count = c;
            for (int i = 0; i < c; i++)
            {
                r.Result[i] = f(p, x.Result[i]);
            }
            r.Update();

            r.Name = x.Name;
            return r;
        }

        /// <summary>
        /// Result items normals.
        /// </summary>
        /// <typeparam name="D">Source result data type</typeparam>
        /// <param name="opName">Name of operation. Used for name of ouput result.</param>
        /// <param name="x">Source surface result</param>
        /// <returns><see cref="Vector3D">Normal</see> vector results.</returns>
        public static BaseSurfaceResult<Vector3D> ExtractNormals<D>(string opName, BaseSurfaceResult<D> x)
        {
            if (x is null)
            {
                return null;
            }

            var r = CreateSurfaceResult<Vector3D>(x.Elements);
            int c = x.Result.Count;
            r.Result.Count = c;
            for (int i = 0; i < c; i++)
            {
                // The item index is used to read the assembly normals, so normals are taken one
                // per data item, not one per element or node.
                r.Result[i] = x.Elements.AssemblyNormals[i];
            }
            r.Update();

            // The output keeps the source name; opName is not used.
            r.Name = x.Name;
            return r;
        }

        /// <summary>
        /// Surface result operation that changes update assembly nodes elements geometry.
        /// </summary>
        /// <typeparam name="P">Parametric data type - data of surface result</typeparam>
        /// <typeparam name="D">Data type of result operands</typeparam>
        /// <param name="opName">Name of operation. Used for name of ouput result.</param>
        /// <param name="p">First source surface result - scalar results</param>
        /// <param name="x">Second source result - <see cref="Vector3D">vector</see> results possibly copies <sec cref="p"/></param>
        /// <param name="pf">Operation on geometry points</param>
        /// <param name="nf">Operation on geometry normals</param>
        /// <returns>Deformed vector nodes results</returns>
        public static BaseSurfaceResult<D> ResultGeometryChangeOperation<P, D>(string opName, BaseSurfaceResult<P> p, BaseSurfaceResult<D> x, Parametric<P, Vector3D, Vector3D> pf, Parametric<P, Vector3D, Vector3D> nf)
        {
            // Only x is checked for null; a null p reaches the size check below and fails there.
            if (x is null)
            {
                return null;
            }

            // The compatibility check guarantees p has as many nodes as x, which the node loop
            // below relies on when it indexes p.Result by node.
            CheckResultDataCompatible(p, x);

            // The geometry is changed on a copy of x, so the cast requires the copy to be a
            // BaseElementAssembly-backed result of the same type.
            var r = (BaseSurfaceResult<D>)x.CopyData();
            // The cast throws if the copied elements are not a BaseElementAssembly.
            var e = (BaseElementAssembly)r.Elements;
            if (!(pf is null))
            {
                // The point loop runs over node count but reads p.Result by the same index, so p
                // needs at least one item per node.
                int c = e.AssemblyNodes.Count;
                for (int i = 0; i < c; i++)
                {
                    e.AssemblyNodes[i] = pf(p.Result[i], e.AssemblyNodes[i]);
                }
            }
            if (!(nf is null))
            {
                // Normals are indexed against p.Result as well, so p needs at least as many items
                // as there are normals.
                int c = e.AssemblyNormals.Count;
                for (int i = 0; i < c; i++)
                {
                    e.AssemblyNormals[i] = nf(p.Result[i], e.AssemblyNormals[i]);
                }
            }
            // Update runs after both nodes and normals change, so derived data reflects the new
            // geometry.
            r.Update();

            r.Name = x.Name;
            return r;
        }

        #region UTILS

        /// <summary>
        /// The new result has the same runtime type as x1 and shares its elements; no data is
        /// copied.
        /// </summary>
        private static TemplateResult<BaseElements, DT> CreateResult<DT>(TemplateResult<BaseElements, DT> x1)
        {
            var t = x1.GetType();
            var r = (TemplateResult<BaseElements, DT>)NRTE.ClassFinder.InstantiateClass(t);
            r.Elements = x1.Elements;
            return r;
        }

        private static BaseSurfaceResult<D> CreateSurfaceResult<D>(ElementAssembly<BaseElements> elements)
        {
            var t = typeof(D);
            BaseSurfaceResult<D> r = null;
            // Only double, Vector3D and Tensor3D data map to a concrete result class; any other
            // type throws here.
            if (SurfaceResultTypes.ContainsKey(t))
            {
                var resultType = SurfaceResultTypes[t];
                var instance = NRTE.ClassFinder.InstantiateClass(resultType);
                r = (BaseSurfaceResult<D>)instance;
            }
            else
            {
                throw new ArgumentException("Unsupported Surface Result type: " + t.Name);
            }
            // Elements are assigned, not copied, so the new result shares the caller's assembly.
            r.Elements = elements;
            return r;
        }

        /// <summary>
        /// Check if two results data are compatible (same lengths) to allow binary operation.
        /// </summary>
        /// <typeparam name="D1">First result data type</typeparam>
        /// <typeparam name="D2">Second result data type</typeparam>
        /// <param name="x1">First surface result</param>
        /// <param name="x2">Second surface result</param>
        /// <exception cref="ArgumentException">Result data are incompatible - element counts (first check case) and data count (second case).</exception>
        public static void CheckResultDataCompatible<D1, D2>(BaseSurfaceResult<D1> x1, BaseSurfaceResult<D2> x2)
        {
            // Checks run from element count to node count to data count, and the first mismatch
            // decides the message.
            if (x1.Elements.Count != x2.Elements.Count)
            {
                throw new ArgumentException("Results contain different element count.");
            }

            if (x1.Elements.AssemblyNodes.Count != x2.Elements.AssemblyNodes.Count)
            {
                throw new ArgumentException("Results contain different node count.");
            }

            if (x1.Result.Count != x2.Result.Count)
            {
                throw new ArgumentException("Results contain different data count.");
            }
        }

        #endregion
    }
}
