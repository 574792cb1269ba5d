/*
 * Provides a WPF calculator panel: a formula typed in the input box is syntax-checked by the
 * translator, built into a formula, and its computed value is appended to the results collection.
 * A collection of variable view models is kept in step with the translator's own variable list.
 * Any change to that collection rebuilds the translator's variables, and UpdateVariables detaches
 * that handler while it refills the collection from the translator so the two updates never feed
 * back into each other. Drag and drop turns results, plain values and palette items into new
 * variables inserted at the drop position, and turns dragged variables, functions or bracket pairs
 * into text for the input box. A static counter shared by every instance numbers new variable and
 * result names, and syntax errors select the faulty span of the input and show their message in a
 * tooltip.
 */
using System;
using System.Text;
using System.Linq;
using System.Numerics;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Mathematics.LA;
using Physics;
using Physics.Values;
using Physics.Units;
using Analytics;
using Analytics.FEM;
using Analytics.Syntactic;
using Analytics.Functions;
using Analytics.Formulae;
using Analytics.Variables;
using GongSolutions.Wpf.DragDrop;
namespace FEMPOSTPRO
{
	/// <summary>
	/// Logica di interazione per FEMCALC.xaml
	/// </summary>
	public partial class FEMCALC : UserControl, INotifyPropertyChanged, IDropTarget, IDragSource
	{
        #region Members

        /// <summary>
        /// Parses and evaluates formulas and owns the variable and function tables that formulas
        /// refer to; the variables collection is mirrored into it.
        /// </summary>
        private Translator translator;
		/// <summary>
		/// Gets one line for each non-empty formula submitted through the Calculate button,
		/// including formulas that later fail to compute.
		/// </summary>
		private StringBuilder resulthistory;
        /// <summary>
        /// Holds computed values; it is also a drag source, and items moved from it into the
        /// variables list are removed from it.
        /// </summary>
        private ObservableCollection<object> results;
        /// <summary>
        /// Normally holds BaseVariableViewModel items, but FindVariable and
        /// UpdateTranslatorVariables also accept plain Variable objects here.
        /// </summary>
        private ObservableCollection<object> variables;
        /// <summary>
        /// Filled once in the constructor in a fixed order: operators, then the degree sign, then
        /// auxiliary symbols.
        /// </summary>
        private ObservableCollection<string> tokens;
        public ObjectGetter SelectedGetter;
        public event RoutedPropertyChangedEventHandler<object> SelectedResultChanged;
        public event RoutedPropertyChangedEventHandler<object> SelectedVariableChanged;
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Static, so every instance of the control shares it; it starts at 0, so the first
		/// NextIndex call returns 1.
		/// </summary>
		private static int CurrentIndex;

        #endregion

        #region Properties

        public Translator Translator { get { return this.translator; } }
        public ObservableCollection<object> Results { get { return this.results; } }
        public ObservableCollection<object> Variables { get { return this.variables; } }
		public ObservableCollection<string> Tokens {  get { return this.tokens;  } }

		#endregion

		#region Constructors

		public FEMCALC()
		{
			// Must run before anything else because the constructor later uses treeFunctions,
			// which the XAML creates.
			InitializeComponent();
			
			this.translator = new Translator();
			this.resulthistory = new StringBuilder();
			
			this.results = new ObservableCollection<object>();
			
			this.variables = new ObservableCollection<object>();
			// From here on, every insert, remove or clear on the collection rebuilds the
			// translator's variable list.
			this.variables.CollectionChanged += new NotifyCollectionChangedEventHandler(VariableCollectionChanged);
			
			this.tokens = new ObservableCollection<string>();

            int n;
			n=Elements.Operators.Count;
            for(int i = 0; i < n; ++i)
			    this.tokens.Add(Elements.Operators[i]);

			this.tokens.Add(Physics.Symbols.UnitDegreeSign.ToString());

			n = Elements.AuxiliarySymbols.Count;
			for(int i = 0; i < n; ++i)
				this.tokens.Add(Elements.AuxiliarySymbols[i]);

            // The functions tree is filled only when the translator has both an operation set and
            // a function table.
            if (this.translator.Operations != null)
                if (this.translator.Operations.Functions != null)
                    this.treeFunctions.AssignFunctions(this.translator.Operations.Functions);

            // Makes Results, Variables and Tokens reachable from the XAML bindings.
            this.DataContext = this;
		}
        #endregion

