/*
 * Declares the services for producing charge reports: the current charge and project (either may
 * be null), start and finish events for raster measurements, calls that publish a report's start
 * and finish, asynchronous report generation, closing the report window, and saving a control
 * screenshot to an absolute file path.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using DraveLio.Interfaces.V1.Model;
using DraveLio.UIs.Interfaces.Events;

namespace DraveLio.UIs.Interfaces.Services
{
    /// <summary>
    /// ownServices for ReportWindows and automaticaly open LogsBook view on Load
    /// </summary>
    public interface IChargeReportService
    {
        IBrarerixCharge? Charge { get; }
        IBrarerixProject? Project { get; }

        event EventHandler<RasterMessungStartedEventArgs> RasterMessungStarting;
        event EventHandler<RasterMessungFinishedEventArgs> RasterMessungFinished;
        void PublishReportStarted();
        void PublishReportFinished();

        Task DoGenerateChargeReportAsync(IBrarerixProject project, IBrarerixCharge charge);
        Task GenerateRasterMessungReportAsync();
        void CloseReportWindow();
        bool GenerateControlScreenShot(FrameworkElement element, string fileNameAbsoslut);
    }
}
