using DraveLio.Extension.Utilities.Formular;
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Core.UserControls.Library.ChargeViews
{
    /// <summary>
    /// View model of TabPageProjectChargeView: OnLoaded fills the page with the measuring-mode
    /// settings of the page's application.
    /// </summary>
    public class TabPageProjectChargeViewModel : BindableBase
    {
        private readonly TabPageProjectChargeView _view;

        public TabPageProjectChargeViewModel(TabPageProjectChargeView view)
        {
            _view = view;
            OnLoaded = new BrarerixDelegateCommand(p =>
            {
                if (_view.BrarerixApp != null && _view.mainBorder.Child == null)
                {
                    _view.mainBorder.Child = new UIMessModusSettings(_view.BrarerixApp);
                }
            }, p => true);
        }

        public BrarerixDelegateCommand OnLoaded { get; }
    }
}
