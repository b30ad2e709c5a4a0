// Stands in for Telerik UI for WPF namespaces that the parts import without using a type from them
// (Telerik.Windows.Data, Telerik.Windows.Controls.Navigation): one empty class each, so the
// namespace exists.
namespace Telerik.Windows.Data
{
    public static class QueryableExtensions
    {
    }
}

namespace Telerik.Windows.Controls.Navigation
{
    public static class RadWindowInteropHelper
    {
    }
}
