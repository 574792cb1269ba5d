/*
 * Turns a double array into one line of text for TypeConverter consumers. Only string targets are
 * handled here, and any other target falls to the base converter.
 */
using System;
using System.ComponentModel;
using Analytics.Syntactic;

namespace Components.WPF.Analytics
{
// --------------------------------------------------------
// class RealArrayConverter : converts a double[] into string
// --------------------------------------------------------
public class RealArrayConverter : TypeConverter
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
    double[] v = (double[])value;
    string s = string.Empty;
    // A null array yields the null symbol without brackets. An empty array yields brackets around
    // an empty string.
    if (v == null)
      s = global::Analytics.Symbols.NullValue;
    else
    {
      if (v.Length > 0)
        s = v[0].ToString();
      // Each later item is preceded by a space and a tab. For example, {1, 2.5} becomes "1", then
      // "1 \t2.5", before the brackets are added.
      for (int i = 1; i < v.Length; i++)
        s += " " + '\t' + v[i].ToString();

      s = ExpressionBuilder.Surround(s, Elements.IndexBrackets, true);
    }
    return s;
  }
  return base.ConvertTo(context, culture, value, destinationType);
}


} // end of RealArrayConverter class


} // end of Components namespace
