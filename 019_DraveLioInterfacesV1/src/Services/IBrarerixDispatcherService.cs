/*
 * Runs delegates on the main window thread. BeginInvoke returns nothing, Invoke returns the
 * delegate's result as object, and IsNotInMainWindowsThread tells the caller whether either call
 * is needed.
 */
namespace DraveLio.Interfaces.V1.Services
{
    /// <summary>
    /// Interface for the dispatcher service.
    /// </summary>
    public interface IBrarerixDispatcherService
    {
        #region Methods

        void BeginInvoke(System.Delegate method, params object[] args);

        object Invoke(System.Delegate method, params object[] args);

        bool IsNotInMainWindowsThread();

        #endregion
    }
}
