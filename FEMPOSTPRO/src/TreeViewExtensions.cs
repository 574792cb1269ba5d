using System.Windows.Controls;

namespace FEMPOSTPRO
{
    /// <summary>
    /// Helpers for TreeView.
    /// </summary>
    public static class TreeViewExtensions
    {
        /// <summary>
        /// Selects a top-level item of the tree, generating its container first if needed.
        /// </summary>
        public static void SetSelectedItem(this TreeView tree, object item)
        {
            TreeViewItem container = tree.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
            if (container == null)
            {
                tree.UpdateLayout();
                container = tree.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
            }
            if (container != null)
            {
                container.IsSelected = true;
                container.BringIntoView();
            }
        }
    }
}
