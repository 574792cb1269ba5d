/*
 * Turns a two-dimensional double array into text, one bracketed line per row. Items within a row
 * are separated by a space and a tab. Targets other than string go to the base converter.
 */
using System;
using System.ComponentModel;
using Analytics.Syntactic;

namespace Components.WPF.Analytics
{
// --------------------------------------------------------
// class RealMatrixConverter : converts a double[,] into string
// --------------------------------------------------------
public class RealMatrixConverter : TypeConverter
{

public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
{
  if (destinationType == typeof(System.String))
    return true;
  return base.CanConvertTo(context, destinationType);
}

public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
{
  if (destinationType == typeof(string))
  {
    double[,] v = (double[,])value;
    string a = string.Empty;
    if (v == null)
    {
      a = global::Analytics.Symbols.NullValue;
      return a;
    }
    // The first dimension gives the rows and the second the columns. A 0-row matrix returns an
    // empty string, while each row of a 3x0 matrix is an empty bracketed line.
    int m = v.GetLength(0);
    int n = v.GetLength(1);
    for (int i = 0; i < m; i++)
    {
      string s = string.Empty;
      if (n > 0)
        s = v[i, 0].ToString();
      for (int j = 1; j < n; j++)
        s += " " + '\t' + v[i, j].ToString();

      s = ExpressionBuilder.Surround(s, Elements.IndexBrackets, true);
      // Every row, the last included, ends with a newline. For example, {{1,2},{3,4}} gives two
      // bracketed lines, each followed by a newline.
      a += s + System.Environment.NewLine;
    } // end for i
    return a;
  }
  return base.ConvertTo(context, culture, value, destinationType);
}


} // end of RealMatrixConverter class


} // end of Components namespace
