/*
 * Wraps an OneDrive client for listing, finding, creating, deleting, uploading and downloading
 * items, while reporting progress through the application object. Most requests use the token from
 * the shared TokenSource, so cancelling that source stops them. The recursive listing fills
 * ListOfSelectedItems, which is never cleared here, so repeated walks keep adding to the same
 * list. Name lookups by name alone read MainOneDriveFolder, which callers must set, with its
 * Children loaded, before use.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Model;
using Microsoft.OneDrive.Sdk;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace DraveLio.Communication.OneDriveCom
{
    public class OneDriveHelperClass
    {
        private IOneDriveClient m_OneDriveClient;

        public CancellationTokenSource TokenSource
        {
            get { return m_TokenSource; }
            set { m_TokenSource = value; }
        }

        private CancellationTokenSource m_TokenSource;
        private IBrarerixApplication BrarerixApp;
        /// <summary>
        /// Stays null until a caller assigns it; GetItemByGivenName(string) needs it.
        /// </summary>
        public Item MainOneDriveFolder = null;
        private List<Item> m_ListOfSelectedItems= new List<Item>();

        public OneDriveHelperClass(IOneDriveClient oneDriveClient, CancellationTokenSource tokenSource, IBrarerixApplication brarerixApp)
        {
            OneDriveClient = oneDriveClient;
            TokenSource = tokenSource;
            BrarerixApp = brarerixApp;
            ListOfSelectedItems = new List<Item>();
        }

        public List<Item> ListOfSelectedItems
        {
            get { return m_ListOfSelectedItems; }
            set { m_ListOfSelectedItems = value; }
        }

        public IOneDriveClient OneDriveClient
        {
            get { return m_OneDriveClient; }
            private set { m_OneDriveClient = value; }
        }

        public async Task<List<Item>> GetDirectChildrenOfSelectedItemAsync(Item selectedItem)
        {
            // The service returns children in pages; each NextPageRequest is followed until none
            // is left, so the result holds every direct child, not only the first page.
            var listOfItem = await OneDriveClient.Drive.Items[selectedItem.Id].Children.Request().GetAsync(TokenSource.Token);
            var result = listOfItem.ToList();

            while (listOfItem.NextPageRequest != null)
            {
                listOfItem = await listOfItem.NextPageRequest.GetAsync(TokenSource.Token);
                result.AddRange(listOfItem);
            }

            return result;
        }

        /// <summary>
        /// True if any OneDrive item has the local file as its own path or as its parent folder.
        /// Example: local "Docs/A" matches an item "/drive/root:/Docs/A" + "x.txt" through its
        /// parent path. An empty list gives false.
        /// </summary>
        public bool isItemOrParentAlreadyCreatedOneDrive(ABrarerixFile fileLocal, List<Item> listeOfOneDriveItems)
        {
            var found = false;

            foreach (var oneDriveItem in listeOfOneDriveItems)
            {
                var startOfRootFolder = "/drive/root:/";
                var oneDriveParentItemPath = oneDriveItem.ParentReference.Path.Replace(startOfRootFolder, "");
                var itemPath = oneDriveItem.GetOneDriveItemRelativePath();
                var isEqualParentPath = fileLocal.RelativPathName == oneDriveParentItemPath;
                var isEqualPath = fileLocal.RelativPathName == itemPath;
                if (isEqualParentPath || isEqualPath)
                {
                    found = true;
                    break;
                }
            }
            return found;
        }

        public async Task<Item> CreateUserDraveLioRootDirectory(IOneDriveClient oneDriveClient)
        {
            // The root item fetched here is handed on, but CreateFolderInOneDrive2Async places the
            // folder by its path from the drive root and does not read that argument.
            var rootItem = await oneDriveClient.Drive.Root.Request().GetAsync(TokenSource.Token);

            rootItem = await CreateFolderInOneDrive2Async(rootItem, "DraveLioDataRepository");

            // Waits six milliseconds before returning the created folder.
            await Task.Delay(6);

            return rootItem;
        }


        /// <summary>
        /// Walks the tree depth first: a folder's descendants are added to ListOfSelectedItems
        /// before the folder itself, and the walk stops at the first failed request.
        /// </summary>
        public async Task GetChildrenOfSelectedItemRecursivAsync(Item selectedItem)
        {
            var listOfItem = await GetDirectChildrenOfSelectedItemAsync(selectedItem);

              // Each recursion level resets the maximum to its own child count, so after returning
              // from a subfolder the bar shows the parent level's position again.
              BrarerixApp.ProgressBar.SetMaximum(listOfItem.Count);
            int index = 0;
            foreach (var item in listOfItem.ToList())
            {
                if (item.Folder != null)
                {
                    await GetChildrenOfSelectedItemRecursivAsync(item);
                }

                ListOfSelectedItems.Add(item);

                ReinitializeProgressBarVisibility();
                BrarerixApp.TextStatusBarMessage = $"{item.Name}...";
                BrarerixApp.ProgressBar.SetProgressBarCurrentValue(index);
                index++;
            }
        }

        private void ReinitializeProgressBarVisibility()
        {
            if (!BrarerixApp.IsProgressBarVisible) BrarerixApp.IsProgressBarVisible = true;
        }

        /// <summary>
        /// Compares names exactly and case-sensitively; the first match ends the loop.
        /// </summary>
        public bool IsListContainsGivenItem(List<Item> listeOfItemChildren, string itemName)
        {
            var found = false;
            foreach (var item in listeOfItemChildren)
            {
                if (item.Name == itemName)
                {
                    found = true;
                    break;
                }
            }
            return found;
        }

        /// <summary>
        /// Returns the first child whose name matches exactly, or null if none does.
        /// </summary>
        public Item GetItemByGivenName(List<Item> listeOfItemChildren, string itemName)
        {
            Item foundItem = null;

            foreach (var item in listeOfItemChildren)
            {
                if (item.Name == itemName)
                {
                    foundItem = item;
                    break;
                }
            }
            return foundItem;
        }

        public async Task<Item> GetItemByGivenPath(string path)
        {
            // The path is resolved from the drive root, as in "Docs/A/x.txt".
            var selectedItem = await OneDriveClient.Drive.Root.ItemWithPath(path).Request().GetAsync(TokenSource.Token);

            return selectedItem;
        }

        public Item GetItemByGivenName(string searchedName)
        {
            Item result = null;
            var childrens = MainOneDriveFolder.Children.ToList();
            foreach (var item in childrens)
            {
                if (item.Name == searchedName)
                {
                    result = item;
                    break;
                }
            }

            return result;
        }


        /// <summary>
        /// Creates the folder as a child of the given parent, found by its Id, under the name given
        /// in path.
        /// </summary>
        public async Task<Item> CreateFolderInOneDriveAsync(Item parentFolder, string path)
        {
            var folderToCreate = new Item
            {
                Folder = new Folder(),
                Name = path,
            };

            var createdFolder = await OneDriveClient.Drive.Items[parentFolder.Id].Children.Request().AddAsync(folderToCreate, TokenSource.Token);

            return createdFolder;
        }

        public async Task<Item> CreateFolderInOneDrive2Async(Item parentFolder, string path)
        {
            var folderToCreate = new Item
            {
                Folder = new Folder(),
            };

            // Creates the folder at the path from the drive root, so nested names such as "A/B"
            // are taken as a path rather than a single name.
            var createdFolder = await OneDriveClient.Drive.Root.ItemWithPath(path).Request().CreateAsync(folderToCreate, TokenSource.Token);

            return createdFolder;
        }

        public Task DeleteItemInOneDriveAsync(Item oneDriveItem)
        {
            // The task is returned without being awaited, so any failure only shows when the
            // caller awaits it.
            var task = OneDriveClient.Drive.Items[oneDriveItem.Id].Request().DeleteAsync(TokenSource.Token);

            return task;
        }

        public async Task UploadCurrentContentToOneDriveAsync(string fileNameSource, string pathTarget)
        {
            // The local file is opened for reading only, and the using block closes it after the
            // upload finishes or throws.
            var contentStream = new FileStream(fileNameSource, FileMode.Open, FileAccess.Read);
            using (contentStream)
            {
                // Content is put at the target path from the drive root; this request is sent
                // without the shared cancellation token.
                var uploadedItem = await OneDriveClient.Drive.Root.ItemWithPath(pathTarget).Content.Request().PutAsync<Item>(contentStream);
            }
        }

        /// <summary>
        /// Failures are written to the log book instead of being thrown, so callers get null and
        /// must check for it before reading.
        /// </summary>
        public async Task<Stream> DownloadItemFromOneDriveAsync(Item oneDriveItem)
        {
            Stream contentStream = null;
            try
            {
                contentStream = await OneDriveClient.Drive.Items[oneDriveItem.Id].Content.Request().GetAsync();
            }
            catch (Exception ex)
            {
                AppDataContext.LogBook.LogEntry("download_item(565QA)", ex, "");
            }

            return contentStream;
        }

        public async Task CopyStream(Stream streamInput, string destinationFileName)
        {
            // FileMode.Create overwrites an existing file; the input stream is left open, so
            // disposing it stays with the caller.
            using (var fileStream = new FileStream(destinationFileName, FileMode.Create, FileAccess.Write))
            {
                await streamInput.CopyToAsync(fileStream);
            };
        }




    }
}
