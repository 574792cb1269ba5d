// Stand-in for GongSolutions.Wpf.DragDrop: the drag and drop interfaces and the attached
// properties (IsDragSource, IsDropTarget, DragHandler, DropHandler) that FEMPOSTPRO's FEMCALC and
// its XAML use. It drags items out of an ItemsControl and drops them on an ItemsControl through
// the handlers, showing an insertion line.
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Documents;
using System.Windows.Media;

namespace GongSolutions.Wpf.DragDrop
{
    /// <summary>
    /// What is being dragged.
    /// </summary>
    public interface IDragInfo
    {
        /// <summary>
        /// The data to drag; a drag starts only when set with effects other than None.
        /// </summary>
        object Data { get; set; }

        /// <summary>
        /// The allowed effects.
        /// </summary>
        DragDropEffects Effects { get; set; }

        /// <summary>
        /// The item the drag started on.
        /// </summary>
        object SourceItem { get; }

        /// <summary>
        /// The items source of the control the drag started in.
        /// </summary>
        IEnumerable SourceCollection { get; }
    }

    /// <summary>
    /// Where and what is being dropped.
    /// </summary>
    public interface IDropInfo
    {
        /// <summary>
        /// The dragged data.
        /// </summary>
        object Data { get; }

        /// <summary>
        /// The drag's information; for a drag from outside the source members are null.
        /// </summary>
        IDragInfo DragInfo { get; }

        /// <summary>
        /// Index in the target's items at which the drop inserts.
        /// </summary>
        int InsertIndex { get; }

        /// <summary>
        /// Adorner type to show, e.g. DropTargetAdorners.Insert; null shows none.
        /// </summary>
        Type DropTargetAdorner { get; set; }

        /// <summary>
        /// The effect the target accepts; None refuses the drop.
        /// </summary>
        DragDropEffects Effects { get; set; }
    }

    /// <summary>
    /// Handles drags out of a drag source.
    /// </summary>
    public interface IDragSource
    {
        /// <summary>
        /// Fills dragInfo.Data and Effects to let the drag start.
        /// </summary>
        void StartDrag(IDragInfo dragInfo);

        /// <summary>
        /// Called after a successful drop.
        /// </summary>
        void Dropped(IDropInfo dropInfo);

        /// <summary>
        /// Called when the drag ends without a drop.
        /// </summary>
        void DragCancelled();
    }

    /// <summary>
    /// Handles drops on a drop target.
    /// </summary>
    public interface IDropTarget
    {
        /// <summary>
        /// Sets Effects (and an adorner) when the data may be dropped.
        /// </summary>
        void DragOver(IDropInfo dropInfo);

        /// <summary>
        /// Performs the drop.
        /// </summary>
        void Drop(IDropInfo dropInfo);
    }

    /// <summary>
    /// Adorner types for IDropInfo.DropTargetAdorner.
    /// </summary>
    public static class DropTargetAdorners
    {
        /// <summary>
        /// A line at the insertion point.
        /// </summary>
        public static Type Insert { get { return typeof(DropTargetInsertionAdorner); } }
    }

    /// <summary>
    /// Draws a line across the target at the insertion point.
    /// </summary>
    public class DropTargetInsertionAdorner : Adorner
    {
        private readonly double y;

        /// <summary>
        /// A line at height y of the adorned element.
        /// </summary>
        public DropTargetInsertionAdorner(UIElement adornedElement, double y) : base(adornedElement)
        {
            this.y = y;
            IsHitTestVisible = false;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            drawingContext.DrawLine(new Pen(Brushes.Gray, 2), new Point(0, y), new Point(AdornedElement.RenderSize.Width, y));
        }
    }

    internal class DragInfo : IDragInfo
    {
        public object Data { get; set; }
        public DragDropEffects Effects { get; set; }
        public object SourceItem { get; set; }
        public IEnumerable SourceCollection { get; set; }
        public IDragSource Handler;
    }

    internal class DropInfo : IDropInfo
    {
        public object Data { get; set; }
        public IDragInfo DragInfo { get; set; }
        public int InsertIndex { get; set; }
        public Type DropTargetAdorner { get; set; }
        public DragDropEffects Effects { get; set; }
        public double InsertY;
    }

