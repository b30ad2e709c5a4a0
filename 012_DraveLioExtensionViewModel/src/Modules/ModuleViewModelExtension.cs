/*
 * Ninject module whose Load binds IDraveLioProStatesService to DraveLioProStatesService in the
 * shared DialogIoc container rather than in the module's own kernel.
 */
using DraveLio.Extension.ViewModel.Services;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using Ninject.Modules;

namespace DraveLio.Extension.ViewModel.Modules
{
	public class ModuleViewModelExtension: NinjectModule
	{
		public override void Load()
		{ 
			DialogIoc.Instance.Bind<IDraveLioProStatesService>().To<DraveLioProStatesService>();
		}  
	}
}
