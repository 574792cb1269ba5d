using System;
using System.Collections.Generic;
using System.Reflection;

namespace NRTE
{
    /// <summary>
    /// Finds classes in the assemblies loaded in the application domain and creates their instances.
    /// </summary>
    public static class ClassFinder
    {
        /// <summary>
        /// Returns every non-abstract class of the loaded assemblies that derives from (or implements) the base type; the base itself is not included.
        /// </summary>
        public static List<Type> FindAllDescendants(Type baseType)
        {
            List<Type> result = new List<Type>();
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                result.AddRange(FindDescendants(assembly, baseType));
            }
            return result;
        }

        /// <summary>
        /// Returns in result every non-abstract descendant of the base type in the loaded assemblies; false when none is found.
        /// </summary>
        public static bool FindAllDescendants(Type baseType, out List<Type> result)
        {
            result = FindAllDescendants(baseType);
            return result.Count > 0;
        }

        /// <summary>
        /// Returns the non-abstract descendants of the base type that one assembly holds.
        /// </summary>
        public static List<Type> FindDescendants(Assembly assembly, Type baseType)
        {
            List<Type> result = new List<Type>();
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types;
            }
            foreach (Type t in types)
            {
                if (t != null && t != baseType && t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters && baseType.IsAssignableFrom(t))
                {
                    result.Add(t);
                }
            }
            return result;
        }

        /// <summary>
        /// Creates an instance of the class through its public parameterless constructor.
        /// </summary>
        public static object InstantiateClass(Type t)
        {
            return Activator.CreateInstance(t);
        }
    }
}