    /// <summary>
    /// Attached properties that make ItemsControls drag sources and drop targets.
    /// </summary>
    public static class DragDrop
    {
        /// <summary>
        /// Format under which the dragged data travels in the DataObject.
        /// </summary>
        public static readonly DataFormat DataFormat = DataFormats.GetDataFormat("GongSolutions.Wpf.DragDrop");

        public static readonly DependencyProperty IsDragSourceProperty = DependencyProperty.RegisterAttached(
            "IsDragSource", typeof(bool), typeof(DragDrop), new UIPropertyMetadata(false, IsDragSourceChanged));
        public static readonly DependencyProperty IsDropTargetProperty = DependencyProperty.RegisterAttached(
            "IsDropTarget", typeof(bool), typeof(DragDrop), new UIPropertyMetadata(false, IsDropTargetChanged));
        public static readonly DependencyProperty DragHandlerProperty = DependencyProperty.RegisterAttached(
            "DragHandler", typeof(IDragSource), typeof(DragDrop));
        public static readonly DependencyProperty DropHandlerProperty = DependencyProperty.RegisterAttached(
            "DropHandler", typeof(IDropTarget), typeof(DragDrop));

        /// <summary>Whether items can be dragged out of the element.</summary>
        public static bool GetIsDragSource(UIElement target) { return (bool)target.GetValue(IsDragSourceProperty); }
        /// <summary>Sets whether items can be dragged out of the element.</summary>
        public static void SetIsDragSource(UIElement target, bool value) { target.SetValue(IsDragSourceProperty, value); }
        /// <summary>Whether data can be dropped on the element.</summary>
        public static bool GetIsDropTarget(UIElement target) { return (bool)target.GetValue(IsDropTargetProperty); }
        /// <summary>Sets whether data can be dropped on the element.</summary>
        public static void SetIsDropTarget(UIElement target, bool value) { target.SetValue(IsDropTargetProperty, value); }
        /// <summary>The element's drag handler; without one the dragged data is the item itself.</summary>
        public static IDragSource GetDragHandler(UIElement target) { return (IDragSource)target.GetValue(DragHandlerProperty); }
        /// <summary>Sets the element's drag handler.</summary>
        public static void SetDragHandler(UIElement target, IDragSource value) { target.SetValue(DragHandlerProperty, value); }
        /// <summary>The element's drop handler; without one nothing is dropped.</summary>
        public static IDropTarget GetDropHandler(UIElement target) { return (IDropTarget)target.GetValue(DropHandlerProperty); }
        /// <summary>Sets the element's drop handler.</summary>
        public static void SetDropHandler(UIElement target, IDropTarget value) { target.SetValue(DropHandlerProperty, value); }

        private static Point dragStart;
        private static DragInfo pending;
        private static DragInfo current;
        private static Adorner adorner;

        private static void IsDragSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UIElement element = (UIElement)d;
            element.PreviewMouseLeftButtonDown -= SourceMouseDown;
            element.PreviewMouseMove -= SourceMouseMove;
            if ((bool)e.NewValue)
            {
                element.PreviewMouseLeftButtonDown += SourceMouseDown;
                element.PreviewMouseMove += SourceMouseMove;
            }
        }

