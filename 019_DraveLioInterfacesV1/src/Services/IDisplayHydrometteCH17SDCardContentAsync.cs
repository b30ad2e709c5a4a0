using System.ComponentModel;

namespace DraveLio.Interfaces.V1.Services
{
    /// <summary>
    /// DisplayHydrometteCH17SDCardContentAsync
    /// </summary>
    public interface IDisplayHydrometteCH17SDCardContentAsync
    {
        /// <summary>
        /// Deletes the images held on the connected CH17 device.
        /// </summary>
        void DeleteImagesFromHydrometteCH17();

        /// <summary>
        /// DisplaySdCardContentView
        /// </summary>
        /// <param name="argsEvent"></param>
        /// <param name="bg_worker"></param>
        void DisplayHydrometteCH17SDCardContent(DoWorkEventArgs argsEvent, BackgroundWorker bg_worker);

        /// <summary>
        /// ExtractHydrometteCH17SDCardContent
        /// </summary>
        /// <param name="sdcardDirectory"></param>
        /// <param name="argsEvent"></param>
        /// <param name="bgsender"></param>
        void ExtractHydrometteCH17SDCardContent(string sdcardDirectory, DoWorkEventArgs argsEvent, BackgroundWorker bgsender);

        /// <summary>
        /// ShowHydrometteSdCardContent
        /// </summary>
        void ShowHydrometteSdCardContent();
    }
}
