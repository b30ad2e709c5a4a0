// Stands in for the Telerik.Reporting.Processing and Telerik.Reporting.XmlSerialization namespaces, which
// report files import without using a type from them.
namespace Telerik.Reporting.Processing
{
    internal static class NamespaceMarker { }
}

namespace Telerik.Reporting.XmlSerialization
{
    internal static class NamespaceMarker { }
}
