namespace DraveLio.Interfaces.V1.UsbCom
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Threading.Tasks;
    using Microsoft.OneDrive.Sdk;
    using DraveLio.Interfaces.V1.JSON;
    using DraveLio.Interfaces.V1.Model;
    using DraveLio.Interfaces.V1.SerialPorts;
    using DraveLio.Interfaces.V1.ViewModels;
    using DraveLio.Interfaces.V1.VM;
    using System.Collections.Concurrent;
    using System.CodeDom.Compiler;
    using Microsoft.Graph;
    using DraveLio.Interfaces.V1.MessDaten;
    using DraveLio.Interfaces.V1;
    using DraveLio.Interfaces.V1.ComUSB;
    using DraveLio.Interfaces.V1.BrarerixDevice;
    using DraveLio.Interfaces.V1.Events;
    
    
    /// <summary>
    /// The state of a cloud-drive session together with its upload and download operations.
    /// </summary>
    public interface IOneDriveAuthenticationModel
    {
        
        /// <summary>
        /// A progress bar is expected to range from 0 to MaximumProgressValue.
        /// </summary>
        int CounterProgress
        {
            get;
            set;
        }
        
        int MaximumProgressValue
        {
            get;
            set;
        }
        
        bool IsProgressBarVisible
        {
            get;
            set;
        }
        
        IAuthenticationProvider AuthenticationProvider
        {
            get;
            set;
        }
        
        IOneDriveClient OneDriveClient
        {
            get;
            set;
        }
        
        /// <summary>
        /// Cancels the upload or download that is currently running.
        /// </summary>
        void CancelLongRunningTask();
        
        System.Threading.Tasks.Task UploadLocalSolutionDataToOneDriveAsync();
        
        System.Threading.Tasks.Task DownloadOneDriveItemsLocallyAsync(AJsonSolutionOneDrive oneDriveFolderItem);
        
        System.Collections.Generic.List<AJsonSolutionOneDrive> ListeOfExistingOneDriveSolutions
        {
            get;
        }
        
        AJsonSolutionOneDrive SelectedOneDriveSolution
        {
            get;
            set;
        }
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<Item>> GetChildrenForAnItem(Item folderItem);
        
        System.Threading.Tasks.Task<Item> GetAnItemById(string itemId);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<AJsonSolutionOneDrive>> GetAllOneDriveSolution();
    }
}
