using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Extension.ViewModel
{
    /// <summary>
    /// The tool tips of the main window whose look follows the state of the program; the status
    /// bar one shows the severity of the message in the status bar.
    /// </summary>
    public class AppToolTipModel : BindableBase
    {
        public ToolTipMessage ToolTipBrarerixStatusBar { get; } = new ToolTipMessage();
    }
}
