/*
 * Edits a physical scalar value as text. The static constructor attaches ScalarTypeConverter to
 * the scalar type, so type-descriptor consumers such as a property grid show it in scripted form.
 * Each instance marks itself changed whenever its embedded text box is edited. SetValue writes the
 * value's ToString text into the control, and GetValue parses the current text back with
 * ScalarValue.Parse.
 */
namespace Components.WPF.Analytics
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.ComponentModel;
    using global::Analytics.Mathphysics;
    using global::Physics.Units;
    using global::Physics.Values;
    using Mathematics.LA;

    /// <summary>
    /// Interaction logic for PhysicalScalarValueEditor.xaml
    /// </summary>
    public partial class PhysicalScalarValueEditor : BaseVariableValueEditor
    {
        static PhysicalScalarValueEditor()
        {
            // TypeDescriptor.AddAttributes affects every later descriptor query for this type in
            // the process, not only queries made by this editor.
            TypeDescriptor.AddAttributes(PhysicalTypes.PhysicalScalarType,
                new TypeConverterAttribute(typeof(ScalarTypeConverter)));

            // A static constructor runs once, before the first instance is created or a static
            // member is used, so this registration precedes any editing.
            AssemblyManager.Register();
        }

        //====================================================================================
        // CONSTRUCTOR
        //====================================================================================

        public PhysicalScalarValueEditor()
        {
            this.InitializeComponent();
            // scalarValue exists only after InitializeComponent, so the subscription must follow
            // it.
            this.scalarValue.TextBoxValue.TextChanged += textBox_TextChanged;
        }

        //====================================================================================
        // OVERRIDABLE METHODS
        //====================================================================================

        protected override Type GetEditingType()
        {
            return PhysicalTypes.PhysicalScalarType;
        }

        protected override void SetValue(object x)
        {
            // A non-ScalarValue argument makes the cast throw InvalidCastException, and a null
            // argument fails at s.ToString().
            ScalarValue s = (ScalarValue)x;
            this.scalarValue.StringValue = s.ToString();
            this.haschanged = true;
        }

        protected override object GetValue()
        {
            string str = this.scalarValue.StringValue;

            // The text is parsed again on every call, so the result reflects the current text
            // rather than the last value passed to SetValue.
            ScalarValue value = ScalarValue.Parse(str);

            return value;
        }

        //====================================================================================
        // EVENT HANDLING
        //====================================================================================

        private void textBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.haschanged = true;
        }
    }
}
