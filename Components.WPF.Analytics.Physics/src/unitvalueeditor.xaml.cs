/*
 * Edits a Unit as text. The static constructor registers UnitTypeConverter for the unit type once,
 * and each instance marks itself changed on every edit of its embedded text box. SetValue writes
 * the unit's ToString text into the control. GetValue converts the current text back through the
 * shared PhysicalValue.UnitConverter and turns a reported conversion error into an
 * ArgumentException.
 */
namespace Components.WPF.Analytics
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using global::Analytics.Mathphysics;
    using Mathematics.LA;
    using global::Physics.Units;
    using global::Physics.Values;

    /// <summary>
    /// Interaction logic for UnitValueEditor.xaml
    /// </summary>
    public partial class UnitValueEditor : BaseVariableValueEditor
    {
        static UnitValueEditor()
        {
            // Registering through TypeDescriptor makes UnitTypeConverter apply wherever the unit
            // type is described, for example in a property grid.
            TypeDescriptor.AddAttributes(PhysicalTypes.UnitType,
                new TypeConverterAttribute(typeof(UnitTypeConverter)));
                
            AssemblyManager.Register();
        }

        //====================================================================================
        // CONSTRUCTOR
        //====================================================================================

        public UnitValueEditor()
        {
            this.InitializeComponent();
            this.unitValue.TextBoxValue.TextChanged += textBox_TextChanged;
        }

        //====================================================================================
        // OVERRIDABLE METHODS
        //====================================================================================

        protected override Type GetEditingType()
        {
            return PhysicalTypes.UnitType;
        }

        protected override void SetValue(object x)
        {
            // A non-Unit argument makes the cast throw InvalidCastException, and a null argument
            // fails at u.ToString().
            Unit u = (Unit)x;
            // Writing uses Unit.ToString while reading uses the unit converter, so a value
            // survives a round trip only if the converter accepts ToString output.
            this.unitValue.StringValue = u.ToString();

            this.haschanged = true;
        }

       
        protected override object GetValue()
        {
            string str = this.unitValue.StringValue;

            string error;
            // This requires PhysicalValue.UnitConverter to be set; unlike UnitTypeConverter, there
            // is no Unit.ToString fallback here.
            Unit value = PhysicalValue.UnitConverter.ConvertString(str, out error);

            // A non-empty error message means the text could not be converted, and it becomes the
            // ArgumentException message; a null or empty error lets the converted unit through.
            if(!string.IsNullOrEmpty(error))
            {
                throw new ArgumentException(error);
            }
            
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
