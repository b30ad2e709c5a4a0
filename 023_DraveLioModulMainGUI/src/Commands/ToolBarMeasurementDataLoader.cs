/*
 * Imports measurement solutions into the main workspace and loads the images that belong to their
 * projects and charges. The user picks a .gan file or a .zip archive. The folder or the extracted
 * archive is copied into the application directory. The solution is then deserialized, project and
 * charge metadata is read, images are matched to charges, and measurement data is loaded for the
 * current project, each step awaited in that order. Device images come from an App/Images folder,
 * where each JPG is paired with a .CON sidecar and linked to charges through an IMAGES.TXT index.
 * Most failures are logged and swallowed, so later steps still run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

using DraveLio.Core.Resources;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Images;
using DraveLio.Interfaces.V1.MessDaten;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using DraveLio.Model.App;
using DraveLio.Model.Repository;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.Services;
using Telerik.Windows.Controls.GridView;
using DraveLio.Interfaces.V1.Enums;

using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;
using UserControl = System.Windows.Controls.UserControl;
using ICH17Application = DraveLio.Interfaces.V1.Model.ICH17Application;
using IBrarerixApplication = DraveLio.Interfaces.V1.Model.IBrarerixApplication;
using IBrarerixProject = DraveLio.Interfaces.V1.Model.IBrarerixProject;
using IBlueSeriesApplication = DraveLio.Interfaces.V1.Model.IBlueSeriesApplication;
using Window = System.Windows.Window;


namespace DraveLio.Modul.MainGUI.Commands
{
  /// <summary>
  ///   Loads Data from Different Sources
  /// </summary>
  public class ToolBarMeasurementDataLoader : IToolBarMeasurementDataLoader
  {
    /// <summary>
    /// Start folder for the open dialog; it is set only here, and a null, empty or deleted value is
    /// replaced with the desktop before each dialog.
    /// </summary>
    private string _mLastSelectedDirectory;

    /// <summary>
    /// Resolved from the container on every access and not cached.
    /// </summary>
    public ICloseableTabItemService CloseableTabItemService { get { return DialogIoc.Instance.Resolve<ICloseableTabItemService>(); } }
    /// <summary>
    /// The registered view model must be a DraveLioProViewModel, otherwise the as-cast gives null
    /// and the first member access throws.
    /// </summary>
    private DraveLioProViewModel ViewModel { get { return DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel; } }

    /// <summary>
    /// Shows the busy indicator around two independent stages: deserializing the solution, then
    /// loading all project XML metadata and choosing the default project and charge. Each stage has
    /// its own catch, so a failed deserialization is logged and metadata loading still runs, and
    /// the indicator is turned off afterwards.
    /// </summary>
    public async Task DeserializeBrarerixAppSolutionAndMetaDataFromDirectoryAsync(IDraveLioProViewModel mainViewModel, IBrarerixApplication app)

    {
      DialogViewsState.EnableRadBusyIndicator(true);

      DraveLioProViewModel brarerixViewModel = mainViewModel as DraveLioProViewModel;

      ABrarerixApplication brarerixApp = app as ABrarerixApplication;

      try
      {
        brarerixViewModel.BrarerixApp.SetShouldLoadRawCsvMessdaten(true);
        await DeserializeBrarerixAppSolutionFromDirectoryAsync(brarerixViewModel, app);
      }
      catch (Exception ex)
      {
        BrarerixLogger.LogBook.LogEntry("Deserialize(2X)", ex);
      }

      try
      {
        // Metadata is loaded for the whole application before the default project and charge are
        // chosen, and both calls use the same app instance.
        await DialogIoc.Instance.Resolve<IProjectMetaRepository>()?.LoadAllProjectXmlMetaDataAsync(brarerixApp);
        await DialogIoc.Instance.Resolve<IProjectMetaRepository>()?.SetDefaultSelectedProjectAndChargeAsync(brarerixApp);
      }
      catch (Exception ex)
      {
        BrarerixLogger.LogBook.LogEntry("Deserialize(5)", ex);
      }

      DialogViewsState.DisableRadBusyIndicator();
    }

    /// <summary>
    /// Walks every charge of every project and clears the SD-card import flag only on charges in
    /// configuration measurement mode. The app must be a BrarerixCH17Application, otherwise the
    /// cast yields null and the loop throws.
    /// </summary>
    public void EnableChargeWithOnlyExistingCONFFilesToBeReEdited(IDraveLioProViewModel viewModel, IBrarerixApplication app)
    {
      foreach (ABrarerixProject project in (app as BrarerixCH17Application).BrarerixProjects)
      {
        foreach (ABrarerixCharge charge in project.Charges)
        {
          if (charge.MessModus == EMeasMode.MESSUNG_CONFIG)
          {
            charge.IsImportedFromSDCard = false;
          }
        }
      }
    }

    /// <summary>
    /// Lets the user pick a .gan solution file or a .zip archive and imports it. Raw charge
    /// measurement loading is disabled for the whole call and re-enabled at the end, also after a
    /// cancelled dialog or a logged exception. The busy indicator is switched on only after OK.
    /// </summary>
    public async Task ImportASolutionFromTheSDCardAsync()
    {
      // Directory.Exists(null) is false, so a null value also takes the desktop branch even though
      // it fails the empty-string test.
      _mLastSelectedDirectory = _mLastSelectedDirectory == "" || !Directory.Exists(_mLastSelectedDirectory)
                                  ? Environment.GetFolderPath(Environment.SpecialFolder.Desktop)
                                  : _mLastSelectedDirectory;
      // IMPORTANT: Save this to checked during closing if it is necessery to check changes
      ViewModel.LastSelectedDirectory = _mLastSelectedDirectory;

      Stream myStream = null;
      OpenFileDialog theDialog = new OpenFileDialog();
      if (_mLastSelectedDirectory != null)
      {
        theDialog.InitialDirectory = _mLastSelectedDirectory;
      }

      // Two filter entries; FilterIndex is one-based, so 1 preselects the .gan entry.
      theDialog.Filter = Core.Resources.Resources.TextDraveLioFilesOpenDialog + @" (*.GAN;*.gan)|*.gan" + @"|" +
                         Core.Resources.Resources.TextDraveLioZipedFiles + @" (*.ZIP;*.zip)|*.zip";
      theDialog.FilterIndex = 1;
      // RestoreDirectory makes the dialog reset the process's current directory after it closes,
      // so browsing does not change later relative paths.
      theDialog.RestoreDirectory = true;
      theDialog.Title = Core.Resources.Resources.TextOpenDraveLioSolutionTitle;
      ViewModel.CanLoadChargeRawMeasurementData = false;
      if (theDialog.ShowDialog() == DialogResult.OK)
      {
        DialogViewsState.EnableRadBusyIndicator(true);
        try
        {
          // The stream is opened only to confirm that the file can be read, then disposed; the
          // file itself is processed by its path from FileName.
          if ((myStream = theDialog.OpenFile()) != null)
          {
            using (myStream)
            {
              string selectedFileName = theDialog.FileName;
              string fileExtension = Path.GetExtension(selectedFileName);
              // Lower-casing makes .GAN and .gan take the same branch. For a .gan the current
              // workspace is cleared first, and then the whole folder containing the file, not
              // just the file, is copied into the main app directory.
              if (fileExtension.ToLower().Equals(".gan"))
              {
                await ViewModel.ClearCurrentWorkspaceAsync();
                IProjectMessdatenExtractor projektMessdatenExtractor = DialogIoc.Instance
                                                                                .Resolve<IProjectMessdatenExtractor>();

                string importDirectory = Path.GetDirectoryName(selectedFileName);

                await projektMessdatenExtractor.CopyAllImportDirectoryFolderContentToMainAppDirectory(importDirectory, ViewModel);

                await ImportDraveLioProjectFolderToMainWorkspaceAsync(ViewModel.BrarerixApp);
              }
              else
              {
                // A .zip is imported only when it holds a DIALOGCF.GAN entry; otherwise nothing
                // happens and no message is shown.
                if (fileExtension.ToLower().Equals(".zip") && IsDialogGcfFileFound(selectedFileName))
                {
                  await CopyTheFilesAndImportAsync(selectedFileName);
                }
              }
            }
          }
        }
        catch (Exception ex)
        {
          // Failures while clearing, copying or importing end up here, so the flags below are
          // still reset.
          BrarerixLogger.LogBook.LogEntry("VMToolBarFooter.ImportASolutionFromTheSDCardAsync()", ex);
        }
      }

      DialogViewsState.DisableRadBusyIndicator();
      ViewModel.CanLoadChargeRawMeasurementData = true;
    }

    /// <summary>
    /// Runs the import pipeline on files already in the main app directory. It deserializes the
    /// solution, reads project and charge metadata, attaches images on a thread-pool thread, then
    /// loads measurement data for the current project, awaiting each step before the next. The view
    /// model used here is resolved from the container, not passed in.
    /// </summary>
    public async Task ImportDraveLioProjectFolderToMainWorkspaceAsync(IBrarerixApplication brarerixAppIn)
    {
      ABrarerixApplication brarerixApp = brarerixAppIn as ABrarerixApplication;

      // Empties the config-measurement charge-details tab before new data is loaded into the
      // workspace.
      CloseableTabItemService.TabItemChargeDetailsListenMessungConfig.Content = null;

      IProjectMessdatenExtractor projektMessdatenExtractor =
          DialogIoc.Instance.Resolve<IProjectMessdatenExtractor>();

      var viewModel = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as
                          DraveLioProViewModel;

      await DeserializeBrarerixAppSolutionFromDirectoryAsync(viewModel, brarerixApp);

      // Load all Brarerix Projects and ChargeInfo into ProjectExplorer
      // Dadurch wird auch viewModel.CurrentSelectedItem  = BrarerixApp gesetzt.
      // Gelesen werden Projekt und Chargen Info
      await projektMessdatenExtractor.ReadAllBrarerixProjectsAndChargeMetaDataAsync(brarerixApp);

      await LoadResourceImagesAndAssociateWithRelatedChargesAsync(viewModel);

      // Only the current project's measurement data is loaded here; brarerixApp?.CurrentProject
      // passes null when the cast gave no application.
      await projektMessdatenExtractor.LoadMeasurementDataAndUpdateChargeAsync(brarerixApp, brarerixApp?.CurrentProject);
    }

    /// <summary>
    /// Images are reloaded from AppDataContext.BrarerixApp. From a background thread the reload is
    /// posted with BeginInvoke and this method returns before it runs; on the calling UI thread it
    /// runs synchronously.
    /// </summary>
    public void LoadImportedImagesFromCH17Device(ICH17Application brarerixApp)
    {
      if (AppDataContext.IsCallingThreadInBackGround())
      {
        AppDataContext.BeginInvoke(new Action(() =>
                                   {
                                     UpdateImportedImages();
                                   }));
      }
      else
      {
        UpdateImportedImages();
      }
    }

    /// <summary>
    /// Rebuilds the CH17 imported-image list in two passes. First, every JPG in App/Images under
    /// AppsDbDirectory becomes a document that gets its GUIDs from its .CON sidecar, is added to
    /// the list and is linked to its project or charge. Then IMAGES.TXT is parsed, and each listed
    /// image found there gets that entry's charge GUID as its Description, replacing the sidecar
    /// GUID set in the first pass.
    /// </summary>
    public void LoadImportedImagesFromCh17Device()
    {
      BrarerixCH17Application app = AppDataContext.BrarerixApp as BrarerixCH17Application;
      if (app == null)
      {
        return;
      }

      string directoryAppImages = Path.Combine(
                                               app.BrarerixAppConfigData.AppsDbDirectory,
                                               "App",
                                               "Images");

      // Creates the folder when it is missing and checks again, so a failed creation ends the
      // method before GetFiles is called.
      if (!Directory.Exists(directoryAppImages))
      {
        AppDataContext.CreateDirectory(directoryAppImages);
      }

      if (!Directory.Exists(directoryAppImages))
      {
        return;
      }

      // On Windows the *.JPG pattern matches case-insensitively, so .jpg files are included too.
      foreach (string file in Directory.GetFiles(directoryAppImages, "*.JPG"))
      {
        // Each image has its own try, so one unreadable file is logged and the remaining images
        // are still loaded.
        try
        {
          BrarerixDocument datei = new BrarerixDocument()
                               {
                                 FileFullName = file,
                                 Description = ""
                               };

          AddImageMetaData(file, datei);

          app?.ImportedImagesFromCH17?.AddImage(datei);

          app?.AssociateImportedImagesToProjectOrCharge(datei);
        }
        catch (Exception ex)
        {
          BrarerixLogger.LogBook.LogEntry("LoadImportedImages(09.10.18)", ex);
        }
      }

      List<ImageFileHelper> listAllFiles = new List<ImageFileHelper>();

      string fileNameMetaData = Path.Combine(
                                             app.BrarerixAppConfigData.AppsDbDirectory,
                                             "App",
                                             "Images",
                                             "IMAGES.TXT");

      // Without IMAGES.TXT the images keep the descriptions set from their sidecar files.
      if (!File.Exists(fileNameMetaData))
      {
        return;
      }

      string[] lines = File.ReadAllLines(fileNameMetaData);

      if (lines == null)
      {
        return;
      }

      string fileContent = "";

      foreach (string dataImageFile in lines)
      {
        try
        {
          fileContent = dataImageFile.Trim();
          fileContent = fileContent.Replace('\r', ' ');
          fileContent = fileContent.Replace('\n', ' ');
          // Backslashes become '#' before JSON parsing, so Windows path separators are not read as
          // JSON escape sequences; ImageName is converted back below.
          fileContent = fileContent.Replace('\\', '#');

          fileContent = fileContent.Trim();

          //   remove non - readable chars
          for (int index = 0; index < fileContent.Length; index++)
          {
            if (!(fileContent[index] is >= 'A' and <= 'Z' or >= 'a' and <= 'z'))
            {
              fileContent = fileContent.Replace(fileContent[index], '-');
            }
          }

          if (string.IsNullOrEmpty(fileContent))
          {
            continue;
          }

          if (!fileContent.StartsWith("{") || !fileContent.EndsWith("}"))
          {
            continue;
          }

          ImageFileHelper imageFileHelper = SerializerUtils.DeserializeToJsonString<ImageFileHelper>(fileContent);

          if (imageFileHelper != null)
          {
            if (!string.IsNullOrEmpty(imageFileHelper.ImageName))
            {
              // Puts the backslashes back into the image path.
              imageFileHelper.ImageName = imageFileHelper.ImageName.Replace('#', '\\');
            }
          }

          // add all files
          listAllFiles.Add(imageFileHelper);
        }
        catch (Exception ex)
        {
          BrarerixLogger.LogBook.LogEntry("LoadResourhRelatedCharges(09.10.18)", ex);
        }
      }

      if (File.Exists(fileNameMetaData))
      {
        foreach (ABrarerixDatei item in app.ImportedImagesFromCH17.ListOfCH17ImportedImages)
        {
          // Matching uses a case-insensitive substring test on the file name, as implemented in
          // IsFileContains.
          if (IsFileContains(listAllFiles, item, out ImageFileHelper fileHelper))
          {
            item.Description = fileHelper?.Chargeguid;
          }
        }
      }
    }

    /// <summary>
    /// Runs the loader on a thread-pool thread. When AppDataContext reports that thread as
    /// background, the reload is posted with BeginInvoke, so the returned task can complete before
    /// the images are updated.
    /// </summary>
    public Task LoadImportedImagesFromCH17DeviceAsync(ICH17Application brarerixApp)
    {
      return Task.Run(
                      () =>
                      {
                        LoadImportedImagesFromCH17Device(brarerixApp);
                      });
    }

    /// <summary>
    /// Reads APP/IMAGES/IMAGES.TXT under AppsDbDirectory, which is the same folder as App/Images on
    /// case-insensitive Windows paths. Each line is trimmed, its backslashes are replaced by '#',
    /// and it is handed to ImageFileHelper.SearchSolutionAndFillChargeImages; here '#' is not
    /// converted back. A bad line is logged and skipped, and a failing cast or path build is caught
    /// by the outer handler.
    /// </summary>
    public void LoadResourceImagesAndAssociateWithRelatedCharges(IDraveLioProViewModel mainViewModel)
    {
      try
      {
        DraveLioProViewModel viewmodel = mainViewModel as DraveLioProViewModel;

        string fileNameMetaData = Path.Combine(Path.Combine(viewmodel.BrarerixApp.BrarerixAppConfigData.AppsDbDirectory, "APP", "IMAGES"), "IMAGES.TXT");

        if (!File.Exists(fileNameMetaData))
        {
          return;
        }

        string[] lines = File.ReadAllLines(fileNameMetaData);

        if (lines == null)
        {
          return;
        }

        string fileContent = "";

        foreach (string dataImageFile in lines)
        {
          try
          {
            fileContent = dataImageFile.Trim();
            fileContent = fileContent.Replace('\r', ' ');
            fileContent = fileContent.Replace('\n', ' ');
            fileContent = fileContent.Replace('\\', '#');
            fileContent = fileContent.Trim();

            ImageFileHelper.SearchSolutionAndFillChargeImages(viewmodel, fileContent);
          }
          catch (Exception ex)
          {
            BrarerixLogger.LogBook.LogEntry("LoadResourhRelatedCharges(09.10.18)", ex);
          }
        }

      }
      catch (Exception ex)
      {
        BrarerixLogger.LogBook.LogEntry("LoadResourhRelatedCharges()", ex, EErrorCategory.MethodBegin);
      }
    }

    /// <summary>
    /// Thread-pool wrapper awaited by the import pipeline; exceptions are already caught inside the
    /// wrapped method.
    /// </summary>
    public Task LoadResourceImagesAndAssociateWithRelatedChargesAsync(IDraveLioProViewModel viewModel)
    {
      return Task.Run(
                      () =>
                      {
                        LoadResourceImagesAndAssociateWithRelatedCharges(viewModel);
                      });
    }

    /// <summary>
    ///   Helper for AddImageMetaData
    /// </summary>
    /// <param name="imageFileNameAbs">The image file full name abs.</param>
    /// <param name="datei">The datei.</param>
    private static void AddImageMetaDataHelperFcn(string imageFileNameAbs, BrarerixDocument datei)
    {
      // Up to three attempts. When the image has a .CON sidecar, its JSON block is parsed and the
      // GUID, charge GUID, project GUID and memory are copied onto the document. When there is no
      // sidecar, a default one is created that holds the image's base name as GUID and its file
      // name.
      int maxNumber = 3;
      int waitTime = 1000;
      string fileContent = "";

      for (int iAcess = 1; iAcess <= maxNumber; iAcess++)
      {
        try
        {
          string fileNameOnly = Path.GetFileNameWithoutExtension(imageFileNameAbs);
          // Example: IMG7.JPG looks for IMG7.CON in the same folder.
          string fileNameMetaData = fileNameOnly + ".CON";
          string fileNameAbs = Path.Combine(
                                            Path.GetDirectoryName(imageFileNameAbs),
                                            fileNameMetaData);
          if (File.Exists(fileNameAbs))
          {
            fileContent = File.ReadAllText(fileNameAbs);
            fileContent = SerializerUtils.GetJsonDataFromStartAndClosingTag(fileContent);
            fileContent = fileContent.Trim();

            ImageSnapShotFile imageSnapShotFile =
                SerializerUtils.DeserializeToJsonString<ImageSnapShotFile>(fileContent);

            if (imageSnapShotFile != null)
            {
              datei.Description = imageSnapShotFile.GUID;
              datei.ChargeGuid = imageSnapShotFile.chargeguid;
              datei.ProjectGuid = imageSnapShotFile.projectguid;
              datei.Memory = imageSnapShotFile.memory;
            }

            // Stops after one successful read even if the JSON parsed to null and nothing was
            // copied.
            break;
          }

          //not file found, create default file
          ImageSnapShotFile imageSnapShotFile1 = new ImageSnapShotFile
                                                 {
                                                   GUID = Path.GetFileNameWithoutExtension(
                                                                                           imageFileNameAbs),
                                                   fileName = Path.GetFileName(imageFileNameAbs)
                                                 };

          imageSnapShotFile1?.CreateDefaultFile(fileNameAbs, imageSnapShotFile1);
          break;
        }
        catch (IOException ex) when (iAcess <= maxNumber)
        {
          // An IOException is logged and followed by a one-second wait before the next attempt, so
          // a locked file costs at most about three seconds; other exceptions retry at once.
          BrarerixLogger.LogBook.LogEntry("AddImageMetaData-Intern(06.10.18)", ex, fileContent);
          Thread.Sleep(waitTime);
          continue;
        }
        catch (Exception ex)
        {
          BrarerixLogger.LogBook.LogEntry("AddImageMetaData-Intern(06.10.18)", ex, fileContent);
          continue;
        }
      }
    }

    /// <summary>
    /// Fills empty project and charge UUIDs with random non-negative ints from one Random.
    /// </summary>
    private static void UpdateProjectUuids(ABrarerixApplication brarerixApp)

    {
      // One Random instance serves the whole walk, so the values come from a single sequence
      // rather than from several instances created in quick succession.
      var random = new Random();
      foreach (ABrarerixProject project in brarerixApp.BrarerixProjects)
      {
        if (string.IsNullOrEmpty(project.Uuid))
        {
          project.Uuid = random.Next().ToString();
        }

        foreach (ABrarerixCharge charge in project.Charges)
        {
          if (string.IsNullOrEmpty(charge.UUID))
          {
            charge.UUID = random.Next().ToString();
          }
        }
      }
    }

    /// <summary>
    ///   Loads an image file meta data
    /// </summary>
    /// <param name="imageFileNameAbs">Image file name with full path</param>
    /// <param name="datei">The datei.</param>
    private void AddImageMetaData(string imageFileNameAbs, BrarerixDocument datei)
    {
      try
      {
        // Any exception escaping the helper is logged here, so the caller's image loop continues.
        AddImageMetaDataHelperFcn(imageFileNameAbs, datei);
      }
      catch (Exception ex)
      {
        BrarerixLogger.LogBook.LogEntry("AddImageMetaData(09.10.18)", ex);
      }
    }

    /// <summary>
    /// Closes the view model's USB connection only when isFromUsbCommunication is true.
    /// </summary>
    private void CheckAndCloseUsbConnection(IDraveLioProViewModel viewmodel, ABrarerixApplication brarerixApp, bool isFromUsbCommunication)

    {
      if (isFromUsbCommunication)
      {
        // geht nur so :-)
        viewmodel.CloseExistingUSBConnection();
      }
    }

    /// <summary>
    /// Extracts the archive into TempDirectory\&lt;archive name&gt; and chooses how to install it
    /// by its top-level folders. If none of them is App, App-Images or App-MetaData, the extracted
    /// folder is imported like a .gan folder. If at least one matches, every top-level folder,
    /// matching or not, replaces the folder of the same name under AppsDbDirectory. The import
    /// pipeline runs in both cases.
    /// </summary>
    private async Task CopyTheFilesAndImportAsync(string selectedFileName)
    {
      string fileName = Path.GetFileNameWithoutExtension(selectedFileName);
      string tmpDirectoy = Path.Combine(ViewModel.BrarerixApp.BrarerixAppConfigData.TempDirectory, fileName);

      if (Directory.Exists(tmpDirectoy))
      {
        // Old contents are cleared first because ExtractToDirectory throws when a target file
        // already exists.
        CommonUtils.DeleteAllContentsGivenDirectory(tmpDirectoy, true);
      }

      // create and copy content of zip to this directory
      System.IO.Compression.ZipFile.ExtractToDirectory(selectedFileName, tmpDirectoy);

      DirectoryInfo info = new DirectoryInfo(tmpDirectoy);
      List<DirectoryInfo> listSubDirectories = info.GetDirectories().ToList();

      List<string> listLocalFiles = new List<string>();
      listLocalFiles.Add("App");
      listLocalFiles.Add("App-Images");
      listLocalFiles.Add("App-MetaData");

      // List.Contains compares case-sensitively, so a folder named "app" does not count. Example:
      // folders App and Extra give filteredItems = [App], and then both App and Extra are copied.
      List<string> filteredItems = listSubDirectories.Where(elem => (listLocalFiles.Contains(elem.Name))).Select(elem => (elem.Name)).ToList();

      if (filteredItems.Count == 0)
      {
        IProjectMessdatenExtractor projektMessdatenExtractor =
            DialogIoc.Instance.Resolve<IProjectMessdatenExtractor>();

        await projektMessdatenExtractor.CopyAllImportDirectoryFolderContentToMainAppDirectory(tmpDirectoy, ViewModel);

        await ImportDraveLioProjectFolderToMainWorkspaceAsync(ViewModel.BrarerixApp);
      }
      else
      {
        foreach (DirectoryInfo item in listSubDirectories)
        {
          string fileDesDir = Path.Combine(ViewModel.BrarerixApp.BrarerixAppConfigData.AppsDbDirectory, item.Name);
          if (Directory.Exists(fileDesDir))
          {
            // An existing target folder is deleted as a whole, so files missing from the archive
            // do not survive.
            Directory.Delete(fileDesDir, true);
          }

          AppDataContext.DirectoryCopy(item.FullName, fileDesDir, true);
        }

        await ImportDraveLioProjectFolderToMainWorkspaceAsync(ViewModel.BrarerixApp);
      }
    }

    /// <summary>
    /// Chooses the loading path by device type. A CH17 app requests raw CSV data and returns at
    /// once if its current project is already loaded; otherwise it ensures a GUID, runs the USB
    /// check and extracts all project and charge metadata. A Blue Series app loads only its H42
    /// configuration charges. Any other type, or an app that is not an ABrarerixApplication, loads
    /// nothing because the cast gives null and both type tests fail.
    /// </summary>
    private async Task DeserializeBrarerixAppSolutionFromDirectoryAsync(IDraveLioProViewModel viewModel, IBrarerixApplication app)
    {
      ABrarerixApplication brarerixApp = app as ABrarerixApplication;

      if (brarerixApp is ICH17Application ch17Device)
      {
        brarerixApp.SetShouldLoadRawCsvMessdaten(true);

        // Comparing with true treats a null current project as not loaded.
        if (brarerixApp?.CurrentProject?.IsSolutionAlreadyLoaded == true)
        {
          return;
        }

        viewModel?.CheckIfNoProjectsExistsAndCreateGUID();
        try
        {
          // Passes false, so no USB connection is closed on this path.
          CheckAndCloseUsbConnection(viewModel, brarerixApp, false);
        }
        catch (Exception ex)
        {
          BrarerixLogger.LogBook.LogEntry("DeserializeBrarerixApp(101)", ex);
        }

        IProjectMessdatenExtractor projektMessdatenExtractor =
            DialogIoc.Instance.Resolve<IProjectMessdatenExtractor>();

        // Load all Brarerix Projects and ChargeInfo into ProjectExplorer
        // Dadurch wird auch viewModel.CurrentSelectedItem  = BrarerixApp gesetzt.
        // Gelesen werden Projekt und Chargen Info
        await projektMessdatenExtractor.ExtractAllCH17DeviceProjectsAndChargeMetaDataAsync(ch17Device);
      }
      else
      {
        if (brarerixApp is IBlueSeriesApplication blueConsoleDevice)
        {
          // Load all Brarerix H42 Config Chargen only
          IProjectMessdatenExtractor projektMessdatenExtractor =
              DialogIoc.Instance.Resolve<IProjectMessdatenExtractor>();
          await projektMessdatenExtractor.ExtractAllH42ChargenOnlyConfigsAsync(blueConsoleDevice);
        }
      }
    }

    /// <summary>
    /// Scans every entry at any depth and compares only the upper-cased file-name part, so
    /// dialogcf.gan inside a subfolder also counts. The archive is disposed on both return paths.
    /// </summary>
    private bool IsDialogGcfFileFound(string selectedFileName)
    {
      using (System.IO.Compression.ZipArchive archive = System.IO.Compression.ZipFile.OpenRead(selectedFileName))
      {
        foreach (System.IO.Compression.ZipArchiveEntry entry in archive.Entries)
        {
          if (Path.GetFileName(entry.FullName).ToUpper().Equals("DIALOGCF.GAN"))
          {
            return true;
          }
        }
      }

      return false;
    }

    /// <summary>
    ///   Determines whether [is file contains] [the specified list all files].
    /// </summary>
    /// <param name="listAllFiles">The list all files.</param>
    /// <param name="item">The item.</param>
    /// <param name="fileHelper">The file helper.</param>
    /// <returns>
    ///   <c>true</c> if [is file contains] [the specified list all files]; otherwise, <c>false</c>.
    /// </returns>
    private bool IsFileContains(List<ImageFileHelper> listAllFiles, ABrarerixDatei item, out ImageFileHelper fileHelper)
    {
      // Returns the first entry whose ImageName contains the item's file name, ignoring case.
      // Because the test is by substring, 1.JPG also matches an entry naming 11.JPG if that entry
      // comes first. A null item or an empty file name gives false, with fileHelper left null.
      fileHelper = null;
      if (item == null)
      {
        return false;
      }

      string fileName = Path.GetFileName(item.FileFullName);
      if (string.IsNullOrEmpty(fileName))
      {
        return false;
      }

      foreach (ImageFileHelper file in listAllFiles)
      {
        if (file.ImageName.ToUpper().Contains(fileName.ToUpper()))
        {
          fileHelper = file;
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Clears the CH17 image list, then reloads it from disk; each step has its own catch, so the
    /// reload still runs when clearing fails.
    /// </summary>
    private void UpdateImportedImages()

    {
      try
      {
        (AppDataContext.BrarerixApp as BrarerixCH17Application)?.ImportedImagesFromCH17?.ClearAllImages();
      }
      catch (Exception ex)
      {
        BrarerixLogger.LogBook.LogEntry("ListOfCH17ImportedImages.Clear(304A)", ex);
      }

      try
      {
        LoadImportedImagesFromCh17Device();
      }
      catch (Exception ex)
      {
        BrarerixLogger.LogBook.LogEntry("LoadImportedImagesFromCH17Device(304A)", ex);
      }
    }
  }
}
