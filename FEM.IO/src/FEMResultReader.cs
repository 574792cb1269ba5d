/*
 * Parses a block of numbered result lines into a scalar, vector or tensor surface result. Each
 * line holds an entry number followed by one, three or nine values. ReadValues dispatches on the
 * declared result type to the matching method, and each method sizes the result to the expected
 * count before reading exactly that many lines. The entry number on each line selects the slot. A
 * line that cannot be parsed, or a line missing at end of stream, throws ResultFormatException.
 */
using System;
using System.IO;
using FEM.Core;

namespace FEM.IO
{
    public class FEMResultReader
    {
        public FEMResultReader()
        {
            // do nothing
        }

        public virtual ScalarSurfaceResult ReadScalar(TextReader reader, int count)
        {
            ScalarSurfaceResult result = new ScalarSurfaceResult();
            string line;
            // The starting values are placeholders that the parser overwrites on success; on
            // failure the method throws, so they never reach the result.
            int number = int.MaxValue;
            double value = Double.NaN;

            // The result is sized before the loop so numbered assignments land in existing slots;
            // numbers run from zero, as FEMResultWriter writes them.
            result.Result.Count = count;

            for (int i = 0; i < count; i++)
            {
                line = reader.ReadLine();
                if (Utilities.ParseScalarLine(line, ref number, ref value))
                {
                    result.Result[number] = value;
                }
                else
                {
                    throw new ResultFormatException(line);
                }
            }
            return result;
        }

        public virtual VectorSurfaceResult ReadVector(TextReader reader, int count)
        {
            VectorSurfaceResult result = new VectorSurfaceResult();
            string line;
            int number = int.MaxValue;
            Mathematics.LA.Vector3D value = Mathematics.LA.Vector3D.NaN;

            result.Result.Count = count;

            for (int i = 0; i < count; i++)
            {
                line = reader.ReadLine();
                if (Utilities.ParseVectorLine(line, ref number, ref value))
                {
                    result.Result[number] = value;
                }
                else
                {
                    throw new ResultFormatException(line);
                }
            }
            return result;
        }

        public virtual TensorSurfaceResult ReadTensor(TextReader reader, int count)
        {
            TensorSurfaceResult result = new TensorSurfaceResult();
            string line;
            int number = int.MaxValue;
            // Tensor lines hold the nine components row by row, X11 through X33, after the entry
            // number.
            Mathematics.LA.Tensor3D value = Mathematics.LA.Tensor3D.NaN;

            result.Result.Count = count;

            for (int i = 0; i < count; i++)
            {
                line = reader.ReadLine();
                if (Utilities.ParseTensorLine(line, ref number, ref value))
                {
                    result.Result[number] = value;
                }
                else
                {
                    throw new ResultFormatException(line);
                }
            }
            return result;
        }

        public virtual ElementResult ReadValues(TextReader reader, ResultType rtype, int count)
        {
            ElementResult result = null;
            // The result type comes from the Values section header; only Scalar, Vector and Tensor
            // have a reader.
            switch (rtype)
            {
                case ResultType.Scalar:
                    result = this.ReadScalar(reader, count);
                    break;
                case ResultType.Vector:
                    result = this.ReadVector(reader, count);
                    break;
                case ResultType.Tensor:
                    result = this.ReadTensor(reader, count);
                    break;
                // Any other type, including Unknown from an unrecognised header token, throws
                // instead of returning null.
                default: throw new DataTypeException(rtype);
            }
            return result;
        }
    }
}
