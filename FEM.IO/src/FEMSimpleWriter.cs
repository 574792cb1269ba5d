/*
 * Writes a result assembly in the layout that FEMSimpleReader reads. The file starts with three
 * header lines, then has Nodes, Normals and Elements sections and one Values section per result.
 * Each section header is preceded by a blank line and written as space, dollar, space, title,
 * colon, space, data, which is the prefix and offset the reader strips. Element blocks take their
 * shape from their vertex count and are written in assembly order; results are written in the
 * order they were added.
 */
using System;
using System.IO;
using FEM.Core;

namespace FEM.IO
{
    public class FEMSimpleWriter
    {

        protected void BeginWriting(TextWriter writer, string original)
        {
            writer.WriteLine("FEM RESULT FILE");
            writer.WriteLine("SOFTWARE: FEMPOSTPROCESSOR");
            // The third line carries the result name; the reader skips the second and third lines.
            writer.WriteLine("ORIGINAL: " + original);
        }

        protected void BeginSectionWriting(TextWriter writer, string stitle, string sdata)
        {
            writer.WriteLine();
            // For title Nodes and data 120 this gives " $ Nodes: 120", which the reader turns back
            // into "120".
            string line = " $ " + stitle + ": " + sdata;
            writer.WriteLine(line);
        }

        protected void BeginNodeWriting(TextWriter writer, int count)
        {
            BeginSectionWriting(writer, "Nodes", count.ToString());
        }

        protected void BeginNormalWriting(TextWriter writer, int count)
        {
            BeginSectionWriting(writer, "Normals", count.ToString());
        }

        protected void BeginElementsWriting(TextWriter writer, int count)
        {
            BeginSectionWriting(writer, "Elements", count.ToString());
        }

        protected void BeginElementWriting(TextWriter writer, int count, SurfaceElementShape eshape)
        {
            // Block headers are not section headers: there is no blank line and no dollar marker,
            // only the shape name and row count that BeginElementReading splits into two tokens.
            writer.WriteLine("  " + Types.ShapeToString(eshape) + " " + count.ToString());
        }

        protected void BeginResultWriting(TextWriter writer, ResultType rtype, string rname)
        {
            // Type and name are separated by spaces; the reader splits on spaces and needs exactly
            // two tokens, so a name containing a space will not read back.
            string line = Types.ResultTypeToString(rtype) + "    " + rname;
            BeginSectionWriting(writer, "Values", line);
        }

        public FEMSimpleWriter()
        {
            // do nothing
        }

        public void WriteResult(string fileName, BaseResultAssembly result)
        {
            using (StreamWriter writer = Utilities.CreateWriter(fileName))
            {
                // WRITE HEADER
                BeginWriting(writer, result.Name);

                // The cast expects the assembly's elements to be a BaseElementAssembly, the type
                // FEMSimpleReader builds.
                BaseElementAssembly ass = (BaseElementAssembly)result.Elements;
                FEMDataWriter dataWriter = new FEMDataWriter();
                int n = ass.AssemblyNodes.Count;
                BeginNodeWriting(writer, n);
                dataWriter.WriteVectors(writer, ass.AssemblyNodes);
                n = ass.AssemblyNormals.Count;
                BeginNormalWriting(writer, n);
                dataWriter.WriteVectors(writer, ass.AssemblyNormals);

                // The Elements header gets the total over all blocks, which the reader counts down
                // block by block.
                n = ass.TotalElementCount();
                BeginElementsWriting(writer, n);
                int m = ass.Count;
                for (int i = 0; i < m; i++ )
                {
                    BaseElements elem = ass[i];
                    int p = elem.Elements.Count;
                    // The shape is not stored on the container, so it is derived from the
                    // per-element vertex count.
                    SurfaceElementShape eshape =  Types.Shape(elem.Elements.VertexCount);
                    BeginElementWriting(writer, p, eshape);
                    dataWriter.WriteElements(writer, elem);
                }

                FEMResultWriter resultWriter = new FEMResultWriter();
                // Every result in the assembly is written, so component scalars added by a reader
                // with SplitIndexed set become Values sections of their own.
                m = result.Count;
                for (int i = 0; i < m; i++)
                {
                    ElementResult res = result[i];

                    BeginResultWriting(writer, res.Type, res.Name);
                    resultWriter.WriteValues(writer, res.Type, res);
                }
            }
        }
    }
}
