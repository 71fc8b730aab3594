namespace ZaldaLin
{
    /// <summary>
    /// State of a softphone call, as the adapters' call objects report it and the application tests it.
    /// The adapters name the same state in their own words; those names are aliases of one value.
    /// </summary>
    public enum CallState
    {
        CALL_UNKNOWN_STATE = 0, CALL_STATE_NONE = 0, CallIdle = 0, ECALL_INVALID = 0,
        CALL_RINGING_STATE = 1, CALL_RINGING = 1, CALL_INITIATED = 1,
        CALL_ACTIVE_STATE = 2, CALL_ACTIVE = 2, CALL_STATE_ACCEPT = 2, CALL_STATE_CONNECTED = 2,
        AIM_SEC_STATE_CALL_ACTIVE = 2, CALL_RESUMED_STATE = 2, CALL_STATE_RESUME = 2, ECALL_RECOVER = 2,
        CALL_HOLD_STATE = 3, CALL_ONHOLD = 3, CALL_ON_HOLD = 3, CALL_STATE_HOLD = 3, CALL_STATE_ON_HOLD = 3, ECALL_HOLD = 3,
        CALL_ENDED_STATE = 4, CALL_STATE_END = 4, CALL_STATE_ENDED = 4, CALL_STATE_DROPPED = 4, ECALL_HANGUP = 4,
        CALL_REJECTED_STATE = 5, CALL_STATE_REJECTED = 5, ECALL_REJECT = 5,
        CALL_MISSED_STATE = 6,
        CALL_FAILED_STATE = 7,
        CALL_WAITING_USER_INPUT = 8
    }

    /// <summary>
    /// Call events an adapter reports to the application, and the direction of a call.
    /// </summary>
    public enum SFCallEvents
    {
        EVENT_NONE = 0, EUNKNOWN_CALL = 0, CALL_CREATED = 0,
        CALL_INCOMING = 1, INCOMING = 1, SFCallInbound = 1, EVENT_CALL_IN = 1, SF_CALL_IN = 1, SFCALLEVENT_CALL_INCOMING = 1,
        CALL_OUTGOING = 2, OUTGOING = 2, SFCallOutbound = 2, EVENT_CALL_OUT = 2, SF_CALL_OUT = 2, SFCALLEVENT_CALL_OUTGOING = 2,
        CALL_ACTIVE = 3, SFCALLEVENT_CALL_ACCEPTED = 3,
        CALL_HOLD = 4,
        SFCALLEVENT_CALL_ENDED = 5,
        SFCALLEVENT_CALL_CANCELED = 6,
        SFCALLEVENT_CALL_FAILED = 7,
        SFCALLEVENT_CALL_REJECTED = 8,
        SFCALLEVENT_DND_CALL_ACCEPTED = 9,
        SF_REDIAL_FAILED_MESG = 10
    }

    /// <summary>
    /// Softphone events: the softphone went online (logged in) or offline.
    /// </summary>
    public enum SFEvents
    {
        SF_ONLINE = 0,
        SF_OFFLINE = 1
    }

    /// <summary>
    /// Last error of a softphone adapter.
    /// </summary>
    public enum SF_ERROR
    {
        SF_SUCCESS = 0,
        SF_NOT_CONNECTED = 1,
        SF_CALL_ACTION_FAILED = 2
    }

    /// <summary>
    /// Type of a headset.
    /// </summary>
    public enum HSType
    {
        Unknown = 0
    }

    /// <summary>
    /// State of the application: idle, a call ringing, a call active, and the same with a conference.
    /// </summary>
    public enum AppState
    {
        APPSTATE_IDLE = 0,
        APPSTATE_RINGING = 1,
        APPSTATE_ACTIVE = 2,
        APPSTATE_ACTIVE_CONF = 3,
        APPSTATE_IDLE_CONF = 4
    }

    /// <summary>
    /// What the main window and the tray icon show of the headset.
    /// </summary>
    public enum UIDisplayState
    {
        UISTATE_HS_NOT_CONNECTED = 0, UI_DISPLAY_HS_NOT_CONNECTED = 0,
        UISTATE_HS_IDLE = 1, UI_DISPLAY_HS_IDLE = 1,
        UISTATE_HS_INUSE = 2, UI_DISPLAY_HS_IN_USE = 2,
        UISTATE_HS_MUTED = 3,
        UISTATE_NO_LOGGED_SOFTPHONE = 4, UI_DISPLAY_NO_LOGGED_SOFTPHONE = 4,
        UI_DISPLAY_HS_CONNECTED = 5
    }

    /// <summary>
    /// Bluetooth stacks, as bits of one mask: the headset manager sets 1 for the Toshiba stack and 2 for Widcomm.
    /// </summary>
    public enum HSStack
    {
        DEFAULT = 0,
        TOSHIBA = 1, HSSTACK_TOSHIBA = 1, KANDY = 1,
        WIDCOMM = 2, HSSTACK_WIDCOMM = 2
    }

    /// <summary>
    /// Kind of message box or balloon: its icon. The plain kinds leave the buttons to MessageBoxButton.
    /// </summary>
    public enum MessageBoxType
    {
        E_MESSAGEBOX_DEFAULT = 0, OK = 0, YESNO = 0,
        E_MESSAGEBOX_INFORMATION = 1, INFO_MESSAGE = 1,
        E_MESSAGEBOX_WARNING = 2, WARN_MESSAGE = 2,
        E_MESSAGEBOX_ERROR = 3, ERROR_MESSAGE = 3
    }

    /// <summary>
    /// Buttons of a message box: OK alone, Yes/No, or Yes/No/Cancel.
    /// </summary>
    public enum MessageBoxButton
    {
        E_MESSAGEBOX_BTN_DEFAULT = 0, FIRST = 0,
        OK_CANCEL = 1, SECOND = 1,
        YES_NO_CANCEL = 2
    }

    /// <summary>
    /// Events of the software update that the update client reports to the application.
    /// </summary>
    public enum AUEvents
    {
        AU_EVENT_UPDATES_AVAILABLE = 0, AUEVENT_UPDATE_INFO_READY = 0,
        AU_EVENT_NO_UPDATES_AVAILABLE = 1, AUEVENT_UPDATE_NOT_AVAILABLE = 1,
        AU_EVENT_NETWORK_ERROR = 2, AUEVENT_UPDATE_CHECK_FAIL = 2, AUEVENT_DOWNLOAD_FAILED = 2,
        AU_EVENT_FILESIZE_AVAILABLE = 3, AUEVENT_SETUPFILE_SIZE = 3,
        AU_EVENT_UPDATE_IN_PROGRESS = 4, AUEVENT_DOWNLOAD_INPROGRESS = 4,
        AU_EVENT_SETUP_DOWNLOADED = 5, AUEVENT_UPDATE_DOWNLOADED = 5,
        AU_EVENT_IMAGE_FILES_DOWNLOADED = 6, AUEVENT_IMAGES_COPIED = 6,
        AU_EVENT_WAITNG_FOR_REBOOT = 7, AUEVENT_REBOOT_REQUIRED = 7,
        AU_EVENT_UPDATE_COMPLETE = 8,
        AUEVENT_FWBINARIES_DOWNLOADED = 9
    }

    /// <summary>
    /// State of the software update client.
    /// </summary>
    public enum AUState
    {
        AU_STATE_IDLE = 0, AUSTATE_NO_ACTIVITY = 0,
        AU_STATE_CHECKING_FOR_UPDATE = 1, AUSTATE_CHECK_FOR_UPDATE = 1,
        AU_STATE_DOWNLOAD_IN_PROGRESS = 2, AUSTATE_DOWNLOAD_IN_PROGRESS = 2,
        AU_STATE_WAITING_FOR_REBOOT = 3, AUSTATE_WAITING_FOR_REBOOT = 3,
        AU_STATE_UPDATING_HSU = 4
    }
}
