/*
 * Declares a chart view model as four read-write toggle flags and twelve read-only
 * BrarerixDelegateCommand properties that a view can bind to.
 */
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Interfaces.V1.ChartModels
{

   /// <summary>
   /// This interface describe the members of the RadChartViewViewModelClass
   /// </summary>
    public interface IBrarerixRadChartViewViewModel
    {
        /// <summary>
        /// The same four flags are also declared on ISeriesToolBarExportViewViewModel.
        /// </summary>
        bool EnableDisplayStatistics { get; set; }

        bool IsStripLinesEnable { get; set; }

        bool IsTrackBallEnable { get; set; }
 
        bool ShowLegend { get; set; }

        /// <summary>
        /// Commands expose only getters, so the implementing view model supplies each instance.
        /// </summary>
        BrarerixDelegateCommand OnAddAdditionalMaterials { get; }
        
        BrarerixDelegateCommand OnAddingStatistics { get; }
        
        BrarerixDelegateCommand OnAddingStripLines { get; }
        
        BrarerixDelegateCommand OnCopyImageToClipBoard { get; }

        BrarerixDelegateCommand OnDrawStripLines { get; }

        BrarerixDelegateCommand OnEnablingLegendCommand { get; }

        BrarerixDelegateCommand OnEnablingTrackBallChart { get; }

        BrarerixDelegateCommand OnImageExportLoaded { get; }

        BrarerixDelegateCommand OnPClearChartCommand { get; }

        BrarerixDelegateCommand OnPlotingLinesChart { get; }

        /// <summary>
        /// The same command is also declared on ISeriesToolBarExportViewViewModel.
        /// </summary>
        BrarerixDelegateCommand OpenExternalChartWindowsCommand { get; }

        BrarerixDelegateCommand PrintChartViewCommand { get; }
    }
}
