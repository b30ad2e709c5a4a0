/*
 * Binds IHydrometteUSBComService to HydrometteUSBComService on the shared DialogIoc.Instance
 * container, not this module's own kernel, when Ninject loads it.
 */
using DraveLio.Interfaces.V1.Ninjects;
using Ninject.Modules;

namespace DraveLio.Communication.DIModules
{
    public class ToolbarFooterHydrometteUsbModule:NinjectModule
    {
      
        public override void Load()
        {
            DialogIoc.Instance.Bind<IHydrometteUSBComService>().To<HydrometteUSBComService>();
        }
    }
}
