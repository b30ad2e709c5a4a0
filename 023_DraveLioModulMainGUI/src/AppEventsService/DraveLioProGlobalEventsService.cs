/*
 * Relays application-wide notifications between parts of the GUI that do not reference one
 * another. A caller invokes a Publish method, which raises the matching event with this object as
 * sender and a newly built argument object. The event delegates are the only state, so a publisher
 * and its subscribers must hold the same instance to reach each other. Handlers run synchronously
 * on the publisher's thread in subscription order. Nothing is queued or replayed, so a handler
 * attached after a publish never sees it. One method calls a static display helper directly
 * instead of raising an event.
 */
using System;
using DraveLio.Core.UserControls.Library.Measurements;
using DraveLio.Interfaces.V1.AppEvents;
using DraveLio.Interfaces.V1.Events;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.Model;

namespace DraveLio.Modul.MainGUI.AppEventsService;

public class DraveLioProGlobalEventsService : IDraveLioProGlobalEventsService
{
	/// <summary>
	/// With no handlers attached, an event field is null. Every Publish method uses ?. so that
	/// raising it then does nothing instead of throwing. The field is also read only once, so a
	/// handler removed on another thread cannot cause a NullReferenceException.
	/// </summary>
	public event EventHandler<AssociatedCH17DeviceToWorkspaceEventArgs> AssociatedCH17DeviceToWorkspace;
	public event EventHandler<BackgroundTaskAlreadyLaunchedEventArgs> BackgroundTaskAlreadyLaunched;
	public event EventHandler<UpdateSelectedChargeEventArgs> ChargeDetailsUpdating;
	public event EventHandler<ChargeDisplayDetailsRequestedEventArgs> ChargeDisplayDetailsRequested;
	public event EventHandler<ChargeImageSelectedEVentArgs> ChargeImageSelected;
	public event EventHandler<ChargeImageEventArgs> ChargeImageUpdated;
	public event EventHandler<ChargeMessdatenLoadedEventArgs> ChargeMessdatenLoaded;
	public event EventHandler<UpdateChargeMetaDataEventArgs> ChargeMetaDataUpdating;
	public event EventHandler<ChargesDetailsDisplayModeChangedEventArgs> ChargesDetailsDisplayModeChanged;
	public event EventHandler<ChargeSelectedEventArgs> ChargeSelectedEvent;
	public event EventHandler<ChargeTabControlsItemInitializedEventArgs> ChargeTabControlsItemInitialized;
	public event EventHandler<CloseAllToastNotificationsRequestedEventArgs> CloseAllToastNotificationsRequested;
	public event EventHandler<DisplayUsbLogViewerRequestedEventArgs> DisplayUsbLogViewerRequested;
	public event EventHandler<EnableMainProjectViewRequestedEventArgs> EnableMainProjectViewRequested;
	public event EventHandler<FirmwareTabContolOpenedEventArgs> FirmwareTabContolOpening;
	public event EventHandler<FirmwareUpdatesFinishedEventArgs> FirmwareUpdatesTerminated;
	public event EventHandler<ImageFlipViewInitializedEventArgs> ImageFlipViewInitialized;
	public event EventHandler<ImageListSelectedIndexChangedEventArgs> ImageListSelectedIndexChanged;
	public event EventHandler<ImageStrechingSettingsChangedEventArgs> ImageStrechingSettingsChanged;
	public event EventHandler<MainWindowSizeMinimumReachedEventArgs> MainWindowSizeMinimumReached;
	public event EventHandler<OpenProjectImagesFolderRequestedEventArgs> OpenProjectImagesFolderRequested;
	public event EventHandler<ProjectSelectedEventArgs> ProjectSelectedEvent;
	public event EventHandler<DisableRadBusyEventArgs> RadBusyDisabling;
	public event EventHandler<EnableRadBusyEventArgs> RadBusyEnabling;
	public event EventHandler<RemoveAllTabItemsRequestedEventArgs> RemoveTabitemConfigRequested;
	public event EventHandler<SensorImagePathUpdatingEventArgs> SensorImagePathUpdating;
	public event EventHandler<SslTlsSecurityDetectedEventArgs> SslTlsSecurityDetected;
	public event EventHandler<TabPanelDisplayChangedEventArgs> TabPanelDisplayChanged;
	public event EventHandler<ToastNotificationOpeningEventArgs> ToastNotificationOpening;

