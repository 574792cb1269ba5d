using System;

namespace Physics.Units
{
    public partial class UnitConverter
    {
        /// <summary>
        /// Converts the text to a unit; on failure returns null and the message in error.
        /// </summary>
        public Unit ConvertString(string str, out string error)
        {
            error = null;
            try
            {
                return ConvertString(str);
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Converts the unit to text; on failure returns null and the message in error.
        /// </summary>
        public string ConvertToString(Unit u, out string error)
        {
            error = null;
            try
            {
                return ConvertToString(u);
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return null;
            }
        }
    }
}
