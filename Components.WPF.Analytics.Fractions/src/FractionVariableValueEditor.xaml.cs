/*
 * Edits a Fraction value through two text boxes, one for the numerator and one for the
 * denominator. SetValue splits the value into them, GetValue parses both back into a new Fraction,
 * and any edit sets the change flag.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Mathematics.Fractions;
using Analytics.Fractions;

namespace Components.WPF.Analytics {
    /// <summary>
    /// Interaction logic for FractionVariableValueEditor.xaml
    /// </summary>
    public partial class FractionVariableValueEditor : BaseVariableValueEditor {
        /// <summary>
        /// Runs once before the type is first used, so registration precedes every editor instance.
        /// </summary>
        static FractionVariableValueEditor() {
            global::Analytics.Fractions.AssemblyManager.Register();
        }

        public FractionVariableValueEditor() {
            InitializeComponent();
        }

        protected override Type GetEditingType() {
            return (global::Analytics.Fractions.FractionLiterals.FractionType);
        }

        protected override void SetValue(object x) {
            Fraction f = (Fraction)x;
            textBoxNumerator.Text = f.Numerator.ToString();
            textBoxDenominator.Text = f.Denominator.ToString();
        }

        protected override object GetValue() {
            // Int64.Parse throws on text such as "1.5", an empty box or a value beyond long's
            // range.
            long n = Int64.Parse(textBoxNumerator.Text);
            long d = Int64.Parse(textBoxDenominator.Text);
            Fraction f = new Fraction(n, d);
            return (f);
        }

        private void textBox_TextChanged(object sender, TextChangedEventArgs e) {
            // Set on any text change, even when the edit restores the original text.
            haschanged = true;
        }
    }
}
