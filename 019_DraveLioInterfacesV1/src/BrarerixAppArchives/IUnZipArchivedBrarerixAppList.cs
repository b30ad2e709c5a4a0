using DraveLio.Interfaces.V1.Model;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;

namespace DraveLio.Interfaces.V1.BrarerixAppArchives
{
    /// <summary>
    /// Models a zipped and unzipped application
    /// Application archived
    /// </summary>
    public interface IUnZipArchivedBrarerixAppList
    {
        #region zipped gannapp solutions management

        event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// count of archived brarerix applications
        /// </summary>
        string CountListArchivedBrarerixApp { get; set; }

        int ProgressBarValue { get; set; }

        int ProgressBarMaxValue { get; set; }

        /// <summary>
        /// Returns bool, so a caller can see whether the list changed.
        /// </summary>
        bool Remove(IBrarerixApplication selectedApp);

        /// <summary>
        /// Currently selected brarerix solution.  is needed for command
        /// </summary>
        IBrarerixApplication CurrentSelectedBrarerixApp { get; set; }

        /// <summary>
        /// Both collections have setters; after an instance is replaced, views bound to the old
        /// instance see no changes until PropertyChanged is raised.
        /// </summary>
        ObservableCollection<IBrarerixApplication> ListeofUnzipBrarerixApp { get; set; }

        ObservableCollection<IUnzipDirectory> ListeofConfigFiles { get; set; }

        /// <summary>
        /// Takes a plain List; only ListeofConfigFiles raises collection change notifications.
        /// </summary>
        void AddListUnzipFiles(List<IUnzipDirectory> listeConfigFiles);

        bool AddZippedFile(IUnzipDirectory item);

        bool AddAtLastIndex(IBrarerixApplication brarerixApp);

        bool AddAtFirstIndex(IBrarerixApplication item);

        void ClearAll();

        /// <summary>
        /// Returns the deserialized application; the two members below return nothing, so their
        /// results show only in the lists.
        /// </summary>
        IBrarerixApplication DeserializeBrarerixApp(IUnzipDirectory item);
        void DeserializeAndAddZipFile(IUnzipDirectory newZipped);
        /// <summary>
        /// Task form of the call above; await it before reading the lists.
        /// </summary>
        Task DeserializeAndAddZipFileAsync(IUnzipDirectory newZipped);

        /// <summary>
        /// IUnzipDirectory.AppConfigFileName is documented as the descending sort key.
        /// </summary>
        void SortListUnzippedBrarerixSolution();

        /// <summary>
        /// Given brarerix application is setted a currently selected.
        /// Diese BrarerixApp aendert sich nur ueber Fdti serie und im Project chooser listview
        /// </summary>
        /// <param name="brarerixApp">selected brarerix App</param>
        int SetCurrentArchiveBrarerixAppAsSelected(IBrarerixApplication brarerixApp);

        /// <summary>
        /// Overload taking an index; unlike the overload above, it returns nothing.
        /// </summary>
        void SetCurrentArchiveBrarerixAppAsSelected(int selectedIndex);

        /// <summary>
        /// Returns void, so a caller cannot tell from the call whether a match was found.
        /// </summary>
        void FindProjectAndSetAsSelected(IBrarerixProject project);

        void SearchAndSetGivenChargeAsSelected(IBrarerixCharge charge);


        #endregion zipped gannapp solutions management 
    }
}
