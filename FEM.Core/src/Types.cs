namespace FEM.Core
{
    /// <summary>
    /// Kind of data a result holds per item.
    /// </summary>
    public enum ResultType
    {
        Unknown = 0,
        Scalar,
        Vector,
        Tensor
    }

    /// <summary>
    /// Supported surface element kinds; the value is the element's vertex count.
    /// </summary>
    public enum SurfaceElementShape
    {
        Triangle = 3,
        Quadrilateral = 4
    }

    /// <summary>
    /// Shape and result type tokens of the result file format.
    /// </summary>
    public static class Types
    {
        private static readonly string[] shapeTokens = { "TRIA3", "QUAD4" };
        private static readonly SurfaceElementShape[] shapes = { SurfaceElementShape.Triangle, SurfaceElementShape.Quadrilateral };
        private static readonly string[] resultTokens = { "UNKNOWN", "SCALAR", "VECTOR", "TENSOR" };

        /// <summary>
        /// Shape of a token (TRIA3, QUAD4); an unknown token throws BaseFEMException.
        /// </summary>
        public static SurfaceElementShape ParseSurfaceElementShape(string token)
        {
            int i = System.Array.IndexOf(shapeTokens, token);
            if (i < 0)
            {
                throw new BaseFEMException("Unknown surface element shape: " + token);
            }
            return shapes[i];
        }

        /// <summary>
        /// Token of a shape, read back by ParseSurfaceElementShape.
        /// </summary>
        public static string ShapeToString(SurfaceElementShape shape)
        {
            return shapeTokens[System.Array.IndexOf(shapes, Shape((int)shape))];
        }

        /// <summary>
        /// Shape with the given vertex count; other counts throw BaseFEMException.
        /// </summary>
        public static SurfaceElementShape Shape(int vertexCount)
        {
            SurfaceElementShape shape = (SurfaceElementShape)vertexCount;
            if (System.Array.IndexOf(shapes, shape) < 0)
            {
                throw new BaseFEMException("No surface element shape has " + vertexCount + " vertices.");
            }
            return shape;
        }

        /// <summary>
        /// Result type of a token (SCALAR, VECTOR, TENSOR); other tokens give Unknown.
        /// </summary>
        public static ResultType ParseResultType(string token)
        {
            int i = System.Array.IndexOf(resultTokens, token);
            return i < 0 ? ResultType.Unknown : (ResultType)i;
        }

        /// <summary>
        /// Token of a result type, read back by ParseResultType.
        /// </summary>
        public static string ResultTypeToString(ResultType type)
        {
            return resultTokens[(int)type];
        }
    }

    /// <summary>
    /// Creates element blocks.
    /// </summary>
    public static class ElementFactory
    {
        /// <summary>
        /// New empty block whose elements have the vertex count of the shape.
        /// </summary>
        public static BaseElements CreateSurfaceElements(SurfaceElementShape shape)
        {
            return new BaseElements((int)Types.Shape((int)shape));
        }
    }

    /// <summary>
    /// Base of the FEM errors.
    /// </summary>
    public class BaseFEMException : System.Exception
    {
        public BaseFEMException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// Thrown for a result type the code cannot handle.
    /// </summary>
    public class DataTypeException : BaseFEMException
    {
        public DataTypeException(ResultType type)
            : base("Unsupported result data type: " + type.ToString())
        {
        }
    }
}
