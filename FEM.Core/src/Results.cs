using System.Collections.Generic;
using Mathematics.LA;

namespace FEM.Core
{
    /// <summary>
    /// A named result on a mesh, one data item per slot.
    /// </summary>
    public abstract class ElementResult : BaseData
    {
        /// <summary>
        /// Kind of the data items.
        /// </summary>
        public abstract ResultType Type { get; }

        /// <summary>
        /// Called after the data are filled; the base keeps no derived data.
        /// </summary>
        public virtual void Update()
        {
        }

        /// <summary>
        /// Gives the result a mesh when it has none.
        /// </summary>
        internal virtual void AttachElements(ElementAssembly<BaseElements> elements)
        {
        }
    }

    /// <summary>
    /// Result whose items are of type DT, on a mesh of blocks of type E.
    /// </summary>
    public abstract class TemplateResult<E, DT> : ElementResult where E : BaseElements
    {
        private DataList<DT> result = new DataList<DT>();

        /// <summary>
        /// The mesh of the result.
        /// </summary>
        public ElementAssembly<E> Elements { get; set; }

        /// <summary>
        /// Data items by slot.
        /// </summary>
        public DataList<DT> Result
        {
            get { return result; }
        }

        internal override void AttachElements(ElementAssembly<BaseElements> elements)
        {
            if (Elements == null)
            {
                Elements = elements as ElementAssembly<E>;
            }
        }

        /// <summary>
        /// Deep copy of the same run-time type, with its own data and its own copy of the mesh.
        /// </summary>
        public override BaseData CopyData()
        {
            TemplateResult<E, DT> copy = (TemplateResult<E, DT>)MemberwiseClone();
            copy.result = result.Copy();
            copy.Elements = (ElementAssembly<E>)Elements?.CopyData();
            return copy;
        }
    }

    /// <summary>
    /// Result on a surface mesh with items of type D.
    /// </summary>
    public abstract class BaseSurfaceResult<D> : TemplateResult<BaseElements, D>
    {
        /// <summary>
        /// Scalar result of one component per item, sharing this result's mesh.
        /// </summary>
        protected ScalarSurfaceResult Component(string suffix, System.Func<D, double> component)
        {
            ScalarSurfaceResult r = new ScalarSurfaceResult();
            r.Name = Name + "_" + suffix;
            r.Elements = Elements;
            int n = Result.Count;
            r.Result.Count = n;
            for (int i = 0; i < n; i++)
            {
                r.Result[i] = component(Result[i]);
            }
            r.Update();
            return r;
        }
    }

    /// <summary>
    /// Surface result of real numbers.
    /// </summary>
    public class ScalarSurfaceResult : BaseSurfaceResult<double>
    {
        public override ResultType Type
        {
            get { return ResultType.Scalar; }
        }
    }

    /// <summary>
    /// Surface result of vectors.
    /// </summary>
    public class VectorSurfaceResult : BaseSurfaceResult<Vector3D>
    {
        public override ResultType Type
        {
            get { return ResultType.Vector; }
        }

        /// <summary>
        /// One scalar result per component, named Name_1 .. Name_3.
        /// </summary>
        public List<ScalarSurfaceResult> ToScalars()
        {
            return new List<ScalarSurfaceResult>
            {
                Component("1", v => v.X1), Component("2", v => v.X2), Component("3", v => v.X3)
            };
        }
    }

    /// <summary>
    /// Surface result of tensors.
    /// </summary>
    public class TensorSurfaceResult : BaseSurfaceResult<Tensor3D>
    {
        public override ResultType Type
        {
            get { return ResultType.Tensor; }
        }

        /// <summary>
        /// One scalar result per component in row order, named Name_11 .. Name_33.
        /// </summary>
        public List<ScalarSurfaceResult> ToScalars()
        {
            return new List<ScalarSurfaceResult>
            {
                Component("11", t => t.X11), Component("12", t => t.X12), Component("13", t => t.X13),
                Component("21", t => t.X21), Component("22", t => t.X22), Component("23", t => t.X23),
                Component("31", t => t.X31), Component("32", t => t.X32), Component("33", t => t.X33)
            };
        }
    }

    /// <summary>
    /// A mesh and the results on it.
    /// </summary>
    public class BaseResultAssembly : BaseData
    {
        private ElementAssembly<BaseElements> elements;
        private List<ElementResult> results = new List<ElementResult>();

        public BaseResultAssembly(ElementAssembly<BaseElements> elements)
        {
            this.elements = elements;
        }

        /// <summary>
        /// The mesh.
        /// </summary>
        public ElementAssembly<BaseElements> Elements
        {
            get { return elements; }
        }

        /// <summary>
        /// Number of results.
        /// </summary>
        public int Count
        {
            get { return results.Count; }
        }

        /// <summary>
        /// Result by position.
        /// </summary>
        public ElementResult this[int index]
        {
            get { return results[index]; }
        }

        /// <summary>
        /// Appends a result; a result without a mesh gets this assembly's mesh.
        /// </summary>
        public void Add(ElementResult r)
        {
            r.AttachElements(elements);
            results.Add(r);
        }

        /// <summary>
        /// Deep copy: a copied mesh and copied results.
        /// </summary>
        public override BaseData CopyData()
        {
            BaseResultAssembly copy = new BaseResultAssembly((ElementAssembly<BaseElements>)elements?.CopyData());
            copy.Name = Name;
            foreach (ElementResult r in results)
            {
                copy.results.Add((ElementResult)r.CopyData());
            }
            return copy;
        }
    }
}
