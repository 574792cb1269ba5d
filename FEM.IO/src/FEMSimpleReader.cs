/*
 * Loads a whole result file into a result assembly in one forward pass over a UTF-8 reader. The
 * file must open with the magic line and two more lines. Then come a Nodes section, a Normals
 * section, and an Elements section made of shape-headed blocks, followed by any number of Values
 * sections. BeginSectionReading finds each section header by skipping blank lines, and records in
 * atEnd whether the stream ran out, so the final loop can tell trailing blank lines from a
 * malformed section. Rows are parsed by FEMDataReader and FEMResultReader; when SplitIndexed is
 * set, vector and tensor results also get their scalar components added.
 */
using System;
using System.Collections.Generic;
using System.IO;
using FEM.Core;

namespace FEM.IO
{
    public class FEMSimpleReader
    {
        /// <summary>
        /// When true, ReadResult also adds the scalar components of each vector and tensor result,
        /// after the result itself.
        /// </summary>
        private bool splitindexed;
        /// <summary>
        /// Set by every BeginSectionReading call; true only when the stream ended before a
        /// non-blank line was found.
        /// </summary>
        private bool atEnd;

        protected void BeginReading(TextReader reader)
        {
            string line = reader.ReadLine();
            // Only the first line is checked; the next two lines are read and discarded unchecked
            // (FEMSimpleWriter writes the software and original-name lines there).
            if (line != "FEM RESULT FILE")
            {
                throw new FEMIOException("Unsupported file format.");
            }
            line = reader.ReadLine(); // consume first line
            line = reader.ReadLine(); // consume second line
        }

        protected bool BeginSectionReading(TextReader reader, string stitle, out string sdata)
        {
            sdata = string.Empty;
            while(true) // skip empty lines
            {
                string line = reader.ReadLine();
                // Leaves the loop on the first line that is not empty or whitespace-only, or at
                // end of stream.
                if(line == null || !string.IsNullOrWhiteSpace(line))
                {
                    atEnd = line == null;
                    // The header must start the line exactly as space, dollar, space, title,
                    // colon, e.g. " $ Nodes:".
                    string header = " $ " + stitle + ":";
                    bool found = (line != null) && line.StartsWith(header);
                    if(found)
                    {
                        // Skips one more character after the colon, without checking it; for " $
                        // Nodes: 120" the header length is 9, start is 10 and sdata is "120". A
                        // header with nothing after that character counts as not found.
                        int start = header.Length + 1;
                        found = start < line.Length;
                        if(found)
                        {
                            sdata = line.Substring(start, line.Length - start);
                        }
                    }
                    // A non-blank line that is not the wanted header has already been consumed, so
                    // a false return leaves the reader past it.
                    return found;
                }
            }
        }

        protected bool BeginNodeReading(TextReader reader, out int count)
        {
            count = 0;
            string sdata;
            bool found = BeginSectionReading(reader, "Nodes", out sdata);
            if( found )
            {
                // The section is accepted only if the text after the header parses as an integer
                // count.
                found = int.TryParse(sdata, out count);
            }
            return found;
        }

        protected bool BeginNormalReading(TextReader reader, out int count)
        {
            count = 0;
            string sdata;
            bool found = BeginSectionReading(reader, "Normals", out sdata);
            if (found)
            {
                found = int.TryParse(sdata, out count);
            }
            return found;
            
        }

        protected bool BeginElementsReading(TextReader reader, out int count)
        {
            count = 0;
            string sdata;
            bool found = BeginSectionReading(reader, "Elements", out sdata);
            if (found)
            {
                found = int.TryParse(sdata, out count);
            }
            return found;
        }

        protected bool BeginElementReading(TextReader reader, out int count, out SurfaceElementShape eshape)
        {
            count = 0;
            eshape = 0;
            // Reads the very next line with no blank-line skipping; it must be exactly two
            // space-separated tokens, a shape name and a row count.
            String sdata = reader.ReadLine();
            string[] lst = Utilities.SplitLine(sdata);
            bool found = (lst != null) && (lst.Length == 2);
            if (found)
            {
                // How an unrecognised shape name is handled is left to
                // Types.ParseSurfaceElementShape.
                eshape = Types.ParseSurfaceElementShape(lst[0]);
                found = int.TryParse(lst[1], out count);
            }
            return found;
        }

        protected bool BeginResultReading(TextReader reader, out ResultType rtype, out string rname)
        {
            rtype = ResultType.Unknown;
            rname = string.Empty;
            string sdata;
            bool found = BeginSectionReading(reader, "Values", out sdata);
            if (found)
            {
                // The Values header data must be exactly two tokens, type then name, so a result
                // name containing spaces makes the section unreadable.
                string[] lst = Utilities.SplitLine(sdata);
                found = (lst != null) && (lst.Length == 2);
                if (found)
                {
                    rtype = Types.ParseResultType(lst[0]);
                    rname = lst[1];
                }
            }

            return found;
        }

        public bool SplitIndexed
        {
            get { return this.splitindexed; }
            set { this.splitindexed = value; }
        }

