/*
 * Exposes the 3D vector and tensor types to the editors and adds a variable that stores a
 * Vector3D, reporting that type as its value type.
 */
using System;
using Mathematics.LA;

namespace Analytics.LinearAlgebra
{
    /// <summary>
    /// The linear-algebra value types the editors know.
    /// </summary>
    public static class LATypes
    {
        public static readonly Type Vector3DType = typeof(Vector3D), Tensor3DType = typeof(Tensor3D);
    }
}

namespace Analytics.Variables
{
    /// <summary>A 3D vector variable.</summary>
    public class Vector3DVariable : ScalarVariable
    {
        public Vector3DVariable(string name, Vector3D value) : base(name, value)
        {
        }

        public override object Default()
        {
            return new Vector3D();
        }

        /// <summary>
        /// Reports Vector3D as the value type, through the LATypes field.
        /// </summary>
        protected override Type GetValueType()
        {
            return Analytics.LinearAlgebra.LATypes.Vector3DType;
        }
    }
}
