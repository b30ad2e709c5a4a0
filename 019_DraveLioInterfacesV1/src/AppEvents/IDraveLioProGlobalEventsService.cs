using DraveLio.Interfaces.V1.Events;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.Model;
using System;

namespace DraveLio.Interfaces.V1.AppEvents
{
    /// <summary>
    /// This interface encapsulates all DraveLioPRO events strategy
    /// </summary>
    public interface IDraveLioProGlobalEventsService
    {
        /// <summary>
        /// Occurs when selected charge has been published
        /// </summary>
        event EventHandler<ChargeSelectedEventArgs> ChargeSelectedEvent;

        /// <summary>
        /// Occurs when selected charge details are updating
        /// </summary>
        event EventHandler<UpdateSelectedChargeEventArgs> ChargeDetailsUpdating;

        /// <summary>
        /// Occurs when updating selected charge metadata 
        /// </summary>
        event EventHandler<UpdateChargeMetaDataEventArgs> ChargeMetaDataUpdating;

        /// <summary>
        /// Occurs when selected project has been published
        /// </summary>
        event EventHandler<ProjectSelectedEventArgs> ProjectSelectedEvent;

        /// <summary>
        /// Occurs when Associated CH17 device to workspace
        /// </summary>
        event EventHandler<AssociatedCH17DeviceToWorkspaceEventArgs> AssociatedCH17DeviceToWorkspace;

        /// <summary>
        /// Occurs when sensors charge image has been updated successfully
        /// </summary>
        event EventHandler<ChargeImageEventArgs> ChargeImageUpdated;

        /// <summary>
        /// Occurs when sensors charge image has been selected from the browser view and before updating the corresponding UI view
        /// </summary>
        event EventHandler<ChargeImageSelectedEVentArgs> ChargeImageSelected;

        /// <summary>
        /// Occurs when sensors charge metadata has been selected from the browser view
        /// </summary>
        event EventHandler<ChargeMessdatenLoadedEventArgs> ChargeMessdatenLoaded;

        /// <summary>
        /// Occurs when sensors charge display details has been requested from the browser view
        /// </summary>
        event EventHandler<ChargeDisplayDetailsRequestedEventArgs> ChargeDisplayDetailsRequested;

        /// <summary>
        /// Occurs when charges details display mode was changed from either Live or Archive
        /// </summary>
        event EventHandler<ChargesDetailsDisplayModeChangedEventArgs> ChargesDetailsDisplayModeChanged;

        /// <summary>
        /// Occurs when charge details tab item is initialized
        /// </summary>
        event EventHandler<ChargeTabControlsItemInitializedEventArgs> ChargeTabControlsItemInitialized;

        /// <summary>
        /// Occurs when tab panel control is updated
        /// </summary>
        event EventHandler<TabPanelDisplayChangedEventArgs> TabPanelDisplayChanged;

        /// <summary>
        /// Occurs when the user main window reach the minimum size
        /// </summary>
        event EventHandler<MainWindowSizeMinimumReachedEventArgs> MainWindowSizeMinimumReached;

        /// <summary>
        /// Occurs when the user main window radbusy indicator is being busy and disabled
        /// </summary>
        event EventHandler<DisableRadBusyEventArgs> RadBusyDisabling;

        /// <summary>
        /// Occurs when the user main window radbusy indicator is being busy and enabled
        /// </summary>
        event EventHandler<EnableRadBusyEventArgs> RadBusyEnabling;

        /// <summary>
        /// Occurs when user open external window to display the main project
        /// </summary>
        event EventHandler<DisplayUsbLogViewerRequestedEventArgs> DisplayUsbLogViewerRequested;
      
        /// <summary>
        /// Occurs when update firmware background operation is running
        /// </summary>
        event EventHandler<BackgroundTaskAlreadyLaunchedEventArgs> BackgroundTaskAlreadyLaunched;

        /// <summary>
        /// Occurs when firmware configuration controls view has been opened
        /// </summary>
        event EventHandler<FirmwareTabContolOpenedEventArgs> FirmwareTabContolOpening;

