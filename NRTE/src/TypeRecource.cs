using System;
using System.Globalization;
using System.Resources;

namespace NRTE
{
    /// <summary>
    /// Reads resources that belong to a type: the resource "TypeName_Key" of a resource manager.
    /// </summary>
    public static class TypeRecource
    {
        /// <summary>
        /// Returns the resource string for the type and key in the culture, or null when there is no manager or no such resource.
        /// </summary>
        public static string GetTypeValueResource(ResourceManager manager, CultureInfo culture, Type type, string key)
        {
            if (manager == null || type == null)
            {
                return null;
            }
            try
            {
                return manager.GetString(type.Name + "_" + key, culture);
            }
            catch (MissingManifestResourceException)
            {
                return null;
            }
        }
    }
}
