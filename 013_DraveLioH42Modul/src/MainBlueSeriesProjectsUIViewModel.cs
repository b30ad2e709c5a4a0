/*
 * Restores saved application state when a view loads and saves it when the view unloads, using
 * services resolved from DialogIoc on each call and logging any failure instead of rethrowing it.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using System;

namespace DraveLio.H42.Modul
{
    public class MainBlueSeriesProjectsUIViewModel : BindableBase
    {
        public MainBlueSeriesProjectsUIViewModel()
        {
            // Both can-execute predicates return true, so the commands are always enabled.
            LoadedCommand = new BrarerixDelegateCommand(OnLoadedCommand, (p) => { return true; });
            UnLoadedCommand = new BrarerixDelegateCommand(ExecuteUnLoadedCommand, (p) => { return true; });
        }
        public BrarerixDelegateCommand LoadedCommand { get; }
        public BrarerixDelegateCommand UnLoadedCommand { get; }

        async void ExecuteUnLoadedCommand(object obj)
        {
            try
            {
                // The service is resolved when the command runs, not in the constructor.
                await DialogIoc.Instance.Resolve<IBrarerixApplicationServices>()!.SerializeCurrentBrarerixAppsAsync();

            }
            catch (Exception ex)
            {

                Interfaces.V1.BrarerixLogger.LogBook.LogEntry("serializer-H42(main-1)", ex);
            }
        }

        async void OnLoadedCommand(object obj)
        {
            try
            {
                // Runs before the global settings load; if it throws, the settings load is skipped
                // and only one log entry is written.
                await DialogIoc.Instance.Resolve<IBrarerixApplicationServices>()!.DeserializeCurrentAppStatesAsync();
                await serviceRepository.DeSerializeGlobalAppSettingsAsync(AppDataContext.BrarerixApp);

            }
            catch (Exception ex)
            {
                Interfaces.V1.BrarerixLogger.LogBook.LogEntry("deserializer-H42(main-1)", ex);
            }
        }

        /// <summary>
        /// No caching: each access resolves the service from the container again.
        /// </summary>
        private  IBrarerixAppSerializerService serviceRepository
        {
            get { return DialogIoc.Instance.Resolve<IBrarerixAppSerializerService>()!; }
        }

    }
}
