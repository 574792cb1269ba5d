using System.Windows;
using System.Windows.Controls;

using Analytics.Variables;

namespace Components.WPF.Analytics
{
    /// Pop up editor window. Pass in variable to be edited. Return edited variable (if ok selected).
    public partial class VariableEditorWindow : System.Windows.Window
    {
        public VariableEditorWindow()
        {
            InitializeComponent();
        }

        /// Static method to edit given variable, passing and returning through parameters.
        /// Returns true if OK was selected.
        /// <param name="v">Variable to edit</param>
        /// <param name="editname">Whether we are allowed to edit name</param>
        static public bool EditingVariable(Variable v,bool editname)
        {
            // A new window is made per call. The variable is loaded before ShowDialog and read
            // back only after it returns.
            VariableEditorWindow dialog = new VariableEditorWindow();

            // Get the right value editor loaded.
            dialog.variableEditor.TheVariable = v;

            // If we could not find an editor then disable OK for now.
            if (dialog.variableEditor.ValueEditor == null) dialog.buttonOk.IsEnabled = false;

            // See if we are allowed to edit name - if not disable ability to change it.
            dialog.variableEditor.textBoxName.IsEnabled=editname;
            dialog.variableEditor.comboBoxSymbols.IsEnabled=editname;
            // Hidden rather than Collapsed, so the layout keeps the list's space.
            if (!editname) dialog.variableEditor.comboBoxSymbols.Visibility=Visibility.Hidden;

           // Show the dialog.
            bool result = dialog.ShowDialog().Value;

            // See if we need to update values.
            if (result)
            {
                // Only update name if we were allowed to edit.
                if (editname)
                    v.Name = dialog.variableEditor.VariableName;

                // Also update value if the editor determines it has changed.
                if (dialog.variableEditor.ValueEditor != null
                    && dialog.variableEditor.ValueEditor.HasChanged)
                    v.Value = dialog.variableEditor.ValueEditor.Value;

            }


            // True means OK was pressed, even when the value was not written back.
            return result;

        }

        private void buttonOk_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the modal window and becomes the result of ShowDialog.
            DialogResult = true;
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }

}
