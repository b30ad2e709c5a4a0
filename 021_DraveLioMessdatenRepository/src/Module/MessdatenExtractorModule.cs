/*
 * When Ninject loads this module, it registers the measurement-data extractor services and the
 * project metadata repository on the shared DialogIoc container, mapping each interface to its
 * concrete class.
 */
using DraveLio.Interfaces.V1.MessDaten;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Messdaten.Repository.Services;
using DraveLio.Model.Repository;
using Ninject.Modules;

namespace DraveLio.Messdaten.Repository.Module
{
    public class MessdatenExtractorModule : NinjectModule
    {
        public override void Load()
        {
            DialogIoc.Instance.Bind<IChargeMessdatenExtractorService>().To<ChargeMessDataExtractorService>();
            // ChargeMessDataExtractorService is also bound to a second interface here, so
            // consumers of either interface get that class.
            DialogIoc.Instance.Bind<IChargeMessDataExtractor>().To<ChargeMessDataExtractorService>();
            DialogIoc.Instance.Bind<IMessdatenExtractorService>().To<MessdatenExtractorService>();
            DialogIoc.Instance.Bind<IProjectMetaRepository>().To<BrarerixProjectMetaRepository>();
        }
    }
}
