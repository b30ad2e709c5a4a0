using DraveLio.Interfaces.V1.ViewModels;
using System.ComponentModel;

namespace DraveLio.Interfaces.V1.ChartModels
{

   /// <summary>
   ///This interface represent the members of the DynamicWave viewmodel class that managed the wave details chart
   /// </summary>
    public interface ISeriesToolBarExportViewViewModel
    {
        /// <summary>
        /// Declared here so that bindings through the interface are notified when the settable menu
        /// properties change.
        /// </summary>
        event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Occurs when the user has selected a gridline item from the menuitems
        /// </summary>
        EChartGridMenuType ChartGridCategory { get; set; }

        /// <summary>
        /// Occurs when the user has selected a zoom category from the menu item
        /// </summary>
        EChartZoomCategory ChartZoomCategory { get; set; }

        /// <summary>
        /// These flags mirror those in IBrarerixRadChartViewViewModel and should stay in step with
        /// them.
        /// </summary>
        bool EnableDisplayStatistics { get; set; }

        bool IsStripLinesEnable { get; set; }
        bool IsTrackBallEnable { get; set; }

        /// <summary>
        /// A pair of change flags; one is for the line chart itself and one for its menu.
        /// </summary>
        bool LineChartChanged { get; set; }

        bool LineChartMenuChanged { get; set; }

        bool ShowLegend { get; set; }

        BrarerixDelegateCommand OpenExternalChartWindowsCommand { get; }
    }
}
