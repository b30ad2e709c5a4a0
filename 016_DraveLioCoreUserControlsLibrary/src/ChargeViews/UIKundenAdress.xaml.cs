using System.Windows.Controls;

namespace DraveLio.Core.UserControls.Library.ChargeViews
{
    /// <summary>
    /// Client address of the project being edited (TempNewProject of the main view model).
    /// </summary>
    public partial class UIKundenAdress : UserControl
    {
        public UIKundenAdress()
        {
            InitializeComponent();
        }

        public static UIKundenAdress CreateInstance()
        {
            return new UIKundenAdress();
        }
    }
}
