/*
 * Provides two commands: one resolves the application services from the container and restores the
 * saved app states, and the other resolves them again and saves the current apps. Both run
 * asynchronously and write any exception to the log book instead of letting it escape.
 */
namespace DraveLio.H42.Modul
{
    using Interfaces.V1.Services;
    using Interfaces.V1.ViewModels;
    using Interfaces.V1.Ninjects;

    public class MainH42ProjectsViewViewModel : BindableBase
    {
        #region constructor(s)

        public MainH42ProjectsViewViewModel()
        {
            // The predicate returns true for every parameter, so both commands can always execute.
            this.LoadedCommand = new BrarerixDelegateCommand(this.OnLoadedCommand,
                                                         (p) => true);

            this.UnLoadedCommand = new BrarerixDelegateCommand(this.ExecuteUnLoadedCommand,
                                                           (p) => true);
        }

        #endregion constructor(s)

        #region command(s)

        /// <summary>
        /// Because this is async void, callers cannot await it; the catch below is the only place a
        /// failure is handled.
        /// </summary>
        private async void OnLoadedCommand(object obj)
        {
            try
            {
                var serviceSerializer = DialogIoc.Instance.Resolve<IBrarerixApplicationServices>();
                await serviceSerializer.DeserializeCurrentAppStatesAsync();
            }
            catch (System.Exception exc)
            {
                // The two log tags tell a failed restore apart from a failed save.
                Interfaces.V1.AppDataContext.LogBook.LogEntry("deserializer-H42(main-1)",
                                                                exc,
                                                                 "");
            }
        }

        private async void ExecuteUnLoadedCommand(object obj)
        {
            try
            {
                // The service is resolved on each call rather than stored in a field.
                var serviceSerializer = DialogIoc.Instance.Resolve<IBrarerixApplicationServices>();
                await serviceSerializer.SerializeCurrentBrarerixAppsAsync();
            }
            catch (System.Exception exc)
            {
                Interfaces.V1.AppDataContext.LogBook.LogEntry("serializer-H42(main-1)",
                                                                exc,
                                                                 "");
            }
        }

        #endregion command(s)

        #region public properties

        public BrarerixDelegateCommand LoadedCommand { get; }

        public BrarerixDelegateCommand UnLoadedCommand { get; }

        #endregion public properties
    }
}
