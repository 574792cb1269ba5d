/*
 * Reads fixed-count blocks of numbered lines from a text reader into core containers: one vector
 * per line for nodes or normals, and one index list per line for elements. The number at the start
 * of each line, not the line's position, picks the slot to fill. A line that fails to parse, or a
 * missing line, stops the read with a format exception.
 */
using System.IO;
using FEM.Core;

namespace FEM.IO
{
    public class FEMDataReader
    {
        public virtual void ReadVectors(TextReader reader, int count, out Vectors vectors)
        {
            vectors = new Vectors();
            // The container is sized to count before any line is read, so the numbered assignments
            // go into existing slots; numbers are used as zero-based indices, as FEMDataWriter
            // writes them.
            vectors.Count = count;

            string line;
            int number = int.MaxValue;
            Mathematics.LA.Vector3D value = Mathematics.LA.Vector3D.NaN;

            for (int i = 0; i < count; i++)
            {
                line = reader.ReadLine();
                if (Utilities.ParseVectorLine(line, ref number, ref value))
                {
                    vectors[number] = value;
                }
                else
                {
                    throw new NodeFormatException(line);
                }
            }
        }

        public virtual void ReadElements(TextReader reader, int count, ref BaseElements elements)
        {
            // The number of indices per line comes from the element table's vertex count, so the
            // table must be built for its shape before this call.
            int n = elements.Elements.VertexCount;
            string line;
            int number = int.MaxValue;
            int[] indexes = null;

            elements.Elements.Count = count;

            for (int i = 0; i < count; i++)
            {
                line = reader.ReadLine();
                // A new array is allocated for each line and handed to the parser, which fills
                // exactly n entries.
                indexes = new int[n];
                if (Utilities.ParseIndexLine(line, n, ref number, ref indexes))
                {
                    elements.Elements[number] = indexes;
                }
                else
                {
                    throw new ElementFormatException(line);
                }
            }
        }
    }
}
