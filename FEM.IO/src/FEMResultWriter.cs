/*
 * Writes a surface result as one numbered line per entry, numbered from zero, with one, three or
 * nine values per line in the fixed exponent format from Utilities. WriteValues dispatches on the
 * declared type and casts the result to the matching class. The type passed must therefore agree
 * with the object's actual class, or the cast throws InvalidCastException.
 */
using System.IO;
using FEM.Core;

namespace FEM.IO
{
    public class FEMResultWriter
    {
        public FEMResultWriter()
        {
            // do nothing
        }

        public virtual void WriteScalar(TextWriter writer, ScalarSurfaceResult result)
        {
            // The line count is the result's own count; the reader later expects the node count
            // here, so both must agree for the file to read back.
            int n = result.Result.Count;
            string line;
            for (int i = 0; i < n; i++)
            {
                line = Utilities.BuildScalarLine(i, result.Result[i]);
                writer.WriteLine(line);
            }
        }

        public virtual void WriteVector(TextWriter writer, VectorSurfaceResult result)
        {
            int n = result.Result.Count;
            string line;
            for (int i = 0; i < n; i++)
            {
                line = Utilities.BuildVectorLine(i, result.Result[i]);
                writer.WriteLine(line);
            }
        }

        public virtual void  WriteTensor(TextWriter writer, TensorSurfaceResult result)
        {
            int n = result.Result.Count;
            string line;
            for (int i = 0; i < n; i++)
            {
                // Components are written row by row, in the order ParseTensorLine reads them.
                line = Utilities.BuildTensorLine(i, result.Result[i]);
                writer.WriteLine(line);
            }
        }

        public virtual void WriteValues(TextWriter writer, ResultType rtype, ElementResult result)
        {
            switch (rtype)
            {
                case ResultType.Scalar: this.WriteScalar(writer, (ScalarSurfaceResult)result);
                    break;
                case ResultType.Vector: this.WriteVector(writer, (VectorSurfaceResult)result);
                    break;
                case ResultType.Tensor: this.WriteTensor(writer, (TensorSurfaceResult)result);
                    break;
                // Types other than the three supported ones raise DataTypeException, and nothing
                // is written.
                default: throw new DataTypeException(rtype);
            }
        }
    }
}
