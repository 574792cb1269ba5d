/*
 * Scalar variable whose value is an element result, and whose default value is null.
 */
using System;
using FEM.Core;
using Analytics.Variables;

namespace Analytics.FEM
{
    public class BaseResultVariable : ScalarVariable
    {
        public BaseResultVariable(string aName) : base(aName)
        {
        }

        public BaseResultVariable(string aName, ElementResult aValue) :
            base(aName, aValue)
        {
        }

        public override Object Default()
        {
            return null;
        }

        /// <summary>
        /// Reports the runtime type of the stored value, or null while no value is held.
        /// </summary>
        protected override Type GetValueType()
        {
            if (data == null)
            {
                return null;
            }
            else
            {
                return data.GetType();
            }
        }
    }
}
