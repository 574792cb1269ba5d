/*
 * Edits a 3×3 tensor value through nine text boxes named by row and column. SetValue writes each
 * component into its box, and GetValue parses the boxes back into a new Tensor3D. Any edit sets
 * the inherited haschanged flag. The static constructor registers TensorTypeConverter for the
 * tensor type before any editor is created.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Mathematics.LA;
using Analytics.LinearAlgebra;
using System.ComponentModel;

namespace Components.WPF.Analytics
{
    /// <summary>
    /// Interaction logic for TensorVariableValueEditor.xaml
    /// </summary>
    public partial class TensorVariableValueEditor : BaseVariableValueEditor
    {
        /// <summary>
        /// Runs once per application domain, so TypeDescriptor.GetConverter for
        /// LATypes.Tensor3DType returns TensorTypeConverter from then on.
        /// </summary>
        static TensorVariableValueEditor()
        {

            TypeDescriptor.AddAttributes(LATypes.Tensor3DType, new TypeConverterAttribute(typeof(TensorTypeConverter)));
        }

        public TensorVariableValueEditor()
        {
            InitializeComponent();
        }

        protected override Type GetEditingType()
        {
            return LATypes.Tensor3DType;
        }

        protected override void SetValue(object x)
        {
            // The cast throws if x is not a Tensor3D; each component goes to the box with the same
            // digits, e.g. X23 to textBox23.
            var t = (Tensor3D)x;
            textBox11.Text = t.X11.ToString();
            textBox12.Text = t.X12.ToString();
            textBox13.Text = t.X13.ToString();
            textBox21.Text = t.X21.ToString();
            textBox22.Text = t.X22.ToString();
            textBox23.Text = t.X23.ToString();
            textBox31.Text = t.X31.ToString();
            textBox32.Text = t.X32.ToString();
            textBox33.Text = t.X33.ToString();
        }

        protected override object GetValue()
        {
            // double.Parse uses the current culture and throws on empty or non-numeric text, so a
            // tensor is built only if all nine boxes parse.
            var x11 = double.Parse(this.textBox11.Text);
            var x12 = double.Parse(this.textBox12.Text);
            var x13 = double.Parse(this.textBox13.Text);
            var x21 = double.Parse(this.textBox21.Text);
            var x22 = double.Parse(this.textBox22.Text);
            var x23 = double.Parse(this.textBox23.Text);
            var x31 = double.Parse(this.textBox31.Text);
            var x32 = double.Parse(this.textBox32.Text);
            var x33 = double.Parse(this.textBox33.Text);
            // Components are passed row by row: first row 11, 12, 13, then the second and third
            // rows.
            var t = new Tensor3D(x11, x12, x13, x21, x22, x23, x31, x32, x33);
            return t;
        }


        private void textBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            haschanged = true;
        }




    }
}
