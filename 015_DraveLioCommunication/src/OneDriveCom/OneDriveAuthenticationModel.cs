/*
 * Connects to OneDrive, uploads the local application directory into a per-application folder,
 * lists the solutions stored there and downloads one of them back to disk. InitializeClientAsync
 * signs the user in, creates OneDriveClient and the OneDriveHelperClass, and loads the drive root.
 * Every later step depends on that helper and on SelectedItem, the "DraveLioDataRepository" folder
 * that holds one "DraveLio_DT_" folder per application. Progress and status text are not kept
 * locally: the progress properties read from and write to BrarerixApp, so the application's status
 * bar always shows the current state. The upload signs out when it finishes, but
 * GetAllOneDriveSolution keeps the client, so DownloadOneDriveItemsLocallyAsync can run after it.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.UsbCom;
using DraveLio.Interfaces.V1.Utilities;
using Microsoft.Graph;
using Microsoft.IdentityModel.Clients.ActiveDirectory;
using Microsoft.OneDrive.Sdk;
using Microsoft.OneDrive.Sdk.Authentication;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
namespace DraveLio.Communication.OneDriveCom
{
    public class OneDriveAuthenticationModel : IOneDriveAuthenticationModel, INotifyPropertyChanged
    {
        #region "Properties Fileds" 
        /// <summary>
        /// Stays null until InitializeClientAsync has run, so any method that uses OneDriveObject
        /// needs an initialization first.
        /// </summary>
        private OneDriveHelperClass m_OneDriveHelperClass = null;
        /// <summary>
        /// Remembers the client type of the last initialization. It decides how much of the root
        /// listing is expanded.
        /// </summary>
        private ClientType clientType;
        private OneDriveAccount m_OneDriveAccount = new OneDriveAccount();
        private IBrarerixApplication m_BrarerixApp = null;
        private int m_ProgressValue;
        private int m_MaximumProgressValue;
        private bool m_IsProgressBarVisible;
        private string m_TextStatusBarMessage;
        private MsaAuthenticationProvider m_msaAuthProvider = null;
        /// <summary>
        /// Given to the helper as its cancellation source; CancelLongRunningTask swaps it for a new
        /// one.
        /// </summary>
        private CancellationTokenSource m_TokenSource = new CancellationTokenSource();
        private AJsonSolutionOneDrive m_SelectedExistingOneDriveSolution;
        public string Name;
        #endregion "Properties Fileds" 
        public OneDriveAuthenticationModel(IBrarerixApplication brarerixApp)
        {
            m_OneDriveAccount = new OneDriveAccount();
            BrarerixApp = brarerixApp;
        }
        public event PropertyChangedEventHandler PropertyChanged;
        #region "Propertises"
        [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Reviewed. Suppression is OK here.")]
        public IBrarerixApplication BrarerixApp
        {
            get
            {
                return m_BrarerixApp;
            }

            private set
            {
                m_BrarerixApp = value;
                OnNotifyPropertyChanged("BrarerixApp");
            }
        }

        public IOneDriveClient OneDriveClient { get; set; }

        public IAuthenticationProvider AuthenticationProvider { get; set; }

        public OneDriveHelperClass OneDriveObject
        {
            get { return m_OneDriveHelperClass; }
            private set
            {
                m_OneDriveHelperClass = value;
            }
        }

        private Item CurrentFolder { get; set; }

        private Item SelectedItem { get; set; }

        public List<ABrarerixFile> Children = new List<ABrarerixFile>();

        public MsaAuthenticationProvider MsaAuthProvider
        {
            get { return m_msaAuthProvider; }
            private set { m_msaAuthProvider = value; }
        }

        /// <summary>
        /// The getter reads the live value back from the application's progress bar and only
        /// mirrors it in the field; the setter pushes the value to the bar. BrarerixApp must not be
        /// null here.
        /// </summary>
        public int CounterProgress
        {
            [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Reviewed. Suppression is OK here.")]
            get
            {
                m_ProgressValue = (int)BrarerixApp.ProgressBar.CounterProgress;
                return m_ProgressValue;
            }

            set
            {
                m_ProgressValue = value;
                BrarerixApp.ProgressBar.SetProgressBarCurrentValue(value);
            }
        }

        /// <summary>
        /// Works like CounterProgress: the application's progress bar owns the value, and this
        /// property reads and writes it through.
        /// </summary>
        public int MaximumProgressValue
        {
            [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Reviewed. Suppression is OK here.")]
            get
            {
                m_MaximumProgressValue = BrarerixApp.ProgressBar.Maximum;
                return m_MaximumProgressValue;
            }

            set
            {
                m_MaximumProgressValue = value;
                BrarerixApp.ProgressBar.SetMaximum(value);
            }
        }

        /// <summary>
        /// Writes through to BrarerixApp, so code that sets BrarerixApp.IsProgressBarVisible
        /// directly is seen here too.
        /// </summary>
        public bool IsProgressBarVisible
        {
            [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Reviewed. Suppression is OK here.")]
            get
            {
                m_IsProgressBarVisible = BrarerixApp.IsProgressBarVisible;
                return m_IsProgressBarVisible;
            }

            set
            {
                BrarerixApp.IsProgressBarVisible = value;
                m_IsProgressBarVisible = value;
            }
        }

        public string TextStatusBarMessage
        {
            [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Reviewed. Suppression is OK here.")]
            get
            {
                m_TextStatusBarMessage = BrarerixApp.TextStatusBarMessage;
                return m_TextStatusBarMessage;
            }

            set
            {
                BrarerixApp.TextStatusBarMessage = value;
                m_TextStatusBarMessage = value;
            }
        }
        private List<AJsonSolutionOneDrive> m_ListeOfExistingOneDriveSolutions = null;


        /// <summary>
        /// GetAllOneDriveSolution replaces the whole list, which raises one change notification.
        /// Items added to the list afterwards raise none.
        /// </summary>
        public List<AJsonSolutionOneDrive> ListeOfExistingOneDriveSolutions
        {
            get
            {
                return m_ListeOfExistingOneDriveSolutions;
            }

            protected set
            {
                m_ListeOfExistingOneDriveSolutions = value;
                OnNotifyPropertyChanged("ListeOfExistingOneDriveSolutions");
            }
        }

        public AJsonSolutionOneDrive SelectedOneDriveSolution
        {
            get
            {
                return m_SelectedExistingOneDriveSolution;
            }

            set
            {
                m_SelectedExistingOneDriveSolution = value;
                OnNotifyPropertyChanged("SelectedOneDriveSolution");
            }
        }
        #endregion
        /// <summary>
        /// Does the full sign-in and setup only while OneDriveClient is null. A second call with a
        /// live client only hands the helper the current token source. Setup order: authenticate,
        /// build the helper with the client, then fetch the root with its children and store it as
        /// MainOneDriveFolder.
        /// </summary>
        private async Task InitializeClientAsync(ClientType clientType)
        {
            #region GetMainRootItemOneDrive

            if (OneDriveClient == null)
            {
                // Each branch starts its own sign-in task, and a single await below gives both the
                // same error handling.
                Task authenticationTask;
                if (clientType == ClientType.OneDriveForBusiness)
                {
                    // The business path reads the client id, return URL and resource URL from
                    // OneDriveAccount and starts authentication before it builds the client.
                    AdalAuthenticationProvider adalAuthProvider = new AdalAuthenticationProvider(
                                                                          m_OneDriveAccount.oneDriveForBusinessClientId,
                                                                          m_OneDriveAccount.oneDriveForBusinessReturnUrl);

                    authenticationTask = adalAuthProvider.AuthenticateUserAsync(m_OneDriveAccount.oneDriveForBusinessBaseUrl);
                    OneDriveClient = new OneDriveClient(adalAuthProvider);

                    this.AuthenticationProvider = adalAuthProvider;
                }
                else // One Drive
                {
                    // These scopes give the consumer Microsoft account sign-in read and write
                    // access to the drive.
                    string[] scopes = new string[] { "onedrive.readwrite", "wl.signin" };
                    string oneDriveConsumerBaseUrl = "https://api.onedrive.com/v1.0";
                    string oneDriveConsumerClientId = "YOUR_ONEDRIVE_CLIENT_ID";
                    string oneDriveConsumerReturnUrl = "https://login.live.com/oauth20_desktop.srf";

                    MsaAuthProvider = new MsaAuthenticationProvider(
                            oneDriveConsumerClientId,
                            oneDriveConsumerReturnUrl,
                            scopes);

                    OneDriveClient = new OneDriveClient(oneDriveConsumerBaseUrl, MsaAuthProvider);
                    AuthenticationProvider = MsaAuthProvider;

                    // The consumer client is built before sign-in starts. It uses the same
                    // provider, so its requests carry the token once the task completes.
                    authenticationTask = MsaAuthProvider.AuthenticateUserAsync(null);
                }

                try
                {
                    await authenticationTask;
                }
                catch (ServiceException exception)
                {
                    // An authentication failure clears the client and goes back to the caller, as
                    // nothing can be read without it. Any other service error is passed to
                    // PresentServiceException, and the setup below still runs.
                    if ("authenticationFailure" == exception.Error.Code)
                    {
                        OneDriveClient = null;
                        throw;
                    }
                    else
                    {
                        PresentServiceException(exception);
                    }
                }

                this.clientType = clientType;
                OneDriveObject = new OneDriveHelperClass(OneDriveClient, m_TokenSource, BrarerixApp);
                // Cleared first, so the helper has no root folder until the root request below
                // succeeds.
                OneDriveObject.MainOneDriveFolder = null;

                // Consumer drives also expand the thumbnails of each child. Business drives get
                // the children without that nested expand.
                string expandValue = (this.clientType == ClientType.ConsumerOneDrive) ?
                    "thumbnails,children(expand=thumbnails)" :
                    "thumbnails,children";

                Item mainItem = await OneDriveClient.Drive.Root.Request()
                    .Expand(expandValue)
                    .GetAsync();

                OneDriveHelperClass mainHelperObject = OneDriveObject;
                mainHelperObject.MainOneDriveFolder = mainItem;

                #endregion GetMainRootItemOneDrive
            }

            // Runs on every call, including when the client already existed, so a source replaced
            // by CancelLongRunningTask reaches the helper before the next operation.
            OneDriveObject.TokenSource = m_TokenSource;
        }

        /// <summary>
        /// The full upload sequence: sign in to consumer OneDrive, copy the local directory, then
        /// sign out. A ServiceException from sign-in or sign-out is formatted and clears the
        /// client, so the next call signs in again.
        /// </summary>
        public async Task UploadLocalSolutionDataToOneDriveAsync( )
        {
            try
            {
                await InitializeClientAsync(ClientType.ConsumerOneDrive);

                await LoadFolderFromPath ( );

                await SignOutMsaAuthentication();
            }
            catch (ServiceException exception)
            {
                PresentServiceException(exception);
                OneDriveClient = null;
            }
        }
 

        public void CancelLongRunningTask()
        {
            // The running task keeps the cancelled source; the next upload, listing or download
            // hands the helper the new one.
            if (m_TokenSource != null)
            {
                m_TokenSource.Cancel();
                m_TokenSource = new CancellationTokenSource();
            }
        }

        /// <summary>
        /// OneDriveClient is always cleared, so the next operation goes through
        /// InitializeClientAsync again. The Microsoft account session itself survives five runs and
        /// is closed on the sixth, or sooner if the application asks for a sign-out.
        /// </summary>
        private async Task SignOutMsaAuthentication()
        {
            bool isOneDriveSignout = BrarerixApp.IsOneDriveAuthenticationSignOut;

            OneDriveClient = null;
            // MsaAuthProvider is only set by the consumer branch of InitializeClientAsync, so
            // after a business sign-in the counter does not change.
            if (MsaAuthProvider != null)
            {
                BrarerixApp.AuthenticationCount++;

                // Example: the counter goes 1 to 5 over five uploads and the cached credentials
                // stay. The sixth run makes it 6, which clears the cache, signs out and resets the
                // counter to 0.
                if (((BrarerixApp.AuthenticationCount > 5) | isOneDriveSignout))
                {
                    MsaAuthProvider.CredentialCache.Clear();
                    await MsaAuthProvider.SignOutAsync();
                    BrarerixApp.AuthenticationCount = 0;
                }
            }
        }

        private async Task LoadFolderFromPath(string path = null)
        {
            // Returns without doing anything when no client exists, for example after an
            // authentication failure cleared it.
            if (OneDriveClient == null)
            {
                return;
            }

            try
            {
                // Looks for the repository folder. When it is missing, the folder is created and
                // becomes SelectedItem, the parent of every application folder.
                SelectedItem = OneDriveObject.GetItemByGivenName("DraveLioDataRepository");

                // Create a user dedicated DraveLio folder 
                if (SelectedItem == null)
                {
                    this.SelectedItem = await OneDriveObject.CreateUserDraveLioRootDirectory(OneDriveClient);
                }

                // The "DraveLio_DT_" prefix is what GetAllOneDriveSolution filters on when
                // it lists solutions. Change both places together.
                string MainLocalDirectoryToBeUpload = "DraveLio_DT_" + BrarerixApp.GUID;

                // The whole main application directory is uploaded. Its files are listed with
                // paths relative to the remote folder name.
                string directoryPathToBeUploaded = BrarerixApp.BrarerixAppConfigData.MainAppDirectory;


                OneDriveFileUtilities oneDriveUtil = new OneDriveFileUtilities(directoryPathToBeUploaded, MainLocalDirectoryToBeUpload);
                await oneDriveUtil.InitializeAllRelativPath();

                List<ABrarerixFile> listOfBrarerixFiles = oneDriveUtil.ListeOfBrarerixFiles;

                // Sets a first maximum from the file count only. The helper below sets it again
                // before its loop.
                MaximumProgressValue = GetMaximumItemsCount(listOfBrarerixFiles);
                IsProgressBarVisible = true;

                Task taskUpload = UploadSourceDirectoryToOneDriveHelperAsync(directoryPathToBeUploaded, MainLocalDirectoryToBeUpload, listOfBrarerixFiles);

                await taskUpload;

                IsProgressBarVisible = false;
                // Resets the bar after the run so the next operation starts at zero.
                CounterProgress = 0;

                TextStatusBarMessage = DraveLio.Core.Resources.Resources.TextCurrentTaskHasFinished;

                BrarerixApp.IsProgressBarVisible = false;
            }
            catch (Exception exception)
            {
                PresentServiceException(exception);
            }
        }


        /// <summary>
        /// Counts only entries whose exact type is BrarerixFile; directories and subclasses are
        /// left out.
        /// </summary>
        private int GetMaximumItemsCount(List<ABrarerixFile> listeOfFiles)
        {
            int counter = 1;

            foreach (var item in listeOfFiles)
            {
                if (item.GetType() == typeof(BrarerixFile))
                {
                    counter++;
                }
            }

            // The count starts at 1 and drops by 1 at the end, so the result is simply the number
            // of BrarerixFile entries. For example, 3 files and 2 directories give 3, and an empty
            // list gives 0.
            counter--;

            return counter;
        }

        // Delete all OneDrive previous serialized BrarerixApp objects 
        public async Task SearchAndDeleteMainSerializedFileObjectInOneDriveAsync(List<Item> listeOfOneDriveItems, List<ABrarerixFile> listeOfBrarerixFiles)
        {
            // The match uses only the file name of the serialized application object, because the
            // OneDrive items carry names and not local paths.
            Item resultFileFound = null;
            string fileNameAppObject = Path.GetFileName(BrarerixApp.BrarerixAppConfigData.FileNameSerialBrarerixApp);

            foreach (Item item in listeOfOneDriveItems)
            {
                // Exact, case-sensitive comparison; the first match ends the search.
                if (item.Name.Equals(fileNameAppObject))
                {
                    resultFileFound = item;
                    break;
                }
            }

            // The serialized object is replaced only when an older copy exists remotely: the copy
            // is deleted, then the local file with the same name is uploaded to its relative path.
            if (resultFileFound != null)
            {
                await OneDriveObject.DeleteItemInOneDriveAsync(resultFileFound);

                //perhaps We could try to upload a new object BrarerixApp serialized un-time
                ABrarerixFile brarerixFile = null;
                foreach (ABrarerixFile currBrarerixFile in listeOfBrarerixFiles)
                {
                    string currentFileName = Path.GetFileName(currBrarerixFile.NameAbsolut);
                    if (fileNameAppObject.Equals(currentFileName))
                    {
                        brarerixFile = currBrarerixFile;
                        break;
                    }
                }

                if (brarerixFile != null)
                {
                    await OneDriveObject.UploadCurrentContentToOneDriveAsync(brarerixFile.NameAbsolut, brarerixFile.RelativPathName);
                }
            }
        }

        /// <summary>
        /// Makes sure the application folder exists, walks its current remote contents once,
        /// replaces the serialized application object, then goes through the local entries in list
        /// order. Directories are created and files uploaded, and entries found remotely are
        /// skipped. One failing entry is logged and does not stop the others.
        /// </summary>
        private async Task UploadSourceDirectoryToOneDriveHelperAsync(string pathNameReference, string currentAppFolderToBeUpLoaded, List<ABrarerixFile> listeOfFiles)
        {
            Item currentItem = await GetCurrentOneDriveAppSelectedItem(currentAppFolderToBeUpLoaded);

            // A null item means the application folder could not be found even after creation, and
            // nothing is uploaded.
            if (currentItem == null)
            {
                return;
            }

            ReinitializeProgressBarVisibilityProperty( );

            // Gets a new list before the recursive walk, whose results are then read back from
            // this property.
            OneDriveObject.ListOfSelectedItems= new List<Item> ( ) ;
            // first search for all underlying children existence
            await OneDriveObject.GetChildrenOfSelectedItemRecursivAsync(currentItem);
            List<Item> listeOfChildrenItem = OneDriveObject.ListOfSelectedItems;

            ReinitializeProgressBarVisibilityProperty();

            // DeleteIfExistsBrarerixAppFile
            await SearchAndDeleteMainSerializedFileObjectInOneDriveAsync(OneDriveObject.ListOfSelectedItems, listeOfFiles);

            // Counts every entry, directories included, because the loop advances the bar once per
            // entry.
            MaximumProgressValue = listeOfFiles.Count;
            int counter = 0;

            for (int i = 0; i < listeOfFiles.Count; i++)
            {
                ReinitializeProgressBarVisibilityProperty();

                ABrarerixFile itemFile = listeOfFiles[i];

                // The bar moves before the existence check, so skipped entries count too. Example:
                // 4 entries with 1 already on OneDrive still bring the bar to 4.
                CounterProgress = ++counter;

                // Compared against the snapshot taken before the loop. Folders and files created
                // during this loop are not in it.
                bool isItemAlreadyExist = OneDriveObject.isItemOrParentAlreadyCreatedOneDrive(listeOfFiles[i], listeOfChildrenItem);

                if (isItemAlreadyExist)
                {
                    TextStatusBarMessage = itemFile.RelativPathName + " is already loaded to \"OneDrive\"";
                    continue;
                }

                // Creation of a sub directory - based on a relative path name given
                if (itemFile is BrarerixDirectory)
                {
                    // The directory is created by its relative path under the repository folder.
                    // On failure the error is logged, IsOperationSuccess stays unchanged, and the
                    // loop goes on.
                    try
                    {
                        currentItem = await OneDriveObject.CreateFolderInOneDrive2Async(SelectedItem, (itemFile as BrarerixDirectory).RelativPathName);
                        itemFile.IsOperationSuccess = true;

                        await Task.Delay(2);
                    }
                    catch (Exception e)
                    {
                        var ex = e;
                        AppDataContext.LogBook.LogEntry("update_to_one_drive(565QA)", ex);
                    }

                    continue;
                }

                // Creation of a file in OneDrive based on a relative path name given
                if (itemFile is BrarerixFile)
                {
                    // Uploads the local absolute path to the same relative path in OneDrive. As
                    // with directories, a failure is logged and the entry keeps its previous
                    // IsOperationSuccess value.
                    try
                    {
                        await OneDriveObject.UploadCurrentContentToOneDriveAsync(itemFile.NameAbsolut, itemFile.RelativPathName);
                        itemFile.IsOperationSuccess = true;
                        TextStatusBarMessage = itemFile.RelativPathName + " is beeing uploading to \"OneDrive\"";
                        await Task.Delay(5);
                    }
                    catch (Exception e)
                    {
                        var ex = e;
                        AppDataContext.LogBook.LogEntry("Directory_Search(501XAX)", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the bar again if something hid it while the upload was running. It is called
        /// before and after the remote walk and on every entry.
        /// </summary>
        private void ReinitializeProgressBarVisibilityProperty()
        {
            if (!BrarerixApp.IsProgressBarVisible)
                BrarerixApp.IsProgressBarVisible = true;
        }

        /// <summary>
        /// Returns the application folder from a second, fresh listing of the repository. The
        /// returned item is therefore the same kind of object whether the folder already existed or
        /// was just created, and it is null only if that listing does not contain the name.
        /// </summary>
        private async Task<Item> GetCurrentOneDriveAppSelectedItem(string currentAppFolderToBeUpLoaded)
        {
            Task<List<Item>> taskItems = OneDriveObject.GetDirectChildrenOfSelectedItemAsync(SelectedItem);
            List<Item> listOfMainLocation = await taskItems;

            #region CreateParentFolderRepository
            // search for an application used Directory in OneDrive
            bool existDirectoryInOneDrive = OneDriveObject.IsListContainsGivenItem(listOfMainLocation, currentAppFolderToBeUpLoaded);
            Item currentItem = null;
            if (!existDirectoryInOneDrive)
            {
                // This result is not returned; the lookup below replaces it after the repository
                // has been listed again.
                currentItem = await OneDriveObject.CreateFolderInOneDriveAsync(SelectedItem, currentAppFolderToBeUpLoaded);
            }

            #endregion CreateParentFolderRepository

            // Waits briefly before listing again, so the new listing is read after the creation
            // request.
            await Task.Delay(25);

            #region SearchCurrentAndOrCreateMainFolderDescriptor
            taskItems = OneDriveObject.GetDirectChildrenOfSelectedItemAsync(SelectedItem);
            listOfMainLocation = await taskItems;

            currentItem = OneDriveObject.GetItemByGivenName(listOfMainLocation, currentAppFolderToBeUpLoaded);
            #endregion SearchCurrentAndOrCreateMainFolderDescriptor

            return currentItem;
        }

        #region "EventsDefinitions" 
        /// <summary>
        /// Builds a message text. For a ServiceException it is the full ToString on a new line; for
        /// any other exception it is only the Message.
        /// </summary>
        private static void PresentServiceException(Exception exception)
        {
            string formattedException = null;
            ServiceException serviceException = exception as ServiceException;

            if (serviceException != null)
            {
                formattedException = string.Format("{0}{1}", Environment.NewLine, serviceException.ToString());
            }
            else
            {
                formattedException = exception.Message;
            }
        }

        #endregion

        #region "SelectingItem"

        private void LoadProperties(Item item)
        {
            SelectedItem = item;
        }

        /// <summary>
        /// Follows NextPageRequest until it is null and joins every page, so the result holds all
        /// children and not just the first page. Needs an initialized OneDriveClient.
        /// </summary>
        public async Task<List<Item>> GetChildrenForAnItem(Item folderItem)
        {
            IItemChildrenCollectionPage childrenItems = await OneDriveClient.Drive.Items[folderItem.Id].Children.Request().GetAsync();
            var result = childrenItems.ToList();

            while (childrenItems.NextPageRequest != null)
            {
                childrenItems = await childrenItems.NextPageRequest.GetAsync();
                result.AddRange(childrenItems);
            }

            return result;
        }

        /// <summary>
        /// Fetches one item's metadata by its OneDrive id with a single request.
        /// </summary>
        public async Task<Item> GetAnItemById(string itemId)
        {
            Item item = await OneDriveClient.Drive.Items[itemId].Request().GetAsync();
            return item;
        }
        #endregion

        protected void OnNotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copies the handler to a local first, so a subscriber removed between the null check
            // and the call does not cause a null dereference.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Signs in, wipes and recreates the temp folder, and collects each
        /// "BrarerixSolutionDescriptor.json" found directly inside a "DraveLio_DT_" folder of the
        /// repository. Each descriptor is then downloaded to temp and deserialized into its entry.
        /// Unlike the upload, it does not sign out afterwards.
        /// </summary>
        public async Task<List<AJsonSolutionOneDrive>> GetAllOneDriveSolution()
        {
            await InitializeClientAsync(ClientType.ConsumerOneDrive);

            string tempFolder = BrarerixApp.BrarerixAppConfigData.TempDirectory;
            // Emptied first, so descriptors from an earlier listing cannot be read under the new
            // numbering.
            CommonUtils.DeleteAllContentsGivenDirectory(tempFolder, true);
            AppDataContext.CreateDirectory(tempFolder);

            ListeOfExistingOneDriveSolutions = new List<AJsonSolutionOneDrive>();

            // Assumes the repository folder already exists; this path never creates it.
            SelectedItem = OneDriveObject.GetItemByGivenName("DraveLioDataRepository");
            var listOfMainLocation = await OneDriveObject.GetDirectChildrenOfSelectedItemAsync(SelectedItem);
            foreach (Item itemMain in listOfMainLocation)
            {
                if (itemMain.Name.StartsWith("DraveLio_DT_"))
                {
                    var subitems = await OneDriveObject.GetDirectChildrenOfSelectedItemAsync(itemMain);

                    foreach (Item itemSub in subitems)
                    {
                        string subItemName = itemSub.Name;

                        // Only json specification and json flow graph is needed 
                        if (subItemName.Equals("BrarerixSolutionDescriptor.json"))
                        {
                            // Each entry keeps both the descriptor item and its application
                            // folder; the folder is what DownloadOneDriveItemsLocallyAsync later
                            // copies.
                            var sjonObject = new JsonSolutionOneDrive() { OneDriveAppMetaData = itemSub, OneDriveRootFolder = itemMain };
                            // Adding Core Information subset
                            ListeOfExistingOneDriveSolutions.Add(sjonObject);
                        }
                    }
                }
            }

            int countFile = 0;
            foreach (var itemMeta in ListeOfExistingOneDriveSolutions)
            {
                countFile++;
                var fileStream = await OneDriveObject.DownloadItemFromOneDriveAsync(itemMeta.OneDriveAppMetaData);
                var oneDriveItem = itemMeta.OneDriveAppMetaData.GetOneDriveItemRelativePath();
                // The running number keeps descriptors from different solutions apart in the
                // shared temp folder, because they all have the same name. The first becomes
                // "1_BrarerixSolutionDescriptor.json", the second
                // "2_BrarerixSolutionDescriptor.json", and so on.
                string fileName = countFile + "_" + Path.GetFileName(oneDriveItem);
                fileName = Path.Combine(tempFolder, fileName);
                await OneDriveObject.CopyStream(fileStream, fileName);

                // The file is read back only after CopyStream has been awaited, so it holds the
                // complete download before it is deserialized.
                string filecontent = File.ReadAllText(fileName);
                JSONSolutionDetails jsonApp = SerializerUtils.DeserializeJsonData<JSONSolutionDetails>(filecontent);
                itemMeta.JsonSolutionMetaData = jsonApp;
            }

            return ListeOfExistingOneDriveSolutions;
        }

        /// <summary>
        /// Copies a solution's remote folder into the local application directory, using the same
        /// relative layout the upload created. It uses OneDriveObject without initializing it, so a
        /// client has to be set up first, as GetAllOneDriveSolution leaves it.
        /// </summary>
        public async Task DownloadOneDriveItemsLocallyAsync(AJsonSolutionOneDrive folderOneDrive)
        {
            int counter = 0;
            // Hands the helper the current cancellation source, which may have been replaced by an
            // earlier cancellation.
            OneDriveObject.TokenSource = m_TokenSource;

            this.BrarerixApp.IsProgressBarVisible = true;
            Item itemFolder = folderOneDrive.OneDriveRootFolder;
            var MainLocalDirectoryToBeUpload = itemFolder.Name;
            string currentLocalFolder = BrarerixApp.BrarerixAppConfigData.MainAppDirectory;

            // Built with the remote folder name, so the relative paths it computes match the
            // "DraveLio_DT_" layout the upload produced.
            OneDriveFileUtilities oneDriveUtil = new OneDriveFileUtilities(currentLocalFolder, MainLocalDirectoryToBeUpload);
            await oneDriveUtil.InitializeAllRelativPath();

            this.OneDriveObject.ListOfSelectedItems = new List<Item>();
            await OneDriveObject.GetChildrenOfSelectedItemRecursivAsync(itemFolder);

            List<Item> listeOfFolders = OneDriveObject.ListOfSelectedItems;

            // The maximum is the number of remote items, folders and files, and the counter below
            // moves once for each.
            this.BrarerixApp.ProgressBar.SetMaximum(listeOfFolders.Count);
            foreach (Item item in listeOfFolders)
            {
                bool isItemFound = oneDriveUtil.IsFolderLocallyExists(item, oneDriveUtil.ListeOfBrarerixFiles);
           
            string relativFolder = oneDriveUtil.GetPathRelativToMainRoot(item);

                string path = relativFolder;

                // The relative remote path is joined onto the local reference directory to give
                // the target location on disk.
                string pathAbsolutItem = Path.Combine(oneDriveUtil.ReferencePathName, path);
                pathAbsolutItem = pathAbsolutItem.Replace("//", "\\");

                string textFormat = DraveLio.Core.Resources.Resources.TextDownloadingPleaseWait;
                this.BrarerixApp.TextStatusBarMessage = string.Format(textFormat, relativFolder);

                counter++;
                this.BrarerixApp.ProgressBar.SetProgressBarCurrentValue(counter);
                // A folder is created only when it is missing; existing folders and their contents
                // are left alone.
                if (item.Folder != null)
                {
                    bool isFolderExists = Directory.Exists(pathAbsolutItem);
                    if (!isFolderExists)
                    {
                        Directory.CreateDirectory(pathAbsolutItem);
                    }
                }
                else if (item.File != null)
                {
                    // A file is downloaded only when no local file with that path exists, so local
                    // files are never overwritten. Its parent directory is created first, in case
                    // the walk reaches the file before its folder.
                    bool isFolderExists = File.Exists(pathAbsolutItem);
                    if (!isFolderExists)
                    {
                        var currentSubPath = Path.GetDirectoryName(pathAbsolutItem);
                        if (!Directory.Exists(currentSubPath))
                        {
                            Directory.CreateDirectory(currentSubPath);
                        }

                        var _stream = await OneDriveObject.DownloadItemFromOneDriveAsync(item);
                        await OneDriveObject.CopyStream(_stream, pathAbsolutItem);
                    }
                }
            }

            // Runs only when every item was handled; an exception inside the loop leaves the bar
            // visible.
            this.BrarerixApp.TextStatusBarMessage = DraveLio.Core.Resources.Resources.TextUploadingTerminatedText;
            this.BrarerixApp.IsProgressBarVisible = false;
        }
    }
}