	/// <summary>
	/// Raises no event. It calls the static DispayTabControl helper itself with the fixed
	/// TabControlMainUI view, so it acts even when nothing is subscribed and listeners of this
	/// service are not told.
	/// </summary>
	public void DisplayDetailsTabControlSelectedItem()
	{
		DataViewDisplayModeHandlerMethods.DispayTabControl(UIs.Interfaces.DialogViewsState.CH17Views.TabControlMainUI);
	}

	/// <summary>
	/// Wraps the given device in the arguments unchanged with no null check, so a null device
	/// reaches every handler as null.
	/// </summary>
	public void PublishAssociatedCH17DeviceToWorkspace(IBrarerixDevice device)
	{
		AssociatedCH17DeviceToWorkspace?.Invoke(this, new AssociatedCH17DeviceToWorkspaceEventArgs(device));
	}

	public void PublishBackgroundTaskAlreadyLaunched()
	{
		BackgroundTaskAlreadyLaunched?.Invoke(this, new BackgroundTaskAlreadyLaunchedEventArgs());
	}

	/// <summary>
	/// Raises ChargeDetailsUpdating with UpdateSelectedChargeEventArgs, while
	/// PublishSelectedChargeEvent raises ChargeSelectedEvent. Both carry the charge as passed, so
	/// handlers tell the two cases apart only by which event they subscribed to.
	/// </summary>
	public void PublishChargeDetailsUpdating(IBrarerixCharge selectedCharge)
	{
		ChargeDetailsUpdating?.Invoke(this, new UpdateSelectedChargeEventArgs(selectedCharge));
	}

	public void PublishChargeDisplayDetailsRequested()
	{
		ChargeDisplayDetailsRequested?.Invoke(this, new ChargeDisplayDetailsRequestedEventArgs());
	}

	public void PublishChargeImageSelected()
	{
		ChargeImageSelected?.Invoke(this, new ChargeImageSelectedEVentArgs());
	}

	public void PublishChargeImageUpdated()
	{
		ChargeImageUpdated?.Invoke(this, new ChargeImageEventArgs());
	}

	public void PublishChargeMessdatenLoaded()
	{
		ChargeMessdatenLoaded?.Invoke(this, new ChargeMessdatenLoadedEventArgs());
	}

	public void PublishChargesDetailsDisplayModeChanged()
	{
		ChargesDetailsDisplayModeChanged?.Invoke(this, new ChargesDetailsDisplayModeChangedEventArgs());
	}

	public void PublishChargeTabControlsItemInitialized()
	{
		ChargeTabControlsItemInitialized?.Invoke(this, new ChargeTabControlsItemInitializedEventArgs());
	}

	public void PublishCloseAllToastNotificationsRequested()
	{
		CloseAllToastNotificationsRequested?.Invoke(this, new CloseAllToastNotificationsRequestedEventArgs());
	}

	public void PublishDisplayUsbLogViewerRequested()
	{
		DisplayUsbLogViewerRequested?.Invoke(this, new DisplayUsbLogViewerRequestedEventArgs());
	}

	public void PublishEnableMainProjectViewRequested()
	{
		EnableMainProjectViewRequested?.Invoke(this, new EnableMainProjectViewRequestedEventArgs());
	}

	/// <summary>
	/// Raises RadBusyEnabling, and its counterpart PublishOnDisablingRadBusyIndicator raises
	/// RadBusyDisabling. The two are independent events, so nothing here counts or pairs enable and
	/// disable calls.
	/// </summary>
	public void PublishEnablingRadBusyIndicator()
	{
		RadBusyEnabling?.Invoke(this, new EnableRadBusyEventArgs());
	}

