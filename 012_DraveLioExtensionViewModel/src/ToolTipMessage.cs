using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Extension.ViewModel
{
    /// <summary>
    /// A tool tip that shows a message with its severity.
    /// </summary>
    public class ToolTipMessage : BindableBase
    {
        private EErrorSeverity m_messageSeverity = EErrorSeverity.Info;

        public EErrorSeverity MessageSeverity
        {
            get => m_messageSeverity;
            set => SetProperty(ref m_messageSeverity, value);
        }
    }
}
