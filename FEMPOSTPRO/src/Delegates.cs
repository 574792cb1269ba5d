using Analytics;
using FEM.Core;
using System.Windows.Controls;

namespace FEMPOSTPRO
{
    /// <summary>
    /// binding data delegate
    /// </summary>
    public delegate object ObjectGetter();
    /// <summary>
    /// Callback that reports the newly selected object to its listener.
    /// </summary>
    public delegate void SelectedObjectChanged(object selected);
}
