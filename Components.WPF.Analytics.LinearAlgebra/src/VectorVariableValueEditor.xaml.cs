/*
 * Edits a three-component vector through three text boxes: SetValue fills them from a Vector3D,
 * GetValue parses them into a new one, and any edit sets the inherited haschanged flag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Mathematics.LA;
using Analytics.LinearAlgebra;

namespace Components.WPF.Analytics
{
    /// <summary>
    /// Interaction logic for VectorVariableValueEditor.xaml
    /// </summary>
    public partial class VectorVariableValueEditor : BaseVariableValueEditor
    {
        public VectorVariableValueEditor()
        {
            InitializeComponent();
        }

        protected override Type GetEditingType()
        {
            return LATypes.Vector3DType;
        }

        protected override void SetValue(object x)
        {   
            // The cast throws if x is not a Vector3D.
            var v = (Vector3D)x;
            this.textBox1.Text = v.X1.ToString();
            this.textBox2.Text = v.X2.ToString();
            this.textBox3.Text = v.X3.ToString();
        }

        protected override object GetValue()
        {   
            // Throws if any box is empty or not a number in the current culture, so no partial
            // vector is returned.
            var x1 = double.Parse(this.textBox1.Text);
            var x2 = double.Parse(this.textBox2.Text);
            var x3 = double.Parse(this.textBox3.Text);
            var v = new Vector3D(x1, x2, x3);
            return v;
        }

        private void textBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            haschanged = true;
        }

    }
}
