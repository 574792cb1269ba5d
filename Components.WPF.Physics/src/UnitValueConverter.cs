/*
 * Converts a Unit to display text for WPF bindings and parses text back into one. Parsing goes
 * through PhysicalValue.UnitConverter.ConvertString, which returns null on failure. Text is tried
 * as typed first and then after Formatter.FromScripted.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using Physics.Formatting;
using Physics.Values;
using Physics.Units;

namespace Components.WPF.Physics
{
    [ValueConversion(typeof(Unit), typeof(string))]
    public class UnitValueConverter : IValueConverter
    {
        public object Convert(
            object value,
            Type targetType,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            // A null or non-Unit input fails this test and throws an ArgumentException.
            if (value is Unit)
            {
                Unit unit = (Unit)value;
                string result = unit.ToString();
                result = Formatter.ToScripted(result);
                return result;
            }
            else
                throw new ArgumentException("Argument not Unit.");
        }
        public object ConvertBack(
            object value,
            Type targetType,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            string str = (string)value;
            string errorMessage;
            // A null result means parsing failed, and errorMessage receives the reason.
            Unit u = PhysicalValue.UnitConverter.ConvertString(str, out errorMessage);
            if (u != null)
                return u;
            // This retry lets the text produced by Convert, which was passed through ToScripted,
            // be read back in.
            str = Formatter.FromScripted(str);
            u = PhysicalValue.UnitConverter.ConvertString(str, out errorMessage);
            if (u != null)
                return u;
            // Only the second attempt's errorMessage reaches the message, on its own line after
            // the converted text.
            throw new FormatException(String.Format("String '{0}' has incorrect format.", str) +
                Environment.NewLine + errorMessage);
        }
    }
}
