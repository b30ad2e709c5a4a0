/*
 * Registers the chart-diagram and measurement-data export service interfaces with their
 * implementations when Ninject loads this module.
 */
using DraveLio.Charts.Utilities.Services;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using Ninject.Modules;

namespace DraveLio.Charts.Utilities.DIModules
{
    public class ShowExternalChartMainModule : NinjectModule
    {
        public override void Load()
        {
            // Bindings go to the shared DialogIoc container, not this module's own kernel.
            DialogIoc.Instance.Bind<IShowExternalChartDiagramService>().To<ShowExternalChartDiagramService>();
            DialogIoc.Instance.Bind<IExportMessdatenService>().To<ExportMessdatenService>();
        }
    }
}
