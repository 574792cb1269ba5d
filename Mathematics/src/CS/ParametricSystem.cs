using Mathematics.LA;

namespace Mathematics.CS
{
    /// <summary>
    /// Base of the curvilinear coordinate systems; Parameters.X1 is the system's length (focal distance or ring radius).
    /// </summary>
    public abstract class ParametricSystem
    {
        /// <summary>
        /// System parameters.
        /// </summary>
        protected Vector3D fParameters;

        /// <summary>
        /// System parameters.
        /// </summary>
        public Vector3D Parameters
        {
            get { return fParameters; }
            set { fParameters = value; }
        }

        /// <summary>
        /// Local (curvilinear) point to Cartesian point relative to the origin.
        /// </summary>
        public abstract Vector3D LocalToRelative(Vector3D local);

        /// <summary>
        /// Cartesian point relative to the origin to local point.
        /// </summary>
        public abstract Vector3D RelativeToLocal(Vector3D relative);

        /// <summary>
        /// Lamé coefficients at the local point.
        /// </summary>
        public abstract Vector3D Lame(Vector3D local);

        /// <summary>
        /// Unit tangent vectors as columns.
        /// </summary>
        public abstract Tensor3D Basis(Vector3D local);

        /// <summary>
        /// Display name.
        /// </summary>
        public abstract string TypeName();
    }
}
