// Stands in for Telerik UI for WinForms, Telerik.WinControls.UI.RadChartView: the WinForms chart
// control the view state keeps a reference to. A plain WinForms control.
namespace Telerik.WinControls.UI
{
    public class RadChartView : System.Windows.Forms.Control
    {
    }
}
