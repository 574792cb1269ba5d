using System;
using System.Collections.Generic;

namespace NRTE
{
    /// <summary>
    /// The classes registered under one base class of a <see cref="ClassAssembly"/>.
    /// </summary>
    public class ClassFactory
    {
        private readonly List<Type> fClasses = new List<Type>();

        /// <summary>
        /// Creates the factory of the classes derived from the base type.
        /// </summary>
        public ClassFactory(Type baseType)
        {
            BaseType = baseType;
        }

        /// <summary>
        /// The base class of the hierarchy.
        /// </summary>
        public Type BaseType { get; }

        /// <summary>
        /// Number of registered classes.
        /// </summary>
        public int ClassCount
        {
            get { return fClasses.Count; }
        }

        /// <summary>
        /// The registered class at the index.
        /// </summary>
        public Type this[int index]
        {
            get { return fClasses[index]; }
        }

        internal bool Register(Type t)
        {
            if (fClasses.Contains(t))
            {
                return false;
            }
            fClasses.Add(t);
            return true;
        }
    }
}
