namespace NorreTro
{
    /// <summary>
    /// The part of the device that a firmware update is for.
    /// </summary>
    public enum FWUPart
    {
    }

    /// <summary>
    /// Events a firmware-update adapter reports to its listener.
    /// </summary>
    public enum FWUEvents
    {
        eFWUEventInProgress,
        eFWUEventComplete,
        eFWUEventTimeOut,
        eFWUEventPlugged,
        eFWUEventUnplugged,
        eFWUEventFirmareConfigMismatch,
        EN_FWUPGRADE_DEVICEREBOOTING
    }

    /// <summary>
    /// The device a firmware-update event is about.
    /// </summary>
    public enum FWU_DeviceType
    {
        eFWU_Base,
        EN_HOSTUSB_DEVICE
    }

    /// <summary>
    /// The adapter a firmware update goes through.
    /// </summary>
    public enum FWUAdapter
    {
        USB_HID = 0
    }

    /// <summary>
    /// Where the firmware-update configuration of a product was read from.
    /// </summary>
    public enum FWUConfigType
    {
        FWUCONFIG_STATE_UNKNOWN = 0,
        FWUCONFIG_FROM_DEFAULTCONFIGFILE = 1,
        FWUCONFIG_FROM_VALIDCONFIGFILE = 2
    }

    /// <summary>
    /// Kind of an element of a product configuration file.
    /// </summary>
    public enum ConfigFileElementType
    {
        FWU_CONFIG_FILE_ELEMENT_IS_UNKNOWN = 0,
        FWU_CONFIG_FILE_ELEMENT_IS_STRING = 1, ELEMENT = 1,
        FWU_CONFIG_FILE_ELEMENT_IS_VALUE = 2, ELEMENT_WITH_VALUE = 2,
        FWU_CONFIG_FILE_ELEMENT_IS_LIST = 3, ELEMENT_WITH_LIST = 3,
        FWU_CONFIG_FILE_ELEMENT_IS_MESSAGE = 4, MESSAGE_DETAILS = 4
    }

    /// <summary>
    /// Step of the firmware update that the status window shows.
    /// </summary>
    public enum FWU_Step
    {
        EN_STEP1 = 1,
        EN_STEP2,
        EN_STEP3,
        EN_STEP4,
        EN_STEP5,
        EN_STEP6
    }

    /// <summary>
    /// State of the firmware update that the status window shows.
    /// </summary>
    public enum FWUProcessState
    {
        EN_UNKNOWN_STATE = 0,
        EN_FWUPGRADE_DOWNLOADFROMSERVER,
        EN_FWSERVERDOWNFAILED,
        EN_FWUPGRADE_FWUPGRADESTATUS,
        EN_FWU_VERIFYINGUPDATE,
        EN_FEATUREUPGRADE_FEATUREUPGRADESTATUS,
        EN_FWUPGRADE_UPDATEDONE,
        EN_FWUPGRADE_UPDATEFAILED,
        EN_FWUPGRADE_DEVICEREBOOTING
    }

    /// <summary>
    /// Events of the feature-update (device presence) layer.
    /// </summary>
    public enum FEUEvents
    {
        eFEUEventDevicePresent = 0,
        eFEUEventDeviceAbsent = 1
    }

    /// <summary>
    /// Kind of a file the update client downloads.
    /// </summary>
    public enum DownloadFileType
    {
        FILE_TYPE_NONE = 0, DOWNLOAD_FILE_TYPE_NONE = 0,
        FILE_TYPE_HSU_CONFIG = 1,
        FILE_TYPE_PELTEZA_SETUP = 2, DOWNLOAD_FILE_TYPE_PELTEZA_SETUP = 2,
        FILE_TYPE_RELEASE_NOTE = 3, DOWNLOAD_FILE_TYPE_RELEASE_NOTE = 3,
        FILE_TYPE_HEADSET_IMAGE_FILES = 4, DOWNLOAD_FILE_TYPE_HEADSET_IMAGE_FILES = 4,
        FILE_TYPE_HEADSET_IMAGE_FILES_FAILED = 5,
        DOWNLOAD_FILE_TYPE_PRODUCT_CONFIG = 6, FWU_ConfFile = 6,
        DOWNLOAD_FILE_TYPE_FWUVERSIONINFO = 7,
        DOWNLOAD_FILE_TYPE_FWBINARIES = 8, eFileType_DWO_FW = 8
    }
}
