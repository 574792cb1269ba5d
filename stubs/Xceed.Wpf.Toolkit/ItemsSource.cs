// Stand-in for Xceed.Wpf.Toolkit (NuGet package Extended.Wpf.Toolkit): the PropertyGrid items-source
// contract (IItemsSource, ItemCollection, Item) that FEMPOSTPRO's PalettBrushItemsSource implements.
using System.Collections.Generic;

namespace Xceed.Wpf.Toolkit.PropertyGrid.Attributes
{
    /// <summary>
    /// Supplies the values a property grid offers for a property.
    /// </summary>
    public interface IItemsSource
    {
        /// <summary>
        /// The offered values with their display names.
        /// </summary>
        ItemCollection GetValues();
    }

    /// <summary>
    /// One offered value and the name shown for it.
    /// </summary>
    public class Item
    {
        /// <summary>
        /// Name shown in the editor.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Value assigned when chosen.
        /// </summary>
        public object Value { get; set; }
    }

    /// <summary>
    /// The values of an items source, in the order added.
    /// </summary>
    public class ItemCollection : List<Item>
    {
        /// <summary>
        /// Adds a value shown under the given name.
        /// </summary>
        public void Add(object value, string displayName)
        {
            Add(new Item { DisplayName = displayName, Value = value });
        }
    }
}
