using System.Windows;
using System.Windows.Controls;
using DraveLio.Interfaces.V1.Reports;

namespace DraveLio.UIs.Interfaces.Services;

/// <summary>
/// service Interface for summaryView: TabControlRaster
/// </summary>
public interface IRasterMessungViewService
{
    /// <summary>
    /// The window and the history view are settable. The combo box and tab control are read-only
    /// and arrive through InitializeViews.
    /// </summary>
    Window? RasterWindows { get; set; }
    ComboBox ComboBoxRaster { get; }
    TabControl TabControlRaster { get; }
    /// <summary>
    /// May be null, so check it before reading material data.
    /// </summary>
    IReportMaterial? ComboBoxSelectedItem { get; }
    FrameworkElement? TabItemSelectedContentView { get; }
    HistoryMessDatenView HistoryMessDatenView { get; set; }

    /// <summary>
    /// Takes a plain index, whereas tab selection takes an ETabItem value.
    /// </summary>
    void SetComboxBoxMaterialSelectedIndex(int selectedIndex);
    int TabItemsTotalCount { get; }
    bool IsSummaryPaintingFinished { get; set; }

    /// <summary>
    /// set TabControlRaster selected SelectedIndex
    /// </summary>
    void SetTabControlSelectedIndex(ETabItem selectedIndex);

    /// <summary>
    /// initialize Controls in RasterWindows => display in ComboBoxRaster Material List and TabControlRaster TabItems
    /// </summary>
    void InitializeViews(TabControl tabControlRaster, ComboBox comboBoxRaster, HistoryMessDatenView historyMessDatenView);
}
