/*
 * Renders complex arrays and matrices as text. The output starts with a header line that
 * Builder.BuildArrayIndexes builds from the dimensions. The elements follow, formatted by
 * Parser.ComplexToString, separated by a space and a tab, and wrapped in
 * Elements.FunctionBrackets. A null value yields Symbols.NullValue instead, and a matrix produces
 * one bracketed line per row.
 */
using System;
using System.Numerics;
using System.Collections.Generic;
using Analytics.Syntactic;
using Mathematics;

namespace Analytics.ComplexConverters
{
    public static class Converters
    {
        public static string ConvertComplexArray(object value)
        {
            // A null value casts without error and takes the null branch; a non-null value of
            // another type throws InvalidCastException here.
            Complex[] x = (Complex[])value;
            string result = string.Empty;

            if (x == null)
            {
                result = Symbols.NullValue;
            }
            else
            {
                int n = x.Length;
                result += Builder.BuildArrayIndexes(new List<string>(new string[] { n.ToString() })) + Environment.NewLine;

                string arr = string.Empty;

                // Only the first element goes in without a separator, so an empty array yields
                // empty brackets after the header.
                if (n > 0)
                    arr += Parser.ComplexToString(x[0]);

                for (int i = 1; i < n; i++)
                {
                    arr += " \t" + Parser.ComplexToString(x[i]);
                }

                result += Builder.Surround(arr, Elements.FunctionBrackets, true);
            }

            return result;
        }

        public static string ConvertComplexMatrix(object value)
        {
            Complex[,] x = (Complex[,])value;
            string result = string.Empty;

            if (x == null)
            {
                result = Symbols.NullValue;
            }
            else
            {
                // For a 2x3 matrix the header is built from ["2", "3"], and two bracketed rows of
                // three elements follow.
                int rows = x.GetLength(0), cols = x.GetLength(1);
                result += Builder.BuildArrayIndexes(new List<string>(new string[] { rows.ToString(), cols.ToString() })) + Environment.NewLine;

                for (int i = 0; i < rows; i++)
                {
                    string row = string.Empty;

                    if (cols > 0)
                        row = Parser.ComplexToString(x[i, 0]);

                    for (int j = 1; j < cols; j++)
                    {
                        row += " \t" + Parser.ComplexToString(x[i, j]);
                    }

                    row = Builder.Surround(row, Elements.FunctionBrackets, true);
                    // Unlike the array form, every row, the last included, ends with a newline.
                    result += row + Environment.NewLine;
                }
            }

            return result;
        }
    }
}