        private static void IsDropTargetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UIElement element = (UIElement)d;
            element.DragOver -= TargetDragOver;
            element.DragLeave -= TargetDragLeave;
            element.Drop -= TargetDrop;
            element.AllowDrop = (bool)e.NewValue;
            if ((bool)e.NewValue)
            {
                element.DragOver += TargetDragOver;
                element.DragLeave += TargetDragLeave;
                element.Drop += TargetDrop;
            }
        }

        private static void SourceMouseDown(object sender, MouseButtonEventArgs e)
        {
            ItemsControl control = sender as ItemsControl;
            pending = null;
            if (control == null) return;
            DependencyObject container = ItemsControl.ContainerFromElement(control, e.OriginalSource as DependencyObject);
            if (container == null) return;
            TreeViewItem tvi = FindTreeViewItem(e.OriginalSource as DependencyObject);
            object item = tvi != null ? tvi.DataContext : control.ItemContainerGenerator.ItemFromContainer(container);
            dragStart = e.GetPosition(control);
            pending = new DragInfo { SourceItem = item, SourceCollection = control.ItemsSource ?? control.Items };
        }

        private static TreeViewItem FindTreeViewItem(DependencyObject d)
        {
            while (d != null && !(d is TreeViewItem))
            {
                d = d is Visual ? VisualTreeHelper.GetParent(d) : LogicalTreeHelper.GetParent(d);
            }
            return d as TreeViewItem;
        }

        private static void SourceMouseMove(object sender, MouseEventArgs e)
        {
            UIElement source = (UIElement)sender;
            if (pending == null || e.LeftButton != MouseButtonState.Pressed) return;
            Vector moved = e.GetPosition(source) - dragStart;
            if (Math.Abs(moved.X) < SystemParameters.MinimumHorizontalDragDistance &&
                Math.Abs(moved.Y) < SystemParameters.MinimumVerticalDragDistance) return;

            DragInfo info = pending;
            pending = null;
            IDragSource handler = GetDragHandler(source);
            info.Handler = handler;
            if (handler != null)
            {
                handler.StartDrag(info);
            }
            else
            {
                info.Data = info.SourceItem;
                info.Effects = DragDropEffects.Copy | DragDropEffects.Move;
            }
            if (info.Data == null || info.Effects == DragDropEffects.None) return;

            current = info;
            try
            {
                DragDropEffects result = System.Windows.DragDrop.DoDragDrop(source, new DataObject(DataFormat.Name, info.Data), info.Effects);
                if (result == DragDropEffects.None && handler != null) handler.DragCancelled();
            }
            finally
            {
                current = null;
            }
        }

        private static DropInfo CreateDropInfo(object sender, DragEventArgs e)
        {
            ItemsControl control = sender as ItemsControl;
            DropInfo info = new DropInfo();
            info.Data = e.Data.GetDataPresent(DataFormat.Name) ? e.Data.GetData(DataFormat.Name) : e.Data.GetData(e.Data.GetFormats()[0]);
            info.DragInfo = current ?? new DragInfo();
            info.InsertIndex = control != null ? control.Items.Count : 0;
            if (control != null && control.Items.Count > 0)
            {
                FrameworkElement last = control.ItemContainerGenerator.ContainerFromIndex(control.Items.Count - 1) as FrameworkElement;
                if (last != null) info.InsertY = last.TranslatePoint(new Point(0, last.ActualHeight), control).Y;
                DependencyObject container = ItemsControl.ContainerFromElement(control, e.OriginalSource as DependencyObject);
                FrameworkElement fe = container as FrameworkElement;
                if (fe != null)
                {
                    int index = control.ItemContainerGenerator.IndexFromContainer(container);
                    Point p = e.GetPosition(fe);
                    bool after = p.Y > fe.ActualHeight / 2;
                    info.InsertIndex = after ? index + 1 : index;
                    info.InsertY = fe.TranslatePoint(new Point(0, after ? fe.ActualHeight : 0), control).Y;
                }
            }
            return info;
        }

        private static void TargetDragOver(object sender, DragEventArgs e)
        {
            UIElement target = (UIElement)sender;
            IDropTarget handler = GetDropHandler(target);
            DropInfo info = CreateDropInfo(sender, e);
            if (handler != null) handler.DragOver(info);
            RemoveAdorner();
            if (info.DropTargetAdorner == typeof(DropTargetInsertionAdorner) && info.Effects != DragDropEffects.None)
            {
                AdornerLayer layer = AdornerLayer.GetAdornerLayer(target);
                if (layer != null)
                {
                    adorner = new DropTargetInsertionAdorner(target, info.InsertY);
                    layer.Add(adorner);
                }
            }
            e.Effects = info.Effects;
            e.Handled = true;
        }

        private static void TargetDragLeave(object sender, DragEventArgs e)
        {
            RemoveAdorner();
        }

        private static void TargetDrop(object sender, DragEventArgs e)
        {
            RemoveAdorner();
            UIElement target = (UIElement)sender;
            IDropTarget handler = GetDropHandler(target);
            DropInfo info = CreateDropInfo(sender, e);
            if (handler != null)
            {
                handler.DragOver(info);
                if (info.Effects != DragDropEffects.None)
                {
                    handler.Drop(info);
                    if (current != null && current.Handler != null) current.Handler.Dropped(info);
                }
            }
            e.Effects = info.Effects;
            e.Handled = true;
        }

        private static void RemoveAdorner()
        {
            if (adorner != null)
            {
                AdornerLayer layer = AdornerLayer.GetAdornerLayer(adorner.AdornedElement);
                if (layer != null) layer.Remove(adorner);
                adorner = null;
            }
        }
    }
}
