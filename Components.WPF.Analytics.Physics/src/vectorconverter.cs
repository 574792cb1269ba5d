namespace Components.WPF.Analytics
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Mathematics.LA;
    using System.Windows.Data;
    using global::Analytics.Syntactic;

    /// <summary>
    /// Converter between Vector classes and strings.
    /// </summary>
    [ValueConversion(typeof(Vector3D), typeof(string))]
    public class VectorConverter : IValueConverter
    {
        /// <summary>
        /// Only parentheses count as brackets. One outer pair is stripped, and spaces inside nested
        /// parentheses do not split an entry. For example, "(1 2 3)" becomes "1 2 3", then ["1",
        /// "2", "3"], and gives v[1] = 1, v[2] = 2, v[3] = 3.
        /// </summary>
        private static List<SymbolPair> brackets = new List<SymbolPair>(new SymbolPair[] { new SymbolPair('(', ')') });

        /// <summary>
        /// Implementing conversion to string form.
        /// </summary>
        /// <param name="value">Vector.</param>
        /// <param name="targetType">target type.</param>
        /// <param name="parameter">parameter.</param>
        /// <param name="culture">Culture.</param>
        /// <returns>String object.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Changes the vector to a predefined format.
            if (value is Vector3D)
            {
                // Convert the vector to a proper format.
                Vector3D v = (Vector3D)value;
                string str = v.ToString();
                return str;
            }

            // Any other input, null included, throws, so the binding source must hold a Vector3D.
            throw new ArgumentException("Argument not Vector3D.");
        }

        /// <summary>
        /// Implementing conversion from a string.
        /// </summary>
        /// <param name="value"> Value.</param>
        /// <param name="targetType">Target type.</param>
        /// <param name="parameter">Parameter.</param>
        /// <param name="culture">Culture</param>
        /// <returns>Vector object.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Gets the string.
            string str = (string)value;

            // Creates a vector variable.
            Vector3D v = Vector3D.NaN;

            // Remove the surrounding brackets and retrieve the entries.
            str = Parser.RemoveSurrounders(str, brackets[0], brackets);
            // The result counts only if there are exactly three entries and each one parses as a
            // real. Otherwise FormatException is thrown, and no partly filled vector is returned.
            List<string> numbers = Parser.SplitMultilevel(str, ' ', brackets, true);

            // Checks if the vector is in the correct format.
            if ((numbers != null) && (numbers.Count == 3))
            {
                // Iterates through the numbers.
                for (int i = 0; i < 3; i++)
                {
                    // Tries to parse the number.
                    double x;
                    // The message names the first entry that fails to parse. Later entries are not
                    // checked.
                    if (Parser.IsReal(numbers[i], out x))
                    {
                        // Index one based.
                        v[i + 1] = x;
                    }
                    else
                    {
                        // Throws exception.
                        throw new FormatException(string.Format("String '{0}' has incorrect format.", numbers[i]));
                    }
                }

                return v;
            }

            // Throws exception.
            throw new FormatException(string.Format("String '{0}' has incorrect format.", str));
        }
    }

    /// <summary>
    /// Converter between Tensor classes and strings.
    /// </summary>
    [ValueConversion(typeof(Tensor3D), typeof(string))]
    public class TensorConverter : IValueConverter
    {
        /// <summary>
        /// Uses the same bracket rules as VectorConverter, so tensor text is one parenthesised list
        /// of nine space-separated reals.
        /// </summary>
        private static List<SymbolPair> brackets = new List<SymbolPair>(new SymbolPair[] { new SymbolPair('(', ')') });

        /// <summary>
        /// Implementing conversion to string form.
        /// </summary>
        /// <param name="value">Tensor.</param>
        /// <param name="targetType">target type.</param>
        /// <param name="parameter">parameter.</param>
        /// <param name="culture">Culture.</param>
        /// <returns>String object.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Changes the tensor to a predefined format.
            if (value is Tensor3D)
            {
                // Convert the tensor to a proper format.
                Tensor3D t = (Tensor3D)value;
                string str = t.ToString();
                return str;
            }

            // Any other input, null included, throws, so the binding source must hold a Tensor3D.
            throw new ArgumentException("Argument not Tensor3D.");
        }

        /// <summary>
        /// Implementing conversion from a string.
        /// </summary>
        /// <param name="value"> Value.</param>
        /// <param name="targetType">Target type.</param>
        /// <param name="parameter">Parameter.</param>
        /// <param name="culture">Culture</param>
        /// <returns>Tensor object.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Gets the string.
            string str = (string)value;

            // Creates a tensor variable.
            Tensor3D v = Tensor3D.NaN;

            // Remove the surrounding brackets and retrieve the entries.
            str = Parser.RemoveSurrounders(str, brackets[0], brackets);
            // Exactly nine entries are required. Any other count, or a count that cannot be read,
            // throws FormatException with the text after the brackets are stripped.
            List<string> numbers = Parser.SplitMultilevel(str, ' ', brackets, true);

            // Checks if the tensor is in the correct format.
            if ((numbers != null) && (numbers.Count == 9))
            {
                // Iterates through the numbers.
                for (int i = 0; i < 9; i++)
                {
                    // Tries to parse the number.
                    double x;
                    // Entries fill the tensor row by row. Entry i goes to row i / 3 + 1 and column
                    // i % 3 + 1, so i = 5 lands at [2, 3], and "(a b c d e f g h i)" puts a b c in
                    // row 1.
                    if (Parser.IsReal(numbers[i], out x))
                    {
                        // Index one based.
                        v[i / 3 + 1, i % 3 + 1] = x;
                    }
                    else
                    {
                        // Throws exception.
                        throw new FormatException(string.Format("String '{0}' has incorrect format.", numbers[i]));
                    }
                }

                return v;
            }

            // Throws exception.
            throw new FormatException(string.Format("String '{0}' has incorrect format.", str));
        }
    }

}
