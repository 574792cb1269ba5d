using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Analytics;
using Analytics.Functions;

namespace FEMPOSTPRO
{
    /// <summary>
    /// A function name with its overloads, as shown in the function tree.
    /// </summary>
    public class OverloadedFunctionViewModel
    {
        /// <summary>
        /// One entry per overload of the named function.
        /// </summary>
        public OverloadedFunctionViewModel(string name, List<Function> overloads)
        {
            Name = name;
            Overloads = overloads.Select(f => new FunctionViewModel(f)).ToList();
        }

        /// <summary>
        /// The function's name; dragged into the formula it is inserted as is.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// The overloads.
        /// </summary>
        public List<FunctionViewModel> Overloads { get; private set; }
    }

    /// <summary>
    /// One overload of a function, as shown in the function tree.
    /// </summary>
    public class FunctionViewModel
    {
        /// <summary>
        /// Wraps the overload.
        /// </summary>
        public FunctionViewModel(Function f)
        {
            Text = f.ToString();
        }

        /// <summary>
        /// The overload's description; dragged into the formula it is inserted as is.
        /// </summary>
        public string Text { get; private set; }
    }

    /// <summary>
    /// Tree of the translator's functions by name and overload; its items can be dragged into FEMCALC's formula box.
    /// </summary>
    public class FunctionTree : UserControl
    {
        private readonly TreeView tree = new TreeView();

        /// <summary>
        /// An empty tree; AssignFunctions fills it.
        /// </summary>
        public FunctionTree()
        {
            HierarchicalDataTemplate overloaded = new HierarchicalDataTemplate(typeof(OverloadedFunctionViewModel));
            overloaded.ItemsSource = new Binding("Overloads");
            overloaded.VisualTree = TextFactory("Name");
            DataTemplate single = new DataTemplate(typeof(FunctionViewModel));
            single.VisualTree = TextFactory("Text");
            this.tree.Resources.Add(new DataTemplateKey(typeof(OverloadedFunctionViewModel)), overloaded);
            this.tree.Resources.Add(new DataTemplateKey(typeof(FunctionViewModel)), single);
            GongSolutions.Wpf.DragDrop.DragDrop.SetIsDragSource(this.tree, true);
            this.Content = this.tree;
        }

        private static FrameworkElementFactory TextFactory(string path)
        {
            FrameworkElementFactory text = new FrameworkElementFactory(typeof(TextBlock));
            text.SetBinding(TextBlock.TextProperty, new Binding(path));
            return text;
        }

        /// <summary>
        /// Shows the functions by name, sorted, each with its overloads.
        /// </summary>
        public void AssignFunctions(FunctionSet functions)
        {
            this.tree.ItemsSource = functions.Names.Select(n => new OverloadedFunctionViewModel(n, functions[n])).ToList();
        }
    }
}
