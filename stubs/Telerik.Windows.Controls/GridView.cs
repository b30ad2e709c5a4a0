// Stands in for Telerik UI for WPF, namespace Telerik.Windows.Controls.GridView: the grid view's
// event arguments and row details mode.
using System;

namespace Telerik.Windows.Controls.GridView
{
    public class GridViewDataLoadingEventArgs : EventArgs
    {
    }

    /// <summary>Same values as the WPF data grid's row details mode.</summary>
    public enum GridViewRowDetailsVisibilityMode
    {
        Visible = 1,
    }
}