        public FEMSimpleReader()
        {
        } 

        public void ReadResult(string fileName, out BaseResultAssembly result)
        {
            result = null;
            // The using block disposes the reader even when a missing section throws.
            using (StreamReader reader = Utilities.CreateReader(fileName)) // access file data
            {
                BaseElementAssembly assembly = null;
                int count = int.MaxValue;

                BeginReading(reader); // check file type
                // The file name without its directory names both the element assembly and the
                // result assembly; rname is later overwritten with each Values section's name.
                string rname = Path.GetFileName(fileName);

                // read nodes
                if (BeginNodeReading(reader, out count))
                {
                    FEMDataReader brd = new FEMDataReader();

                    Vectors nodes = null;
                    // count still holds the node count after this call, and is later used as the
                    // row count of every Values section.
                    brd.ReadVectors(reader, count, out nodes);
                    Vectors normals = null;
                    int ncount;
                    // Normals must follow the node rows (blank lines allowed); their count is read
                    // separately and may differ from the node count.
                    if (BeginNormalReading(reader, out ncount))
                    {
                        brd.ReadVectors(reader, ncount, out normals);
                        // read elements
                        int j = 0;
                        int remain = int.MaxValue;

                        // create result assembly
                        if (BeginElementsReading(reader, out remain))
                        {
                            assembly = new BaseElementAssembly();
                            assembly.Name = rname;
                            assembly.AssemblyNodes = nodes;
                            assembly.AssemblyNormals = normals;

                            // The Elements header gives the total over all blocks, and each block
                            // subtracts its own row count; a total of 100 read as blocks of 60 and
                            // 40 ends after two blocks. A block larger than what remains ends the
                            // loop with remain below zero, without an error.
                            while (remain > 0)
                            {
                                int n;
                                SurfaceElementShape eshape;
                                if (BeginElementReading(reader, out n, out eshape))
                                {
                                    // read element type
                                    BaseElements elem = null;
                                    // Each block gets its own container from the factory, shares
                                    // the assembly's node and normal vectors, and is named by its
                                    // shape and its position j among the blocks.
                                    elem = ElementFactory.CreateSurfaceElements(eshape);
                                    elem.Nodes = nodes;
                                    elem.Normals = normals;
                                    // The vertex count set by the factory for this shape fixes how
                                    // many indices ReadElements expects on each line.
                                    brd.ReadElements(reader, n, ref elem);
                                    elem.Name = eshape.ToString() + j.ToString();
                                    assembly.Add(elem);
                                    j++;
                                    remain -= n;
                                }
                                else
                                {
                                    // Also reached when the stream ends before the element total
                                    // is used up, since the shape header then reads as null.
                                    throw new FEMIOException("Could not find Element Type.");
                                }
                            }
                        }
                        else
                        {
                            throw new FEMIOException("Could not find Element section.");
                        }
                    }
                    else
                    {
                        throw new FEMIOException("Could not find Normal section.");
                    }
                }
                else
                {
                    throw new FEMIOException("Could not find Node section.");
                }

                // assembly is non-null here, because every path that skips creating it throws.
                result = new BaseResultAssembly(assembly);
                result.Name = rname;

                // read value sections
                while (!reader.EndOfStream)
                {
                    ElementResult res = null;
                    ResultType rtype;
                    if (BeginResultReading(reader, out rtype, out rname))
                    {
                        FEMResultReader erd = new FEMResultReader();

                        // Uses the node count from the Nodes section as the row count; the Values
                        // header carries no count.
                        res = erd.ReadValues(reader, rtype, count);
                        res.Name = rname;
                        res.Update();

                        if (res is ScalarSurfaceResult)
                        {
                            result.Add(res);
                        }
                        else
                        {
                            List<ScalarSurfaceResult> scalars = null;

                            if (res is VectorSurfaceResult)
                            {
                                // The vector result is added either way; with SplitIndexed its
                                // components are added after it.
                                if (SplitIndexed)
                                {
                                    VectorSurfaceResult vres = res as VectorSurfaceResult;
                                    scalars = vres.ToScalars();
                                }
                                result.Add(res);
                            }
                            else if (res is TensorSurfaceResult)
                            {
                                if (SplitIndexed)
                                {
                                    TensorSurfaceResult tres = res as TensorSurfaceResult;
                                    scalars = tres.ToScalars();
                                }
                                result.Add(res);
                            }
                            else
                            {
                                // not implemented
                            }
                            // Component scalars are appended in list order, right after the vector
                            // or tensor they came from.
                            if (scalars != null)
                            {
                                int m = scalars.Count;
                                for (int i = 0; i < m; i++)
                                {
                                    result.Add(scalars[i]);
                                }
                            }
                        }
                    }
                    else if (!atEnd) // blank lines at the end of the file are allowed
                    {
                        // Reached when a non-blank line is not a valid Values header; if the
                        // stream ended during the blank-line skip, the loop simply ends.
                        throw new FEMIOException("Could not find Value section.");
                    }
                }
            }
        }
    }
}
