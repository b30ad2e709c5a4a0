/*
 * Declares one closeable tab item per detail view, covering list and grid measurements, firmware,
 * the logbook, the charge report, project images, the line chart, the USB log and user
 * documentation, plus calls that add, remove, query, clear, reset and refresh these tabs alongside
 * a view model.
 */
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.UIs.Interfaces.Views;

namespace DraveLio.UIs.Interfaces.Services
{
    /// <summary>
    /// wrap all closeabletabItem Open from Class => UcLeftBrarerixGridItems
    /// </summary>
    public interface ICloseableTabItemService
    {
        /// <summary>
        /// Each tab property below has only a getter, so callers can read the tab items through
        /// this interface but cannot replace them.
        /// </summary>
        CloseableBrarerixTabItem TabItemChargeDetailsListenMessungConfig { get; }
        CloseableBrarerixTabItem TabItemChargeDetailsListenMessungDataTable { get; }
        CloseableBrarerixTabItem TabItemChargeDetailsListenMessungBarChart { get; }
        CloseableBrarerixTabItem TabItemChargeDetailsListenMessungBoxPlot { get; }
        CloseableBrarerixTabItem TabItemChargeDetailsGridMessungConfig { get; }
        CloseableBrarerixTabItem TabItemChargeDetailsGridMessungCSV { get; }
        CloseableBrarerixTabItem TabItemEcloseableFirmwareUI { get; }
        CloseableBrarerixTabItem TabItemLogBookViewer { get; }
        CloseableBrarerixTabItem TabItemBrarerixECloseableChargeReport { get; }
        CloseableBrarerixTabItem TabItemBrarerixECloseableProjectFolderImages { get; }
        CloseableBrarerixTabItem TabItemBrarerixECloseableTelerikLineChartView { get; }
        CloseableBrarerixTabItem TabItemBrarerixECloseableUsbLogViewer { get; }
        CloseableBrarerixTabItem TabItemBrarerixUserDocumentation { get; }
        CloseableBrarerixTabItem TabItemPELNONODevicesUserDocumentation { get; }
        IDraveLioProViewModel ViewModel { get; }

        /// <summary>
        /// check if tabItem already exist => remove it
        /// </summary>
        /// <param name="tabItem"></param>
        void RemoveCloseableTabItemIfExists(CloseableBrarerixTabItem tabItem);
        /// <summary>
        /// The new tab becomes the selected one unless false is passed as the second argument.
        /// </summary>
        void AddTabItem(CloseableBrarerixTabItem tabItemCloseable, bool shouldSetTabItemAsSelected = true);
        void ClearAllCloseableTabItems();
        bool IsSelectedTabItemChargeData(CloseableBrarerixTabItem closeableSelectedItem);
        /// <summary>
        /// Reports whether the given tab is already present, so a caller can check before adding it
        /// again.
        /// </summary>
        bool IsTabItemAlreadyExists(CloseableBrarerixTabItem tabItemCloseable);
        void RefreshTabItemBrarerixECloseableChargeConfigViewContent();
        void ResetAllCloseableTabItems();
    }
}
