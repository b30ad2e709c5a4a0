/*
 * Opens FAQ pages and starts driver installers. GetRelatedFaQUrl returns a string, and the CH17
 * FAQ command takes a base URL.
 */
namespace DraveLio.Interfaces.V1.Services
{
    public interface IGlobalApplicationService
    {
        string GetRelatedFaQUrl();

        void OpenFaqForHydrometteCH17MenuCommand(string baseUrl);

        /// <summary>
        /// StartInstallationDriversForCH17Device
        /// </summary>
        void StartInstallationDriversCH17();

        void StartInstallationDriversH42();
    }
}