        /// <summary>
        /// Occurs when the firmware updates have finished
        /// </summary>
        event EventHandler<FirmwareUpdatesFinishedEventArgs> FirmwareUpdatesTerminated;

        /// <summary>
        /// Occurs when external image flipview has been initialized
        /// </summary>
        event EventHandler<ImageFlipViewInitializedEventArgs> ImageFlipViewInitialized;

        /// <summary>
        /// Occurs when the flipview has its selected image index changed
        /// </summary>
        /// <remarks>
        /// The event argument contain event.NewValue property that contain the image listbox index selected
        /// </remarks>
        event EventHandler<ImageListSelectedIndexChangedEventArgs> ImageListSelectedIndexChanged;

        /// <summary>
        /// Occurs when the imagebox streching settings has changed
        /// This event can be used to keep imagebox controls synchronized
        /// </summary>
        event EventHandler<ImageStrechingSettingsChangedEventArgs> ImageStrechingSettingsChanged;

        /// <summary>
        /// Occurs when the user has clicked on the openproject image button
        /// </summary>
        event EventHandler<OpenProjectImagesFolderRequestedEventArgs> OpenProjectImagesFolderRequested;

        /// <summary>
        /// Occurs when the user has clicked on the closetoast notification command
        /// </summary>
        /// <remarks>
        /// Use this event when we need to remove all unclosed toast notification before displaying new notification
        /// </remarks>
        event EventHandler<CloseAllToastNotificationsRequestedEventArgs> CloseAllToastNotificationsRequested;

        /// <summary>
        /// Occurs when the user has requested archives projects explorer
        /// </summary>
        event EventHandler<EnableMainProjectViewRequestedEventArgs> EnableMainProjectViewRequested;

        /// <summary>
        /// Occurs when the user has requested to change tabpanel items config
        /// </summary>
        event EventHandler<RemoveAllTabItemsRequestedEventArgs> RemoveTabitemConfigRequested;

        /// <summary>
        /// Occurs when the user has requested to detect the usb device security policies
        /// </summary>
        /// <remarks>
        /// This event has been introduced because depends on the messages thrown by the WinUSB API,
        /// we can easily determine if some security policies are throwing wrong informations, in other hands throwing access denied
        /// This approach make easy to give insight to the end user and also bypass the hard core that often used to detect USB HID devices
        /// </remarks>
        event EventHandler<SslTlsSecurityDetectedEventArgs> SslTlsSecurityDetected;

        /// <summary>
        /// Occurs when the user has requested to update the project images according to the displayed chart view
        /// </summary>
        event EventHandler<SensorImagePathUpdatingEventArgs> SensorImagePathUpdating;

        /// <summary>
        /// Occurs when a toast notification is being opened
        /// </summary>
        event EventHandler<ToastNotificationOpeningEventArgs> ToastNotificationOpening;

        /// <summary>
        /// Use this method to show the details tab control selected item before a user has selected a project item on the explorer view
        /// </summary>
        void DisplayDetailsTabControlSelectedItem();

        /// <summary>
        /// Publish the changing display details to all subcribing views on DraveLioPROView
        /// </summary>
        void PublishEnablingRadBusyIndicator();

        /// <summary>
        /// Publish the changing display details to all subcribing views on DraveLioPROView
        /// </summary>
        void PublishOnDisablingRadBusyIndicator();

        /// <summary>
        /// Update the changing display details settings to all subscribing views on DraveLioPROView which allow user authentication
        /// </summary>
        void PublishUpdatingChargeMetadata();

        /// <summary>
        /// Raises ChargeSelectedEvent for the given charge.
        /// </summary>
        void PublishSelectedChargeEvent(IBrarerixCharge selectedCharge);

        /// <summary>
        /// Raises ProjectSelectedEvent; the parameter carries a project despite its name.
        /// </summary>
        void PublishSelectedProjectEvent(IBrarerixProject selectedCharge);

