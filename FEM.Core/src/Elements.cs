using System.Collections.Generic;

namespace FEM.Core
{
    /// <summary>
    /// One block of elements of one shape, with the node and normal lists it indexes.
    /// </summary>
    public class BaseElements : BaseData
    {
        private ElementIndexes elements;

        public BaseElements(int vertexCount)
        {
            elements = new ElementIndexes(vertexCount);
        }

        /// <summary>
        /// Nodes the element indexes point to (normally the assembly's own list).
        /// </summary>
        public Vectors Nodes { get; set; }

        /// <summary>
        /// Normals of the nodes (normally the assembly's own list).
        /// </summary>
        public Vectors Normals { get; set; }

        /// <summary>
        /// Node index lists of the elements.
        /// </summary>
        public ElementIndexes Elements
        {
            get { return elements; }
        }

        /// <summary>
        /// Copy with its own index lists; Nodes and Normals are shared.
        /// </summary>
        public override BaseData CopyData()
        {
            BaseElements copy = (BaseElements)MemberwiseClone();
            copy.elements = elements.CopyIndexes();
            return copy;
        }
    }

    /// <summary>
    /// A mesh: node and normal lists and the element blocks that use them.
    /// </summary>
    public class ElementAssembly<T> : BaseData where T : BaseElements
    {
        private List<T> blocks = new List<T>();

        public ElementAssembly()
        {
        }

        public ElementAssembly(Vectors nodes, Vectors normals)
        {
            AssemblyNodes = nodes;
            AssemblyNormals = normals;
        }

        /// <summary>
        /// Nodes of the mesh.
        /// </summary>
        public Vectors AssemblyNodes { get; set; }

        /// <summary>
        /// Normals of the mesh nodes.
        /// </summary>
        public Vectors AssemblyNormals { get; set; }

        /// <summary>
        /// Number of element blocks.
        /// </summary>
        public int Count
        {
            get { return blocks.Count; }
        }

        /// <summary>
        /// Element block by position.
        /// </summary>
        public T this[int index]
        {
            get { return blocks[index]; }
        }

        /// <summary>
        /// Appends an element block.
        /// </summary>
        public void Add(T block)
        {
            blocks.Add(block);
        }

        /// <summary>
        /// Number of elements in all blocks.
        /// </summary>
        public int TotalElementCount()
        {
            int n = 0;
            foreach (T block in blocks)
            {
                n += block.Elements.Count;
            }
            return n;
        }

        /// <summary>
        /// Deep copy of the same run-time type: own node and normal lists and own blocks, which
        /// point to the copied lists where they pointed to the original ones.
        /// </summary>
        public override BaseData CopyData()
        {
            ElementAssembly<T> copy = (ElementAssembly<T>)MemberwiseClone();
            copy.AssemblyNodes = (Vectors)AssemblyNodes?.Copy();
            copy.AssemblyNormals = (Vectors)AssemblyNormals?.Copy();
            copy.blocks = new List<T>();
            foreach (T block in blocks)
            {
                T b = (T)block.CopyData();
                if (b.Nodes == AssemblyNodes) b.Nodes = copy.AssemblyNodes;
                if (b.Normals == AssemblyNormals) b.Normals = copy.AssemblyNormals;
                copy.blocks.Add(b);
            }
            return copy;
        }
    }
}
