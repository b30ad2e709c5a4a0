namespace DraveLio.Interfaces.V1.Enum
{
    /// <summary>
    /// DEFAULT is 0 and every later member is numbered implicitly in declaration order. Inserting
    /// or reordering members shifts the numbers of all members after that point, so add new members
    /// only at the end.
    /// </summary>
    public enum EAction
    {
        DEFAULT=0,
        ACTION_UPDATE_CHARGEDATA_VIEWMODE,
        ACTION_DISABLE_RADBUSY_INDICATOR,
        ACTION_ENABLE_RADBUSY_INDICATOR,
        CurrentSelectedChart_LoadProjectChargeCompleted,
        REFRESH_SELECTED_CHARGE_IMAGE,
        OPEN_TOAST_NOTIFICATION_MESSAGE,
        OPEN_CUSTOM_TOAST_NOTIFICATION,
        OPEN_ControlFirmWareUpdate_TabControl,
        FirmwareUpdate_FirmwareUpdateTerminated,
        DELETE_CURENT_PROJECT_FROM_SOLUTION,
        ViewModel,
        Add_METADATA_SOLUTION_AND_UPLOAD_TO_ONEDRIVE,
        CurrentProject_SelectedCharge_OnRefreshActualSelectedBrarerixCharge,
        CHARGE_DISPLAY_MODE_SELECTED,
        TreeViewMeasurementSelection_MeasurementDisplayModeChanged,
        SelectedCharge_SensorFirstMessKanal_ImagePath,
        ViewModel_BrarerixApp_CurrentDeviceUsedForSolution,
        MeasurementAdd_Handler,
        DataImportFromSCARD_ImportTaskTerminated,
        LoadProjectCharges,
        BallonTolTipDeactivateFeatures_Message,
        CurrentProject_SelectedCharge_SelectedImageMessObjectBild_Messdaten,
        CURRENTPROJECT_SELECTEDCHARGE_DISPLAY,
        ACTION_READ_USB_DEVICE_PROPERTIES,
        ACTION_REFRESH_STRIP_LINES,
        ACTION_REFRESH_AXIS_LIMITS,
        SERVER_NO_REACHABLE,
        ACTION_ENABLE_PROJECTMAIN_UI,
        ACTION_MESSAGE_BOX_RUNNING_TASK,
        UPDATE_CHARGES_SUBTAB_ICONS,
        CLOSE_ALL_TOAST_NOTIFICATIONS,
        UPDATE_IMAGES_FLIPVIEW_MENU,
        OPEN_PROJECT_FOLDER_IMAGES,
        ACTION_IMAGE_STRETCHING_CHANGED,
        ACTION_IMAGE_INDEX_CHANGED,
        SHOW_USB_LOGVIEWER,
        REFRESH_TAB_CHARGE_SETTINGS,
        LAUNCH_SSL_TLS_SECURITY_TOAST

    }
}
