using System;
using System.Windows;
using System.Windows.Controls;


namespace Components.WPF.Analytics
{
    /// Variable editor for our standard real number.
    public partial class RealVariableValueEditor : BaseVariableValueEditor
    {
        // Construct.
        public RealVariableValueEditor()
            : base()
        {
            InitializeComponent();
        }

        // Return real type.
        protected override Type GetEditingType() { return global::Analytics.Types.RealType; }

        // Set the value being edited.
        protected override void SetValue(Object x)
        {
            // This is an unboxing cast, so x must be a boxed double. Setting Text fires the
            // TextChanged handler, so loading a value also sets haschanged.
            textBoxValue.Text = ((double)x).ToString();
        }

        // Get the $value edit-box value back out to the variable.
        protected override Object GetValue()
        {
            // This parses with the current culture. Text that is not a number throws.
            double d = Double.Parse(textBoxValue.Text);
            return d;
        }

        // Text changed - update the contents.
        private void textBoxValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            haschanged = true;
        }
    }
}
