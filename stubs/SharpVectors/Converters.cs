// Stands in for SharpVectors, namespace SharpVectors.Converters, which a view imports without using a
// type from it: one empty class, so the namespace exists.
namespace SharpVectors.Converters
{
    public class SvgViewbox : System.Windows.Controls.Viewbox
    {
    }
}
