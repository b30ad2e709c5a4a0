using DraveLio.BarCharts.Utilities.barchartviews;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.ViewsServices;
using Ninject.Modules;


namespace DraveLio.BarCharts.Utilities.DIModules
{
	/// <summary>
	/// Binds the main bar chart tab view as a singleton
	/// </summary>
	public class TabItemMainBartTelerikViewModule : NinjectModule
    {
        public override void Load()
        {
            // Registers on DialogIoc.Instance in singleton scope, so every resolve returns one
            // shared tab view and view model.
            DialogIoc.Instance.Bind<ITabItemMainBartTelerikView>().To<TabItemMainBartTelerikView>().InSingletonScope();
        }

    }
}