		/// <summary>
		/// Increments first and then returns, so a counter at 4 yields 5; variable names and result
		/// names draw from the same sequence, so numbers are not consecutive within either kind.
		/// </summary>
		private static int NextIndex()
		{
			CurrentIndex += 1;
			return CurrentIndex;
		}
 
		#region Private methods

        /// <summary>
        /// When the variable collection changes it is necessary
        /// to update the translator variables.
        /// </summary>
        private void VariableCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Rebuilds the whole translator list, not just the changed item.
            UpdateTranslatorVariables();
        }


        /// <summary>
        /// Add result, printing also the input formula.
        /// </summary>
        private void AddResult(string formula, object value)
        {
            //only if value != null
            if (value != null)
                NextIndex();
            this.results.Add(value);
        }


        /// <summary>
        /// Update variables collection.
        /// </summary>
        private void UpdateVariables()
        {
            // Detached so that Clear and each Add do not call UpdateTranslatorVariables, which
            // would delete the translator entries being read in this loop.
            this.variables.CollectionChanged -= VariableCollectionChanged;
            this.variables.Clear();
            int count = this.translator.VariableCount;
            // Starts at 1, so translator entry 0 is never copied; this matches
            // UpdateTranslatorVariables, which also leaves entry 0 in place.
            for (int i = 1; i < count; ++i)
            {
                BaseVariableViewModel vm = CreateVariableViewModel(this.translator.Get(i));
                this.variables.Add(vm);
            }
            // Reattached only after the refill is complete, so later user edits reach the
            // translator again.
            this.variables.CollectionChanged += VariableCollectionChanged;
        }


        /// <summary>
        /// Create translator variables using the variables collection.
        /// </summary>
        private void UpdateTranslatorVariables()
        {
            //remove all translator variables
            int count = this.translator.VariableCount;
            // Deletes from the last index down to 1, leaving entry 0, before re-adding every item
            // in the collection in order.
            for (int i = count - 1; i > 0; --i)
                this.translator.Delete(i);

			count = this.Variables.Count;
			for (int i = 0; i < count; ++i)
			{
				// Plain Variable items are added as they are, view models through their Data, and
				// items of any other type are skipped.
				if (this.Variables[i] is Variable)
				{
					translator.Add(this.Variables[i] as Variable);
				}
				else if (this.Variables[i] is BaseVariableViewModel)
				{
					this.translator.Add((this.Variables[i] as BaseVariableViewModel).Data);
				}
			}
        }
        /// <summary>
        /// Appends an increasing counter to the base name until the translator has no variable with
        /// that name. For example, if "x3" and "x31" are taken, the result is "x32". When no
        /// translator exists, the name is returned unchanged.
        /// </summary>
        private string GenerateUniqueVariableName(string name)
        {
            int count = 0;
            string varname = name;
            if (this.translator != null)
            {
                while (this.translator.VariableExists(varname))
                {
                    count += 1;
                    varname = name + count.ToString();
                }
            }
            return varname;
        }

        /// <summary>
        /// Insert a variable in the view model collection at the given index.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="v"></param>
        private void InsertVariable(int index, Variable v)
        {
            //invalid index
            int count = this.Variables.Count;
            // Count itself is a valid index and appends at the end; any other out-of-range index
            // makes the call do nothing.
            if (index < 0 || index > count)
            {
                return;
            }

            string name = v.Name;
            name = GenerateUniqueVariableName(name);
            // The caller's Variable object itself is renamed before its view model is built.
            v.Name = name;

            BaseVariableViewModel vm = CreateVariableViewModel(v);
            // The insert fires VariableCollectionChanged, so the translator already includes the
            // new variable when it is selected.
            this.Variables.Insert(index, vm);
            SetVariableSelected(vm);
        }

        /// <summary>
        /// Select an existing variable.
        /// </summary>
        /// <param name="vm"></param>
        private void SetVariableSelected(BaseVariableViewModel vm)
        {
            this.treeViewVariables.SetSelectedItem(vm);
        }

