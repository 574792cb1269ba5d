using System.Collections.Generic;
using Mathematics.LA;

namespace FEM.Core
{
    /// <summary>
    /// List of items addressed by 0-based slot; its size is set first, then the slots are written.
    /// </summary>
    public class DataList<T>
    {
        protected List<T> items = new List<T>();

        /// <summary>
        /// Number of slots; setting it grows the list with default items or cuts it.
        /// </summary>
        public int Count
        {
            get
            {
                return items.Count;
            }
            set
            {
                if (value < items.Count)
                {
                    items.RemoveRange(value, items.Count - value);
                }
                while (items.Count < value)
                {
                    items.Add(default(T));
                }
            }
        }

        /// <summary>
        /// Item of one slot; a slot outside 0..Count-1 throws ArgumentOutOfRangeException.
        /// </summary>
        public T this[int index]
        {
            get
            {
                return items[index];
            }
            set
            {
                items[index] = value;
            }
        }

        /// <summary>
        /// Copy of the list; items are copied as they are (values, or the same references).
        /// </summary>
        public DataList<T> Copy()
        {
            DataList<T> copy = (DataList<T>)MemberwiseClone();
            copy.items = new List<T>(items);
            return copy;
        }
    }

    /// <summary>
    /// List of 3D vectors (nodes or normals).
    /// </summary>
    public class Vectors : DataList<Vector3D>
    {
    }

    /// <summary>
    /// Node index lists of the elements of one block, VertexCount indexes per element.
    /// </summary>
    public class ElementIndexes : DataList<int[]>
    {
        private int vertexCount;

        public ElementIndexes(int vertexCount)
        {
            this.vertexCount = vertexCount;
        }

        /// <summary>
        /// Number of node indexes per element, fixed by the element shape.
        /// </summary>
        public int VertexCount
        {
            get { return vertexCount; }
        }

        /// <summary>
        /// Copy whose index arrays are copied too.
        /// </summary>
        public ElementIndexes CopyIndexes()
        {
            ElementIndexes copy = (ElementIndexes)Copy();
            for (int i = 0; i < copy.Count; i++)
            {
                if (copy[i] != null)
                {
                    copy[i] = (int[])copy[i].Clone();
                }
            }
            return copy;
        }
    }
}
