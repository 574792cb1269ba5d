using System;
using System.Collections.Generic;

namespace NRTE
{
    /// <summary>
    /// Notification about one class of a <see cref="ClassAssembly"/>.
    /// </summary>
    public delegate void ClassEvent(Type aClass);

    /// <summary>
    /// Classes grouped in hierarchies: each hierarchy is begun with its base class and gets one <see cref="ClassFactory"/>.
    /// </summary>
    public class ClassAssembly
    {
        private readonly List<ClassFactory> fFactories = new List<ClassFactory>();

        /// <summary>
        /// Called after a class has been registered.
        /// </summary>
        public ClassEvent OnClassRegistered;

        /// <summary>
        /// Called after a class has been unregistered.
        /// </summary>
        public ClassEvent OnClassUnregistered;

        /// <summary>
        /// Begins the hierarchy of the classes derived from the base type.
        /// </summary>
        public void BeginClassHierarchy(Type baseType)
        {
            if (FindFactory(baseType) == null)
            {
                fFactories.Add(new ClassFactory(baseType));
            }
        }

        /// <summary>
        /// Files each type under the nearest begun hierarchy whose base it derives from; types that fit none are skipped.
        /// </summary>
        public void RegisterClasses(Type[] types)
        {
            foreach (Type t in types)
            {
                ClassFactory nearest = null;
                foreach (ClassFactory f in fFactories)
                {
                    if (f.BaseType.IsAssignableFrom(t) && (nearest == null || nearest.BaseType.IsAssignableFrom(f.BaseType)))
                    {
                        nearest = f;
                    }
                }
                if (nearest != null && nearest.Register(t) && OnClassRegistered != null)
                {
                    OnClassRegistered(t);
                }
            }
        }

        /// <summary>
        /// Returns the factory of the hierarchy begun with the base type, or null.
        /// </summary>
        public ClassFactory FindFactory(Type baseType)
        {
            return fFactories.Find(f => f.BaseType == baseType);
        }

        /// <summary>
        /// Returns every registered class, in all hierarchies, that derives from the type.
        /// </summary>
        public List<Type> GetDescendants(Type t)
        {
            List<Type> result = new List<Type>();
            foreach (ClassFactory f in fFactories)
            {
                for (int i = 0; i < f.ClassCount; i++)
                {
                    if (f[i] != t && t.IsAssignableFrom(f[i]))
                    {
                        result.Add(f[i]);
                    }
                }
            }
            return result;
        }
    }
}