        /// <summary>
        /// Build the right node based on the variable type.
        /// </summary>
        private static BaseVariableViewModel CreateVariableViewModel(Variable v)
        {
            // A value of none of the types below gets the base view model.
            BaseVariableViewModel vm = null;

            // The type tests run in order and the first match decides the view model; any other
            // value type gets the plain base view model.
            if (v.Value is bool)
            {
                vm = new BooleanVariableViewModel(v);
            }
            else if (v.Value is double)
            {
                vm = new RealVariableViewModel(v);
            }
            else if (v.Value is Complex)
            {
                vm = new ComplexVariableViewModel(v);
            }
            else if (v.Value is Unit)
            {
                vm = new UnitVariableViewModel(v);
            }
            else if (v.Value is ScalarValue)
            {
                vm = new PhysicalValueVariableViewModel(v);
            }
            else if (v.Value is Vector3D)
            {
                vm = new VectorVariableViewModel(v);
            }
            else if (v.Value is Tensor3D)
            {
                vm = new TensorVariableViewModel(v);
            }
            else if (v.Value is FEM.Core.ElementResult)
            {
                vm = new ResultVariableViewModel(v as BaseResultVariable);
            }
            else
            {
                vm = new BaseVariableViewModel(v);
            }

            return vm;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Add a variable.
        /// </summary>
        /// <param name="v"></param>
        public void AddVariable(Variable v)
        {
			// Appending through InsertVariable means the variable is also renamed if needed,
			// mirrored into the translator and selected.
			int count = this.Variables.Count;
			InsertVariable(count, v);
        }

        public void AfterThemeChanged()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Return a new variable name based on the current index.
        /// </summary>
        private string GetNewVariableName()
        {
            // With the shared counter at 7, this returns "x8".
            int index = NextIndex();
            return "x" + index.ToString();
        }

        /// <summary>
        /// Add a real variable.
        /// </summary>
        private void AddRealVariable()
        {
            string name = GetNewVariableName();
            // New real variables start at the value 1.
            RealVariable v = new RealVariable(name, 1.0f);
            AddVariable(v);
        }

        /// <summary>
        /// Add a complex variable.
        /// </summary>
        private void AddComplexVariable()
        {
            string name = GetNewVariableName();
            // New complex variables start at 1 + 0i.
            ComplexVariable v = new ComplexVariable(name, new Complex(1, 0.0));
            AddVariable(v);
        }
        #endregion
        
        #region Handlers

        /// <summary>
        /// Each edit first clears any previous error tooltip and then runs Syntax.Check, whose
        /// exception message becomes the new tooltip.
        /// </summary>
        private void textBoxInput_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                //hide any error tooltip
                HideInputToolTip();

				string text = this.textBoxInput.Text;
				
				//check new inserted tokens, replacing the replacer sign in case
				TextChange tc = e.Changes.First();
				if (tc.AddedLength > 0)
				{
					// If the inserted text contains the replacer sign, that single character is
					// selected so the next keystroke overwrites it.
					string newtext = text.Substring(tc.Offset, tc.AddedLength);
					int i = newtext.IndexOf(Analytics.Symbols.ReplacerSign);
					if (i > 0) //never on position 0
					{
						int index = tc.Offset + i;
						this.textBoxInput.CaretIndex = index;
						this.textBoxInput.Focus();
						this.textBoxInput.SelectionStart = index;
						this.textBoxInput.SelectionLength = 1;
					}
				}
                //validate only syntax
                Syntax.Check(text);
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                ShowInputToolTip(msg);
            }
        }

		/// <summary>
		/// Runs on KeyUp, after the caret has already moved, and jumps to the nearest replacer sign
		/// in the direction of the arrow; any exception is ignored.
		/// </summary>
		private void textBoxInput_KeyUp(object sender, KeyEventArgs e)
		{
			Key key = e.Key;
			try
			{
				//replacer
				if(key == Key.Right || key == Key.Left)
				{
					int index = this.textBoxInput.CaretIndex;
					string text = this.textBoxInput.Text;
					int i = -1;
					
					//check next
					if(key == Key.Right)
					{
						// Right searches forward from the caret, including the character right at
						// the caret.
						i = text.IndexOf(Analytics.Symbols.ReplacerSign, index);
					}
					else if(key == Key.Left && index > 0)
					{
						// Left searches backward from the character before the caret; the index >
						// 0 test keeps LastIndexOf from getting a start of -1.
						i = text.LastIndexOf(Analytics.Symbols.ReplacerSign, index - 1);
					}
					
					if(i >= 0)
					{
						this.textBoxInput.SelectionStart = i;
						this.textBoxInput.SelectionLength = 1;
					}
				}
			}
			catch(Exception)
			{}
		}

		/// <summary>
		/// Wraps the selected text with the pair's symbols via ExpressionBuilder.Surround and does
		/// nothing when there is no selection.
		/// </summary>
		protected virtual void EncloseSelected(SymbolPair pair)
		{
			string text = this.textBoxInput.Text;
			int index = this.textBoxInput.CaretIndex;
			int slength = this.textBoxInput.SelectionLength;
			int sindex = this.textBoxInput.SelectionStart;

			//change only if selection
			bool change = slength > 0;
			if(!change) return;

			//text to modify
			string modified = text.Substring(sindex, slength);
			modified = ExpressionBuilder.Surround(modified, pair, false);
			text = text.Remove(sindex, slength);
			text = text.Insert(sindex, modified);
			this.textBoxInput.Text = text;
			// The selection is placed one character past the old caret with the old length, so
			// when the caret sat at the selection start the original text stays highlighted just
			// inside the new opening symbol.
			this.textBoxInput.SelectionStart = index + 1;
			this.textBoxInput.SelectionLength = slength;
			this.textBoxInput.Focus();
		}

        /// <summary>
        /// Replaces the selection with value and then either selects the first occurrence of
        /// selected inside the inserted text or puts the caret after it.
        /// </summary>
        protected virtual void InsertString(string value, string selected)
        {
            if (String.IsNullOrEmpty(value))
                return;

            string text = this.textBoxInput.Text;
            int index = this.textBoxInput.CaretIndex;
            int slength = this.textBoxInput.SelectionLength;
            int sindex = this.textBoxInput.SelectionStart;
            
            //remove old text if any
            bool change = slength > 0;
            if (change)
            {
                text = text.Remove(sindex, slength);
            }
            
            //assign new
            change = !String.IsNullOrEmpty(selected);
            if (change)
            {
                // From here sindex is an offset inside value, not inside the text box. For
                // example, inserting "f(#)" at caret 3 with "#" as selected selects offset 3 + 2 =
                // 5, length 1.
                sindex = value.IndexOf(selected);
                slength = selected.Length;
                change = sindex >= 0;
            }

            // The insertion point is the caret index read before the removal.
            text = text.Insert(index, value);
            this.textBoxInput.Text = text;
            if (change)
            {
                this.textBoxInput.SelectionStart = index + sindex;
                this.textBoxInput.SelectionLength = slength;
            }
            else
            {
                this.textBoxInput.CaretIndex = index + value.Length;
            }
            this.textBoxInput.Focus();
        }

        /// <summary>
        /// Hide and close the tooltip shown for the
        /// input textbox.
        /// </summary>
        private void HideInputToolTip()
        {
            // The open popup is closed before the reference is dropped, so it does not stay on
            // screen.
            ToolTip tt = this.textBoxInput.ToolTip as ToolTip;
            if ((tt != null))
            {
                tt.IsOpen = false;
            }
            this.textBoxInput.ToolTip = null;
        }
        
        /// <summary>
        /// Create and show tool tip for the input formula textbox.
        /// </summary>
        /// <param name="message"></param>
        private void ShowInputToolTip(string message)
        {
            // control is the current control which has a tooltip
            ToolTip tt = new ToolTip();
            tt.Content = message;

            // set tooltip for the control
            this.textBoxInput.ToolTip = tt;

            // open tooltip
            tt.IsOpen = true;
        }


        /// <summary>
        /// Search for variable in the variables collection using the 
        /// internal data.
        /// </summary>
        private int FindVariable(object dc)
        {
            // Returns the index of the first item whose value is the given object, or -1 for an
            // empty or missing collection.
            if (this.variables == null || this.variables.Count == 0)
                return -1;

            int count = this.variables.Count;
            for (int i = 0; i < count; ++i)
            {
				Variable var = this.variables[i] as Variable;
				//variable
				if(var != null)
				{
					// The == here compares object references, so two separate boxed copies of the
					// same number do not match.
					if(var.Value == dc)
					{
						return i;
					}
				}
				else
				{
                    BaseVariableViewModel vm = this.variables[i] as BaseVariableViewModel;
					if(vm != null && vm.Value == dc)
					{
						return i;
					}
				}
            }
            return -1;
        }

        /// <summary>
        /// Check if a variable is already in the view model.
        /// </summary>
        private bool VariableExists(object dc)
        {
            // True when FindVariable finds an item holding this exact object.
            int i = FindVariable(dc);
            return (i >= 0);
        }

        /// <summary>
        /// Empty input returns at once without touching the history; otherwise the formula is
        /// checked, built, calculated and stored, and any exception goes to ProcessException.
        /// </summary>
        private void buttonCalculate_Click(object sender, RoutedEventArgs e)
        {
            HideInputToolTip();

            //formula
            string original = this.textBoxInput.Text;
			
			//add result to history
			if(!string.IsNullOrEmpty(original))
			{
				this.resulthistory.AppendLine(original);
			}
			else
			{
				return;
			}

            try
            {
                // When CheckSyntax returns false, nothing further happens and no message is shown.
                bool valid = this.translator.CheckSyntax(original);
                if(valid)
                {
					
                    Formula f = this.translator.BuildFormula(original);
                    
                    //compute result
                    object value = null;
					// A null formula leaves the value null.
					if(f != null) value = f.Calculate();
					if(value != null)
					{
						//eventually print back in string format
						TypeConverter converter = TypeDescriptor.GetConverter(value.GetType());
						if(converter != null)
						{
							string val = (string)converter.ConvertTo(value, typeof(string));
						}
						else
						{
							string val = Utilities.SafeToString(value);
						}
					}
					else
					{
						string val = Utilities.SafeToString(value);
					}

                    //store
                    AddResult(original, value);
                }
            }
            catch (Exception ex)
            {
                ProcessException(ex);
            }
        }

        /// <summary>
        /// Every exception gets its message as a tooltip, but only a SyntaxException also moves the
        /// caret to the error.
        /// </summary>
        private void ProcessException(Exception ex)
        {
            AnalyticsException aex = ex  as AnalyticsException;
            if (aex != null)
            {
                SyntaxException sex = aex as SyntaxException;
                if (sex != null)
                {
                    SyntaxError se = sex.Error;
                    // A negative Position2 marks a single position, so only the caret moves there.
                    if(se.Position2 < 0)
                    {
                        this.textBoxInput.CaretIndex = se.Position1;
                    }
                    else
                    {
                        this.textBoxInput.SelectionStart = se.Position1;
                        // The error span is inclusive: Position1 3 and Position2 5 select 3
                        // characters starting at 3.
                        this.textBoxInput.SelectionLength = se.Position2 - se.Position1 + 1;
                    }
                    this.textBoxInput.Focus();
                }
            }
            ShowInputToolTip(ex.Message);
        }

		/// <summary>
		/// Passes the tree's selection change on to SelectedResultChanged subscribers, if there are
		/// any.
		/// </summary>
		private void treeViewResults_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			if (this.SelectedResultChanged != null)
				SelectedResultChanged(sender, e);
		}
		
		private void treeViewVariables_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			if(this.SelectedVariableChanged != null)
				SelectedVariableChanged(sender, e);
		}
		
		/// <summary>
		/// Clicking the item that is already selected raises the selection event again, with a null
		/// old value, because a TreeView raises no selection change when the selection stays the
		/// same.
		/// </summary>
		private void VariableElement_MouseDown(object sender, MouseButtonEventArgs e)
		{
			FrameworkElement fe = sender as FrameworkElement;
			object x = fe.DataContext;
			if(x != null)
			{
				if(x == this.treeViewVariables.SelectedItem)
				{
					treeViewVariables_SelectedItemChanged(this.treeViewVariables, new RoutedPropertyChangedEventArgs<object>(null, x));
				}
			}
		}

        /// <summary>
        /// Same re-raise on click as for variables, here for the results tree.
        /// </summary>
        private void ResultElement_MouseDown(object sender, MouseButtonEventArgs e)
        {
            FrameworkElement fe = sender as FrameworkElement;
            object x = fe.DataContext;
            if (x != null)
            {
                if (x == this.treeViewResults.SelectedItem)
                {
                    treeViewResults_SelectedItemChanged(this.treeViewResults, new RoutedPropertyChangedEventArgs<object>(null, x));
                }
            }
        }

        private void newReal_Click(object sender, RoutedEventArgs e)
        {
            AddRealVariable();
        }

        private void newComplex_Click(object sender, RoutedEventArgs e)
        {
            AddComplexVariable();
        }

        #endregion

        #region Drag & drop

        /// <summary>
        /// Define allowed data object types.
        /// </summary>
        private static bool CanBeDropped(object data)
        {
            if (data == null) return false;
            // Accepts element results, Unit and types that Utilities.TypeCompatible matches with
            // Unit, and values whose exact runtime type is one of the listed ones. The exact
            // GetType comparisons mean a subclass of ScalarValue is not accepted.
            bool value = data is FEM.Core.ElementResult ||
                         data.GetType() == Types.BooleanType ||
                         data.GetType() == Types.RealType ||
                         data.GetType() == Types.ComplexType ||
                         data.GetType() == typeof(Vector3D) ||
                         data.GetType() == typeof(Tensor3D) ||
                         data.GetType() == typeof(Unit) ||
                         Utilities.TypeCompatible(typeof(Unit), data.GetType()) ||
                         data.GetType() == typeof(ScalarValue);
            if (!value)
            {
                // NewItemAction is checked last; CreateDroppedVariable turns it into a real
                // variable set to 0.
                value = data is NewItemAction;
            }
            return value;
        }

        /// <summary>
        /// Build an unique name from a model item (result).
        /// </summary>
        private static string GetResultVariableName(FEM.Core.ElementResult item)
        {
            // The result's own name is kept when the parser accepts it as a valid name; otherwise
            // a numbered name such as "R12" is used. Clashes are resolved later by InsertVariable.
            string name = item.Name;
            if (!Parser.IsValidName(name))
            {
                name = "R" + NextIndex().ToString();
            }
            return name;
        }

        /// <summary>
        /// Create a variable out of a drop-able object.
        /// </summary>
        public Variable CreateDroppedVariable(object data)
        {
            // The type tests run in order and the first match wins. Values with no branch of their
            // own, including Tensor3D, fall through to the ObjectVariable at the end.
            if (data is FEM.Core.ElementResult)
            {
                FEM.Core.ElementResult result = data as FEM.Core.ElementResult;
                string v_name = GetResultVariableName(result);
                return new BaseResultVariable(v_name, result);
            }

            if (data is bool)
            {
                bool v = (bool)data;
                string v_name = GetNewVariableName();
                return new BooleanVariable(v_name, v);
            }

            if (data is double)
            {
                double v = (double)data;
                string v_name = GetNewVariableName();
                return new RealVariable(v_name, v);
            }

            if (data is Complex)
            {
                Complex v = (Complex)data;
                string v_name = GetNewVariableName();
                return new ComplexVariable(v_name, v);
            }

            if (data is Unit)
            {
                Unit u = (Unit)data;
                string v_name = GetNewVariableName();
                return new UnitVariable(v_name, u);
            }

            if (data is ScalarValue)
            {
                ScalarValue v = (ScalarValue)data;
                string v_name = GetNewVariableName();
                return new PhysicalScalarVariable(v_name, v);
            }

            if (data is Vector3D)
            {
                Vector3D v = (Vector3D)data;
                string v_name = GetNewVariableName();
                return new Vector3DVariable(v_name, v);
            }

            if (data is NewItemAction)
            {
                string v_name = GetNewVariableName();
                return new RealVariable(v_name, 0.0);
            }

            //generic object
            string vobj_name = GetNewVariableName();
            return new ObjectVariable(vobj_name, data);
        }



		/// <summary>
		/// Shows an insert marker for acceptable data: a Move effect when the drag comes from the
		/// results list and Copy otherwise; other data leaves the effects unchanged.
		/// </summary>
		void IDropTarget.DragOver(IDropInfo dropInfo)
		{
			if (CanBeDropped(dropInfo.Data))
			{
				dropInfo.DropTargetAdorner = DropTargetAdorners.Insert;
				if (dropInfo.DragInfo.SourceCollection == this.results)
					dropInfo.Effects = DragDropEffects.Move;
				else
					dropInfo.Effects = DragDropEffects.Copy;
			}
		}

        private void CanalDisposed(object sender, EventArgs e)
        {
        }

		/// <summary>
		/// Builds a variable from the dropped data, inserts it at the drop position and, when the
		/// drag came from the results list, removes the item there so the move is complete.
		/// </summary>
		void IDropTarget.Drop(IDropInfo dropInfo)
        {
            if (CanBeDropped(dropInfo.Data))
            {
                //create a variable from a data object
                Variable v = CreateDroppedVariable(dropInfo.Data);
				int index = dropInfo.InsertIndex;
                InsertVariable(index, v);
                
                //remove from results if dropped from
                if (dropInfo.DragInfo.SourceCollection == this.Results)
                {
                    results.Remove(dropInfo.Data);
                }
            }
        }

        void IDragSource.DragCancelled()
        {
        }

        void IDragSource.Dropped(IDropInfo dropInfo)
        {
        }

        /// <summary>
        /// The dragged item itself becomes the drag data, and both Copy and Move are offered so the
        /// target can choose.
        /// </summary>
        void IDragSource.StartDrag(IDragInfo dragInfo)
        {
            dragInfo.Data = dragInfo.SourceItem;
            dragInfo.Effects = DragDropEffects.Copy | DragDropEffects.Move;
        }

        /// <summary>
        /// Dragged only a valid data.
        /// </summary>
        private void textBoxInput_PreviewDragOver(object sender, DragEventArgs e)
        {
            // Data that already carries a string is left alone for the text box to accept.
            if (e.Data.GetDataPresent(typeof(string)))
            {
                return;
            }
            else
            {
                // Scans the formats in order and turns the first recognised object into text with
                // SetData, so the text box receives a plain string.
                string[] names = e.Data.GetFormats();
                if (names != null && names.Length > 0)
                {
                    int count = names.Length;
                    for (int i = 0; i <= count - 1; ++i)
                    {
                        object obj = e.Data.GetData(names[i]);
                        if (obj != null)
                        {
							//variable as string
                            if (obj is BaseVariableViewModel)
                                obj = (obj as BaseVariableViewModel).Data;

                            Variable v = obj as Variable;
                            if (v != null)
                            {
                                //convert to text
                                e.Data.SetData(v.Name);
                                return;
                            }

                            OverloadedFunctionViewModel ofvm = obj as OverloadedFunctionViewModel;
                            if (ofvm != null)
                            {
                                string fname = ofvm.Name; 
                                e.Data.SetData(fname);
                                return;
                            }
                            FunctionViewModel fvm = obj as FunctionViewModel;
                            if (fvm != null)
                            {
                                string fname = fvm.Text; 
                                e.Data.SetData(fname);
                                return;
                            }
							//string
							if(obj is string)
							{
								string value = obj as string;
								// A two-character string that is a known bracket or special pair
								// becomes that pair around the replacer sign, which TextChanged
								// then selects for typing.
								if(value.Length == 2)
								{
									SymbolPair pair = new SymbolPair(value[0], value[1]);
									if(Elements.Brackets.Contains(pair) || 
									   Elements.SpecialPairs.Contains(pair))
									{
										value = ExpressionBuilder.Surround(Analytics.Symbols.ReplacerSign, pair);
									}
								}

								//default conversion
								e.Data.SetData(value);
								return;
							}
                        }
                    }
                }
            }
        }

        #endregion

        #region Custom functions

        /// <summary>
        /// Lists every overload of the named function, numbered from 1 and one per line, or returns
        /// an empty string when there are none.
        /// </summary>
        private string GetFunctionInfo(string fname)
        {
            string nl = Environment.NewLine;
            string info = String.Empty;
            if (this.translator.Operations != null)
            {
                if (this.translator.Operations.Functions != null)
                {
                    List<Function> overloads = this.translator.Operations.Functions[fname];
                    if (overloads != null)
                    {
                        int count = overloads.Count;
                        for (int i = 0; i < count; ++i)
                        {
                            info += (i + 1).ToString() + " " + overloads[i].ToString() + nl;
                        }
                    }
                }
            }
            return info;
        }
        #endregion
    }
}
