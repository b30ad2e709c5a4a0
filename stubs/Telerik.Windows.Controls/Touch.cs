// Stands in for Telerik UI for WPF, namespace Telerik.Windows.Input.Touch: the switch that turns the
// controls' touch handling off.
namespace Telerik.Windows.Input.Touch
{
    public static class TouchManager
    {
        public static bool IsTouchEnabled { get; set; } = true;
    }
}
