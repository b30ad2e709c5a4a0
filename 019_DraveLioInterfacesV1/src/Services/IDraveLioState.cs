/*
 * Holds app-wide name and version values and a restart flag, and declares two events:
 * ChargeSelectionHandled for a selected charge and SizeChanged for the window size. Publish
 * methods are named for each event and take a charge, or a width and a height.
 */
using DraveLio.Interfaces.V1.Events;
using DraveLio.Interfaces.V1.Model;
using System;
using System.Collections.Generic;

namespace DraveLio.Interfaces.V1.Services
{
    public interface IDraveLioState
    {
        #region EVENTS

        /// <summary>
        /// ChargeSelectionHandled
        /// </summary>
        event EventHandler<ChargeSelectionHandledEventArgs> ChargeSelectionHandled;

        event EventHandler<WindowSizeChangedArgs> SizeChanged;

        #endregion

        #region PROPERTIES

        /// <summary>
        /// AppName
        /// </summary>
        string AppName { get; }






        /// <summary>
        /// DraveLioAppNameWithCurrentVersion
        /// </summary>
        string DraveLioAppNameWithCurrentVersion { get; }

        /// <summary>
        /// DraveLioVersion
        /// </summary>
        int DraveLioVersion { get; }

        /// <summary>
        /// DraveLioVersion
        /// </summary>
        string DraveLioVersionStr { get; }

        /// <summary>
        /// IntervalVersion
        /// </summary>
        int IntervalVersionNoDraveLio { get; }

        /// <summary>
        /// Versions come in pairs: DraveLioVersion as int with DraveLioVersionStr as string, and
        /// IntervalVersionNoDraveLio as int with IntervalVersion as string.
        /// </summary>
        string IntervalVersion { get; }

        bool IsNotRestartCommand { get; set; }


        #endregion

        #region METHODS

        List<DialogProWorkSpace> GetAllWorkspaceItems();

        /// <summary>
        /// SaveImage
        /// </summary>
        void OnExecuteSaveImportedImageItem(KeyValuePair<string, List<byte>> itemImage);

        /// <summary>
        /// Publish Selected Charge Data Handled
        /// </summary>
        /// <param name="selectedCharge"></param>
        void PublishSelectedChargeDataHandled(IBrarerixCharge selectedCharge);



        void PublishWindowSizeChange(double width, double height);

        #endregion
    }
}
