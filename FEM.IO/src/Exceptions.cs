/*
 * Defines the exceptions for reading and writing the text result format. There is a general I/O
 * error derived from the core base exception, and three subtypes that put the offending line into
 * the message for node, element and result parse failures.
 */
using FEM.Core;

namespace FEM.IO
{
    public class FEMIOException : BaseFEMException
    {
        public FEMIOException(string message)
            : base(message)
        {
            // do nothing
        }
    }

    /// <summary>
    /// Also thrown by FEMDataReader.ReadVectors for lines in the Normals section, because nodes and
    /// normals use the same vector reader.
    /// </summary>
    public class NodeFormatException : FEMIOException
    {
        public NodeFormatException(string nodeline)
            : base("Node line has incorrect format: " + nodeline)
        {
            // do nothing
        }
    }

    public class ElementFormatException : FEMIOException
    {
        public ElementFormatException(string eline)
            : base("Element line has incorrect format: " + eline)
        {
            // do nothing
        }
    }

    public class ResultFormatException : FEMIOException
    {
        public ResultFormatException(string resultline)
            : base("Result line has incorrect format: " + resultline)
        {
            // do nothing
        }
    }
}
