namespace DraveLio.Interfaces.V1.PlugIn
{
    using System.Collections.Generic;
    using DraveLio.Interfaces.V1.LogBook;

    /// <summary>
    /// General interface for a C_CORE Plug-ins.
    /// </summary>
    public interface IPlugin
    {
   /// <summary>
   /// Returns the Plug-ins API. Derive from the PlugInAPIBase
   /// class and return the corresponding interface.
   /// </summary>
   /// <typeparam name="T">Add your typ here</typeparam>
   /// <returns>The app-plugins APIs.</returns>
    T GetAPI<T>() where T : class, IPlugin;

        /// <summary>
        /// Initializes the specified C_CORE.
        /// </summary>
        /// <param name="cCore">The C_CORE.</param>
        void Initialize(ICoreBase cCore);

        /// <summary>
        /// Selfs the test.
        /// </summary>
        /// <param name="cErrorList">The c_error_list.</param>
        /// <returns><c>true</c> if no error occured, <c>false</c> otherwise.</returns>
    bool SelfTest(out ICollection<ILogbookEntryBase> cErrorList);

        /// <summary>
        /// This method is called by the Initialize() method. At this point you should start your data initialization
        /// and other otional actions such starting threads.
        /// </summary>
        void AfterInitialize();

        /// <summary>
        /// This optional method is called when all Plug-ins are loaded an can be used for coordination tasks of plugins.
        /// </summary>
        void AfterAllPlugInsLoaded();

        /// <summary>
        /// Uninitializes this instance as the app terminates.
        /// </summary>
        void Uninitialize();
    }
}
