/*
 * Shows a variable's name and a value editor picked by the value's type. The static registry is
 * built once by creating one instance of every BaseVariableValueEditor descendant and recording
 * the type it edits. Assigning TheVariable creates a fresh editor for that type, loads the value,
 * and shows it, or shows an error text if no editor exists. The Greek-letter combo box writes the
 * chosen letter into the name box.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using NRTE;
using Analytics;
using Analytics.Variables;

namespace Components.WPF.Analytics
{
public partial class VariableEditor : UserControl
{
/// <summary>
/// Maps an edited value type to an editor class. When two editors claim the same type, the first
/// one found is kept.
/// </summary>
static Dictionary<Type, System.Type> editortypes;
private string name;
private BaseVariableValueEditor editor;

static VariableEditor()
{
  UpdateVariableEditors();
}

/// <summary>
/// Can be called again to rebuild the map. Classes that fail to instantiate, or whose EditingType
/// throws, are silently skipped.
/// </summary>
public static void UpdateVariableEditors()
{
  List<Type> all;
  ClassFinder.FindAllDescendants(typeof(BaseVariableValueEditor), out all);
  editortypes = new Dictionary<Type, Type>();
  if (all != null)
  {
    int n = all.Count;
    for (int i = 0; i < n; i++)
      try
      {
        BaseVariableValueEditor inst = ClassFinder.InstantiateClass(all[i]) as BaseVariableValueEditor;
        if (inst != null)
        {
          System.Type t = inst.EditingType;
          if (editortypes.ContainsKey(t) == false)
            editortypes.Add(t, all[i]);
        } // end if
      }
      catch (Exception)
      {
      } // end for
  } // end if
} // end of UpdateVariableEditors


public VariableEditor()
{
  this.InitializeComponent();
  int n = Symbols.GreekLetterrs.Length;
  this.comboBoxSymbols.Items.Clear();
  for (int i = 0; i < n; i++)
    comboBoxSymbols.Items.Add(Symbols.GreekLetterrs[i].ToString());
} // end of constructor


/// <summary>
/// Returns a new instance on each call, or null if the map is missing, the type is null or
/// unregistered, or the created object isn't an editor.
/// </summary>
private static BaseVariableValueEditor FindEditor(Type valuetype)
{
  BaseVariableValueEditor e = null;
  if (editortypes != null)
  if (valuetype != null && editortypes.ContainsKey(valuetype) == true)
    e = ClassFinder.InstantiateClass(editortypes[valuetype]) as BaseVariableValueEditor;
  return e;
}

void SetEditor(BaseVariableValueEditor e)
{
  this.editor = e;
  this.contentControlValue.Content = e;
}

void SetEditorError(Type t)
{
  this.editor = null;
  this.contentControlValue.Content = "Editor not found for " + Utilities.GetTypeName(t);
}

  public Variable TheVariable
  {
    set 
    {
      if (value == null)
        return;

      BaseVariableValueEditor inst = FindEditor(value.ValueType);
      if (inst == null)
        SetEditorError(value.ValueType);
      else
      {
        // The Value setter checks the type, so an incompatible value throws here before the editor
        // is shown.
        inst.Value = value.Value;
        SetEditor(inst);
      }
            // Clearing DataContext before setting it back to this makes the bindings re-read the
            // new name.
            this.DataContext = null;
            name = value.Name;
            this.DataContext = this;
    }
  }

  public string VariableName
  {
    get { return name; }
    set { name = value; }
  }

  public BaseVariableValueEditor ValueEditor
  {
    get { return this.editor; }
  }

  private void comboBoxSymbols_SelectionChanged(object sender, SelectionChangedEventArgs e)
  {
    if ((e.AddedItems != null) && (e.AddedItems.Count == 1))
    {
      string s = e.AddedItems[0] as string;
      if (s != null)
      {
        textBoxName.Text = s;
        // Clearing the selection lets the same letter be picked again. The resulting event has no
        // added item, so it is ignored.
        this.comboBoxSymbols.SelectedItem = null;
      }
    }
  } // end of comboBoxSymbols_SelectionChanged

} // end of VariableEditor class

} // end of Components namespace
