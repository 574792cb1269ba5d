/*
 * Parses and formats the numbered lines used by every section, and opens UTF-8 readers and writers
 * for file paths. A line is split on spaces with empty entries dropped, and must have exactly the
 * expected number of tokens: one leading integer, then indices or values. Parsers return false
 * instead of throwing and leave it to callers to raise format exceptions. Doubles are parsed and
 * written with the invariant culture. Builders right-align the entry number in six characters and
 * write each double in E16 notation, padded so columns line up.
 */
using System.Linq;
using System.Text;
using System.IO;
using System.Globalization;
using Mathematics.LA;

namespace FEM.IO
{
    public static class Utilities
    {
        public static string[] SplitLine(string line)
        {
            if (line == null) return null; // end of stream
            // Only the space character separates tokens, so a tab-separated line yields too few
            // tokens and fails the count checks.
            string[] res = line.Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            return res;
        }

        public static StreamReader CreateReader(string filepath)
        {
            StreamReader reader = new StreamReader(filepath, Encoding.UTF8);
            return reader;
        }

        public static StreamWriter CreateWriter(string filepath)
        {
            // Passing false overwrites an existing file instead of appending to it.
            StreamWriter writer = new StreamWriter(filepath, false, Encoding.UTF8);
            return writer;
        }

        public static bool ParseIndexLine(string line, int indexcount, ref int number, ref int[] indexes)
        {
            string[] lst = SplitLine(line);
            // An index line needs indexcount+1 tokens; with three vertices, "5 10 11 12" gives
            // number 5 and indices 10, 11 and 12.
            bool ov = (lst != null) && (lst.Length == (indexcount + 1));
            if (ov)
            {
                bool ok = int.TryParse(lst[0], out number);
                // A bad token only clears the result and parsing carries on; TryParse leaves 0 in
                // the failed slot.
                if (!ok) ov = false;
                for (int i = 1; i <= indexcount; i++)
                {
                    int index;
                    ok = int.TryParse(lst[i], out index);
                    if (!ok) ov = false;
                    // indexes must already hold at least indexcount entries, since the caller
                    // allocates it.
                    indexes[i - 1] = index;
                }
            }
            return ov;
        }

        public static string BuildIndexLine(int indexcount, int number, int[] indexes)
        {
            string line = NumberToString(number);
            for (int i = 0; i < indexcount; i++)
            {
                // Each index follows three spaces and is padded to six characters.
                line += string.Format("   {0}", NumberToString(indexes[i]));
            }
            return line;
        }

        public static bool ParseScalarLine(string line, ref int number, ref double value)
        {
            string[] lst = SplitLine(line);
            bool ov = (lst != null) && (lst.Length == 2);
            if (ov)
            {
                bool ok = int.TryParse(lst[0], out number);
                if (!ok) ov = false;
                // NumberStyles.Float accepts signs, decimal points and exponents, such as the E16
                // text that ValueToString writes.
                ok = double.TryParse(lst[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value);
                if (!ok) ov = false;
            }
            return ov;
        }

        private static string NumberToString(int number)
        {
            string snumber = number.ToString("G", CultureInfo.InvariantCulture);
            // Right-aligns to width 6, e.g. 42 becomes four spaces then "42"; longer numbers are
            // kept whole.
            snumber = string.Format("{0, 6}", snumber);
            return snumber;
        }

        private static string ValueToString(double value)
        {
            // E16 gives 17 significant digits, enough for a double to read back unchanged; 1.5
            // becomes "1.5000000000000000E+000".
            string svalue = value.ToString("E16", CultureInfo.InvariantCulture);
            // The leading space matches the width of a minus sign so columns align; NaN fails the
            // comparison and gets no space.
            if (value >= 0.0) svalue = " " + svalue;
            return svalue;
        }

        public static string BuildScalarLine(int number, double value)
        {
            string line = string.Format("{0}   {1}", NumberToString(number), ValueToString(value));
            return line;
        }

        public static bool ParseVectorLine(string line, ref int number, ref Vector3D value)
        {
            string[] lst = SplitLine(line);
            // Four tokens: the number, then components X1, X2 and X3.
            bool ov = (lst != null) && (lst.Length == 4);
            if (ov)
            {
                bool ok = int.TryParse(lst[0], out number);
                if (!ok) ov = false;
                // Components are written straight into value's fields one by one, so on a later
                // failure the earlier ones keep their new values.
                ok = double.TryParse(lst[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value.X1);
                if (!ok) ov = false;
                ok = double.TryParse(lst[2], NumberStyles.Float, CultureInfo.InvariantCulture, out value.X2);
                if (!ok) ov = false;
                ok = double.TryParse(lst[3], NumberStyles.Float, CultureInfo.InvariantCulture, out value.X3);
                if (!ok) ov = false;
            }
            return ov;
        }

        public static string BuildVectorLine(int number, Vector3D value)
        {
            string line = string.Format("{0}   {1}  {2}  {3}", NumberToString(number), ValueToString(value.X1), ValueToString(value.X2), ValueToString(value.X3));
            return line;
        }

        public static bool ParseTensorLine(string line, ref int number, ref Tensor3D value)
        {
            string[] lst = SplitLine(line);
            // Ten tokens: the number, then the nine components row by row.
            bool ov = (lst != null) && (lst.Length == 10);
            if (ov)
            {
                bool ok = int.TryParse(lst[0], out number);
                if (!ok) ov = false;
                ok = double.TryParse(lst[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value.X11);
                if (!ok) ov = false;
                ok = double.TryParse(lst[2], NumberStyles.Float, CultureInfo.InvariantCulture, out value.X12);
                if (!ok) ov = false;
                ok = double.TryParse(lst[3], NumberStyles.Float, CultureInfo.InvariantCulture, out value.X13);
                if (!ok) ov = false;
                ok = double.TryParse(lst[4], NumberStyles.Float, CultureInfo.InvariantCulture, out value.X21);
                if (!ok) ov = false;
                ok = double.TryParse(lst[5], NumberStyles.Float, CultureInfo.InvariantCulture, out value.X22);
                if (!ok) ov = false;
                ok = double.TryParse(lst[6], NumberStyles.Float, CultureInfo.InvariantCulture, out value.X23);
                if (!ok) ov = false;
                ok = double.TryParse(lst[7], NumberStyles.Float, CultureInfo.InvariantCulture, out value.X31);
                if (!ok) ov = false;
                ok = double.TryParse(lst[8], NumberStyles.Float, CultureInfo.InvariantCulture, out value.X32);
                if (!ok) ov = false;
                ok = double.TryParse(lst[9], NumberStyles.Float, CultureInfo.InvariantCulture, out value.X33);
                if (!ok) ov = false;
            }
            return ov;
        }

        public static string BuildTensorLine(int number, Tensor3D value)
        {
            // Components are written in the same row-major order that ParseTensorLine reads.
            string line = string.Format("{0}   {1}  {2}  {3}  {4}  {5}  {6}  {7}  {8}  {9}", NumberToString(number), ValueToString(value.X11), ValueToString(value.X12), ValueToString(value.X13), ValueToString(value.X21), ValueToString(value.X22), ValueToString(value.X23), ValueToString(value.X31), ValueToString(value.X32), ValueToString(value.X33));
            return line;
        }

    }
}
