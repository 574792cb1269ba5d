/*
 * Writes node or normal vectors and element index lists as one numbered line per entry, numbered
 * from zero in storage order. This is the layout FEMDataReader reads back; the caller writes the
 * section or block header that carries the count.
 */
using System.IO;
using FEM.Core;

namespace FEM.IO
{
    public class FEMDataWriter
    {
        public virtual void  WriteVectors(TextWriter writer, Vectors vectors)
        {
            int n = vectors.Count;
            string line;
            for (int i = 0; i < n; i++)
            {
                line = Utilities.BuildVectorLine(i, vectors[i]);
                writer.WriteLine(line);
            }
        }

        public virtual void WriteElements(TextWriter writer, BaseElements elements)
        {
            int n = elements.Elements.Count;
            // The vertex count fixes how many indices each element line gets.
            int nind = elements.Elements.VertexCount;
            string line;
            for (int i = 0; i < n; i++)
            {
                line = Utilities.BuildIndexLine(nind, i, elements.Elements[i]);
                writer.WriteLine(line);
            }
        }
    }
}
