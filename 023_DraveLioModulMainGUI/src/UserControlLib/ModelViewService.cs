using System.Windows;
using System.Windows.Media;

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    /// <summary>
    /// Finds elements in the visual tree of a view.
    /// </summary>
    public static class ModelViewService
    {
        /// <summary>
        /// The element itself or its nearest visual parent of the given type; null if there is none.
        /// </summary>
        public static T FindAnchestor<T>(DependencyObject current) where T : DependencyObject
        {
            while (current != null && !(current is T))
            {
                current = current is Visual ? VisualTreeHelper.GetParent(current) : LogicalTreeHelper.GetParent(current);
            }
            return current as T;
        }
    }
}