        /// <summary>
        /// Raises AssociatedCH17DeviceToWorkspace with the device now bound to the workspace.
        /// </summary>
        void PublishAssociatedCH17DeviceToWorkspace(IBrarerixDevice device);

        /// <summary>
        /// Raises ChargeImageUpdated once the image update has succeeded.
        /// </summary>
        void PublishChargeImageUpdated();

        /// <summary>
        /// Raises ChargeImageSelected before the matching view is refreshed.
        /// </summary>
        void PublishChargeImageSelected();

        /// <summary>
        /// Raises ChargeDetailsUpdating for the given charge.
        /// </summary>
        void PublishChargeDetailsUpdating(IBrarerixCharge selectedCharge);

        /// <summary>
        /// Raises ChargeMessdatenLoaded.
        /// </summary>
        void PublishChargeMessdatenLoaded();

        /// <summary>
        /// Raises ChargeDisplayDetailsRequested.
        /// </summary>
        void PublishChargeDisplayDetailsRequested();

        /// <summary>
        /// Raises ChargesDetailsDisplayModeChanged when switching between Live and Archive.
        /// </summary>
        void PublishChargesDetailsDisplayModeChanged();

        /// <summary>
        /// Raises ChargeTabControlsItemInitialized.
        /// </summary>
        void PublishChargeTabControlsItemInitialized();

        /// <summary>
        /// Raises TabPanelDisplayChanged; the flag tells subscribers whether the tab panel changed.
        /// </summary>
        void PublishTabPanelDisplayChanged(bool isTabpanelChanged);

        /// <summary>
        /// Raises MainWindowSizeMinimumReached; the flag tells whether the minimum size is reached.
        /// </summary>
        void PublishMainWindowSizeMinimumReached(bool isminimum);

        /// <summary>
        /// Raises DisplayUsbLogViewerRequested.
        /// </summary>
        void PublishDisplayUsbLogViewerRequested();

        /// <summary>
        /// Raises BackgroundTaskAlreadyLaunched while a firmware update is still running.
        /// </summary>
        void PublishBackgroundTaskAlreadyLaunched();

        /// <summary>
        /// Raises FirmwareTabContolOpening.
        /// </summary>
        void PublishFirmwareTabContolOpening();

        /// <summary>
        /// Raises FirmwareUpdatesTerminated.
        /// </summary>
        void PublishFirmwareUpdatesTerminated();

        /// <summary>
        /// Raises ImageFlipViewInitialized.
        /// </summary>
        void PublishImageFlipViewInitialized();

        /// <summary>
        /// Raises ImageListSelectedIndexChanged; the index reaches subscribers as the NewValue of
        /// the event arguments.
        /// </summary>
        void PublishImageListSelectedIndexChanged(int selectedIndex);

        /// <summary>
        /// Raises ImageStrechingSettingsChanged so that all image boxes take the same stretch
        /// value.
        /// </summary>
        void PublishImageStrechingSettingsChanged(int stretchValue);

        /// <summary>
        /// Raises OpenProjectImagesFolderRequested.
        /// </summary>
        void PublishOpenProjectImagesFolderRequested();

        /// <summary>
        /// Raises CloseAllToastNotificationsRequested; call it before showing a new toast so that
        /// old ones are removed.
        /// </summary>
        void PublishCloseAllToastNotificationsRequested();

        /// <summary>
        /// Raises EnableMainProjectViewRequested.
        /// </summary>
        void PublishEnableMainProjectViewRequested();

        /// <summary>
        /// Raises RemoveTabitemConfigRequested.
        /// </summary>
        void PublishRemoveTabitemConfigRequested();

        /// <summary>
        /// Raises SslTlsSecurityDetected.
        /// </summary>
        void PublishSslTlsSecurityDetected();

        /// <summary>
        /// Raises ToastNotificationOpening with the message about to be shown.
        /// </summary>
        void PublishToastNotificationOpening(IBrarerixToastMessage toastMessage);

        /// <summary>
        /// Raises SensorImagePathUpdating for the given charge.
        /// </summary>
        void PublishSensorImagePathUpdating(IBrarerixCharge charge);
    }
}
