using System;
using System.Reflection;

namespace AnaPhysDLLEx.Host
{
    /// <summary>
    /// Does the native caller's part: calls one entry point of AnaPhysDLLEx with the given strings as its array
    /// and prints what comes back, one line each.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Usage: AnaPhysDLLEx.Host.exe &lt;entry point&gt; &lt;strings...&gt;
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: AnaPhysDLLEx.Host.exe <entry point> <strings...>");
                return 2;
            }
            string[] data = new string[args.Length - 1];
            Array.Copy(args, 1, data, 0, data.Length);
            foreach (Type t in typeof(TextFormula).Assembly.GetExportedTypes())
            {
                MethodInfo m = t.GetMethod(args[0], BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance);
                if (m == null)
                {
                    continue;
                }
                object target = m.IsStatic ? null : Activator.CreateInstance(t);
                // The array is passed in and out, as the marshaller does for a native caller.
                string[] result = m.Invoke(target, new object[] { data, data.Length }) as string[] ?? data;
                foreach (string s in result)
                {
                    Console.WriteLine(s);
                }
                return 0;
            }
            Console.Error.WriteLine("no entry point " + args[0]);
            return 2;
        }
    }
}
