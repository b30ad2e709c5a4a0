/*
 * Declares the contract for a Hydromette USB service, with members for closing and resetting the
 * connection, reading device properties and features, sending IRecordCmd lists, and copying or
 * importing images, SD-card content and EEPROM projects. Several operations come in two forms: one
 * takes a BackgroundWorker with its DoWorkEventArgs, and the other returns a Task. Callers pick
 * the form that fits their threading model. Implementations expose the view model and USB core
 * service they act on through two read-only properties.
 */
using DraveLio.Communication.OneDriveCom;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.LibUsbCom;
using System.Collections.Generic;
using System.ComponentModel;
using DraveLio.LibUsbCom.CommandHandlers;
using System.Security.Policy;
using System.Threading.Tasks;

namespace DraveLio.Communication
{
    public interface IHydrometteUSBComService
    {
        IDraveLioProViewModel AppViewModel { get; }
        IUsbCoreComService UsbCommDataObject { get; }

        void CloseUsbConnection();
        void CopyImagesFromImportDirectoryToAppDirectory();
        void CopySnapShotImagesFromTempFolderToMainImagesFolder();
        void CopySnapShotImagesFromToMainToTemporaryFolder();
        void CopySnapShotImagesToTempDirectory(List<FileItemPelnono> allSnapShotFiles);
        void DeleteImportDataDirectory(IDraveLioProViewModel viewModel);
        void ExtractAllDirectoriesAndFilesFromCH17SDCard(BackgroundWorker bgsender, DoWorkEventArgs argsEvent,
            IDraveLioProViewModel viewModel);
        void ImportAllEEPROMProjectsAndCharges(BackgroundWorker bg_worker, DoWorkEventArgs argsEvent);
        Task ReadCH17HydromettePropertiesAsync();
        void ReadConnectedHydrometteDevice(DoWorkEventArgs eventArgs, BackgroundWorker backgroundWorker);
        Task ReadHydrometteFeaturesAsync();
        void ReSetConnectedHydromette();
        Task ReSetConnectedHydrometteAsync();
        void SendCommandsToHydrometteCH17(BackgroundWorker backgroundWorker,
            DoWorkEventArgs eventArgs,
            List<IRecordCmd> listOfCommands);
        Task SendCommandsToHydrometteCH17Async(List<IRecordCmd> listOfCommands);
        Task ReadConnectedCH17PropertiesAsync();
    }
}
