/*
 * Keeps an ASCII expression and its super/subscripted display form in sync inside a WPF text box,
 * converting between them through Formatter. The preview handlers track a typing mode in indexing,
 * which marker characters switch on and navigation keys or unscriptable characters switch off.
 * TextChanged pushes each edit into FormattedValue, either as one converted character through
 * InsertCharacter or as the whole box text. Setting StringValue or FormattedValue re-derives the
 * other one and raises PropertyChanged for all three properties.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Physics.Formatting;

namespace Components.WPF.Physics
{
    /// <summary>
    /// Interaction logic for IndexStringEditor.xaml
    /// </summary>
    public partial class IndexStringEditor : UserControl, System.ComponentModel.INotifyPropertyChanged
    
    {
        // super and subscript editing protocol
        // type x^2 or user interface shortcuts to get x² and x₂
        // explicit 2 is '2'
        // change to superscript: '²' or type '^2'
        // change to subscript: '₂' or type '~2'

        // stringvalue is the pure ascii expression
        // formattedvalue is the super/subscripted version of the expression
        // displayedvalue is the actual displayed value /not currently in use

        protected internal string stringvalue = String.Empty;
        protected internal string formattedvalue= String.Empty;
        protected internal string displayedvalue = String.Empty;
        
        /// <summary>
        /// Current typing mode: 1 for superscript, -1 for subscript, 0 when off, in which case
        /// InsertCharacter takes the script of the neighbouring character.
        /// </summary>
        protected internal int indexing; 
        
        public IndexStringEditor()
        {
            InitializeComponent();
        }

        public string StringValue { get { return GetStringValue(); } set { SetStringValue(value); } }
        public string FormattedValue { get { return GetFormattedValue(); } set { SetFormattedValue(value); } }
        public string DisplayedValue { get { return GetDisplayedValue(); } set { SetDisplayedValue(value); } }

        public TextBox TextBoxValue { get { return textBoxValue; } }
        

        protected virtual void SetStringValue(string value)
        {
            // Assigning the same text again returns here, so it raises no PropertyChanged events.
            if (value == stringvalue) return;
            // ToScripted can throw on a repeated marker within one run; because the fields are
            // assigned after this call, a throw leaves them unchanged.
            formattedvalue = Formatter.ToScripted(value);
            displayedvalue = formattedvalue;
            stringvalue = value;
            ValueChanged();
            
        }

        private void ValueChanged()
        {
            OnPropertyChanged("StringValue");
            OnPropertyChanged("FormattedValue");
            OnPropertyChanged("DisplayedValue");
        }
        protected virtual string GetStringValue() { return stringvalue; }


        protected virtual void SetFormattedValue(string value)
        {
            if (value == formattedvalue) return;
            // FromScripted runs first, so a raw marker character in the value throws before any
            // field is overwritten.
            stringvalue = Formatter.FromScripted(value);
            formattedvalue = value;
            displayedvalue = value;
            ValueChanged();
        }
        protected virtual string GetFormattedValue() { return formattedvalue; }

        /// <summary>
        /// Unlike the other two setters, this one raises no notification and leaves stringvalue and
        /// formattedvalue as they are.
        /// </summary>
        protected virtual void SetDisplayedValue(string value) { displayedvalue = value; }
        protected virtual string GetDisplayedValue() {  return displayedvalue; }


        // to allow binding for MVVM purposes
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // With the control as its own DataContext, bindings that name no source resolve
            // against these three properties.
            this.DataContext = this;
        }

        
        protected virtual void OnPropertyChanged(string name)

        {

            if (PropertyChanged != null)

            {

                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));

            }

        }



        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;


        private void textBoxValue_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            string x = e.Text;
            int xlength = x.Length;
            // Only single-character input is examined here; longer input passes through and is
            // taken as a paste in textBoxValue_TextChanged.
            if (xlength == 1)
            {
                char c = x[0];
                int script = Formatter.IsScriptSymbol(c);
                // A marker switches the mode and is swallowed through Handled, so it never reaches
                // the box. Digits, '+', '-' and 'e' keep the current mode, and any other character
                // ends it.
                if (script != 0) { indexing = script; e.Handled = true; }
                else if (!Formatter.CanBeScripted(c)) indexing = 0;
            }
        }

        private void textBoxValue_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key) {
                case Key.Up:
                case Key.Down:
                case Key.Left:
                case Key.Right:
                case Key.Back:
                // Moving the caret, deleting or typing a space ends the current run, so the next
                // character either continues its neighbour's script or stays plain.
                case Key.Space: indexing = 0; break;
            }
        }

        private void textBoxValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            try {
                // An edit that leaves the box equal to the stored formatted value needs no
                // processing.
                if (textBoxValue.Text == FormattedValue) return;

                foreach (TextChange change in e.Changes) {
                    // The caret position is captured before FormattedValue changes, so it can be
                    // restored afterwards.
                    int index = textBoxValue.CaretIndex;
                    bool inserted = false;
                    // A one-character insertion is read back from the box. '*' becomes a space,
                    // which ToScripted treats as the end of a run. The character is then inserted,
                    // with script conversion, into the stored FormattedValue.
                    if (change.AddedLength == 1 && change.RemovedLength == 0) {
                        int insertIndex = change.Offset;
                        char c = textBoxValue.Text[insertIndex];
                        if (c == '*') c = ' ';
                        InsertCharacter(insertIndex, c);
                        inserted = true;
                    }
                    else {
                        // Deletions, replacements and multi-character inserts take the whole box
                        // text as the new formatted value. A ScriptFormatError from FromScripted
                        // is caught below and keeps the stored values.
                        if (change.RemovedLength > 0 || change.AddedLength > 1)  // pasting text
                        {
                            FormattedValue = textBoxValue.Text; inserted = true;
                        }
                    }
                    if (inserted) {
                        textBoxValue.CaretIndex = index;
                    }

                }
            }
            catch (Exception) { }
        }

        // insert characters
        private void InsertCharacter(int index, char c)
        {
            int script = 0;
            // An active typing mode wins; otherwise the script of the character just before the
            // insertion point carries on its run.
            if (indexing != 0) script = indexing;
            else {
                // For example, with a superscript digit at index-1 and no active mode, typing 3
                // inserts the superscript 3. At index 0 there is no neighbour, so the character
                // stays plain.
                if (index > 0) script = Formatter.IsScript(FormattedValue[index - 1]);
            }
            if (script != 0) {
                // ToScript returns characters that have no scripted form unchanged, such as a
                // letter in superscript mode.
                c = Formatter.ToScript(c, script);
            }
            // Inserting into FormattedValue rather than the box text makes the setter re-derive
            // StringValue and raise the notifications.
            FormattedValue = FormattedValue.Insert(index, c.ToString());
        }

       
    }
}