	public void PublishFirmwareTabContolOpening()
	{
		FirmwareTabContolOpening?.Invoke(this, new FirmwareTabContolOpenedEventArgs());
	}

	/// <summary>
	/// Raises the event named FirmwareUpdatesTerminated but with FirmwareUpdatesFinishedEventArgs,
	/// which subscribers must declare as their handler's argument type.
	/// </summary>
	public void PublishFirmwareUpdatesTerminated()
	{
		FirmwareUpdatesTerminated?.Invoke(this, new FirmwareUpdatesFinishedEventArgs());
	}

	public void PublishImageFlipViewInitialized()
	{
		ImageFlipViewInitialized?.Invoke(this, new ImageFlipViewInitializedEventArgs());
	}

	/// <summary>
	/// The index is forwarded with no range check against any list; for example, -1 reaches
	/// handlers unchanged.
	/// </summary>
	public void PublishImageListSelectedIndexChanged(int selectedIndex)
	{
		ImageListSelectedIndexChanged?.Invoke(this, new ImageListSelectedIndexChangedEventArgs(selectedIndex));
	}

	public void PublishImageStrechingSettingsChanged(int stretchValue)
	{
		ImageStrechingSettingsChanged?.Invoke(this, new ImageStrechingSettingsChangedEventArgs(stretchValue));
	}

	/// <summary>
	/// The flag is forwarded as is, so handlers receive both true and false and must act on its
	/// value, not merely on the event firing.
	/// </summary>
	public void PublishMainWindowSizeMinimumReached(bool isminimum)
	{
		MainWindowSizeMinimumReached?.Invoke(this, new MainWindowSizeMinimumReachedEventArgs(isminimum));
	}

	public void PublishOnDisablingRadBusyIndicator()
	{
		RadBusyDisabling?.Invoke(this, new DisableRadBusyEventArgs());
	}

	public void PublishOpenProjectImagesFolderRequested()
	{
		OpenProjectImagesFolderRequested?.Invoke(this, new OpenProjectImagesFolderRequestedEventArgs());
	}

	public void PublishRemoveTabitemConfigRequested()
	{
		RemoveTabitemConfigRequested?.Invoke(this, new RemoveAllTabItemsRequestedEventArgs());
	}

	public void PublishSelectedChargeEvent(IBrarerixCharge selectedCharge)
	{
		ChargeSelectedEvent?.Invoke(this, new ChargeSelectedEventArgs(selectedCharge));
	}

	public void PublishSelectedProjectEvent(IBrarerixProject project)
	{
		ProjectSelectedEvent?.Invoke(this, new ProjectSelectedEventArgs(project));
	}

	public void PublishSensorImagePathUpdating(IBrarerixCharge charge)
	{
		SensorImagePathUpdating?.Invoke(this, new SensorImagePathUpdatingEventArgs(charge));
	}

	public void PublishSslTlsSecurityDetected()
	{
		SslTlsSecurityDetected?.Invoke(this, new SslTlsSecurityDetectedEventArgs());
	}

	public void PublishTabPanelDisplayChanged(bool isTabpanelChanged)
	{
		TabPanelDisplayChanged?.Invoke(this, new TabPanelDisplayChangedEventArgs(isTabpanelChanged));
	}

	/// <summary>
	/// As in every Publish method, an exception thrown by a handler surfaces in this call, and
	/// handlers subscribed after it do not run.
	/// </summary>
	public void PublishToastNotificationOpening(IBrarerixToastMessage toastMessage)
	{
		ToastNotificationOpening?.Invoke(this, new ToastNotificationOpeningEventArgs(toastMessage));
	}

	/// <summary>
	/// Raises ChargeMetaDataUpdating. Unlike PublishChargeDetailsUpdating, it passes no charge, so
	/// its arguments name no charge.
	/// </summary>
	public void PublishUpdatingChargeMetadata()
	{
		ChargeMetaDataUpdating?.Invoke(this, new UpdateChargeMetaDataEventArgs());
	}
}
