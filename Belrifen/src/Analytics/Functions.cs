/*
 * Per-function output converters and their registry. A FunctionDescriptor fixes a function's name
 * and its parameter and argument counts, and each FunctionConverter builds its own descriptor at
 * construction and renders strings that were already converted. FunctionConverterSet groups
 * converters by name and picks one by matching both counts.
 */
using System;
using System.Collections.Generic;
using Analytics;

namespace Belrifen.Analytics
{
    /**************************************************************
     *                                                            *
     * class FunctionDescriptor                                   *
     *                                                            *
     *************************************************************/
    public class FunctionDescriptor
    {
        protected string _name;

        protected int _parameterCount;

        protected int _argumentCount;

        /// <summary>
        /// Immutable once built; ParameterCount and ArgumentCount give the lengths of the arrays
        /// that a matching converter's Convert receives.
        /// </summary>
        public FunctionDescriptor(string aName, int pcount, int acount)
        {
            _name = aName;
            _parameterCount = pcount;
            _argumentCount = acount;
        }

        public string Name
        {
            get { return _name; }
        }

        public int ParameterCount
        {
            get { return _parameterCount; }
        }

        public int ArgumentCount
        {
            get { return _argumentCount; }
        }
    }


    /**************************************************************
     *                                                            *
     * class FunctionConverter                                    *
     *                                                            *
     *************************************************************/
    public abstract class FunctionConverter
    {
        protected FunctionDescriptor _function;

        public FunctionConverter()
        {
            // CreateDescriptor is a virtual call from the base constructor, so it runs before any
            // derived constructor body and must not rely on fields that a subclass sets there.
            _function = CreateDescriptor();
        }

        public FunctionDescriptor Func
        { get { return _function; } }

        protected abstract FunctionDescriptor CreateDescriptor();

        public abstract string Convert(string[] parameters, string[] arguments);
    }


    /**************************************************************
     *                                                            *
     * class FunctionConverterSet                                 *
     *                                                            *
     *************************************************************/
    public class FunctionConverterSet
    {
        /// <summary>
        /// Keys are function names under the dictionary's default case-sensitive comparison; each
        /// list holds the converters for different count combinations of that name.
        /// </summary>
        protected Dictionary<string, List<FunctionConverter>> _data;

        protected FunctionConverter GetConverter(string aName,
            int p, int a)
        {
            if (!_data.ContainsKey(aName))
                return null;

            List<FunctionConverter> dl = _data[aName];
            if (dl == null)
                return null;

            // Linear scan that returns the first converter whose counts both match, so a later
            // converter with the same name and counts is never found.
            int count = dl.Count;
            for (int i = 0; i < count; i++)
            {
                FunctionDescriptor fd = dl[i].Func;
                if (fd.ParameterCount == p && fd.ArgumentCount == a)
                    return dl[i];
            }

            return null;
        }

        public FunctionConverterSet()
        {
            _data = new Dictionary<string, List<FunctionConverter>>();
        }

        public void Add(FunctionConverter c)
        {
            FunctionDescriptor fd = c.Func;
            List<FunctionConverter> dl = null;
            // Add does no duplicate check of its own; AnalyticsConverter.AddConverter performs one
            // before calling it.
            if (!_data.ContainsKey(fd.Name))
            {
                dl = new List<FunctionConverter>();
                _data.Add(fd.Name, dl);
            }
            else
                dl = _data[fd.Name];

            dl.Add(c);
        }

        public FunctionConverter this[string aName, int p, int a]
        { get { return GetConverter(aName, p, a); } }
    }

}
