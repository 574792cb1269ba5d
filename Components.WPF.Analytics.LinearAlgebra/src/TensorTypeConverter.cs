/*
 * Turns a Tensor3D into display text: each of rows 1 to 3 has its entries separated by a space and
 * a tab, is wrapped by ExpressionBuilder.Surround with Elements.IndexBrackets, and ends with a
 * newline. Any other target type is left to the base TypeConverter.
 */
#region

using System;
using System.ComponentModel;
using System.Globalization;

using Analytics.Syntactic;

using Mathematics.LA;

#endregion

namespace Components.WPF.Analytics {
    public class TensorTypeConverter : TypeConverter {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
            if (destinationType == typeof(string))
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value,
            Type destinationType) {
            if (destinationType == typeof(string)) {
                // The cast throws if value is not a Tensor3D.
                var matrix = (Tensor3D) value;
                var result = string.Empty;
                // Indices run from one, so a row holding 1, 2 and 3 becomes "1 \t2 \t3" before it
                // is bracketed.
                for (var i = 1; i < 4; i++) {
                    var current = matrix[i, 1].ToString();
                    for (var j = 2; j < 4; j++)
                        current += " " + '\t' + matrix[i, j];
                    current = ExpressionBuilder.Surround(current, Elements.IndexBrackets, true);
                    result += current + Environment.NewLine;
                }

                return result;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
