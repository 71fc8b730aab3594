/// <summary>
/// Messages the application shows in a message box or a balloon. Names that mean the same are aliases.
/// </summary>
public enum AppMessages
{
    AMSG_NO_INDICATION = 0,
    AMSG_HEADSET_CONNECTED, IDS_HEADSET_CONNECTED = AMSG_HEADSET_CONNECTED,
    AMSG_REDIALING,
    AMSG_HS_DISCONNECTED,
    AMSG_HSCONNECT_FAILED,
    AMSG_END_APPLICATION_BTDEVICE_MISSING,
    AMSG_REDIAL_NOT_SUPPORTED,
    AMSG_REDIAL_FAILED_NOHISTORY,
    AMSG_DEFAULT_HS_CHANGED_TO,
    AMSG_HEADSET_NOT_PRESENT,
    AMSG_SURE_TO_DELETE_HEADSET, IDS_CONFIRM_DELETE_HEADSET = AMSG_SURE_TO_DELETE_HEADSET,
    AMSG_WAITING_FOR_REBOOT,
    AMSG_ASK_USER_IF_DOWNLOAD, MSG_BOX_NEW_UPDATE_AVAILABLE = AMSG_ASK_USER_IF_DOWNLOAD,
    AMSG_NO_UPDATE_AVAILABLE,
    AMSG_DOWNLOAD_IN_PROGRESS,
    AMSG_UNABLE_TO_CHECK_UPDATES,
    AMSG_FILE_CORRUPTED,
    AMSG_SURE_TO_REVERT_PREVIOUS_VERSION,
    AMSG_ONLY_NUMBERS_ALLOWED_IN_PIN,
    AMSG_CONNECT_ONLY_ONE_HEADSET,
    AMSG_PIN_CHANGED,
    AMSG_PIN_CHANGE_FAILED,
    AMSG_HSU_INSTALLED_WITHOUT_ADMIN_RIGHTS,
    AMSG_SHOW_UI_ONLY_FOR_MSOC,
    AMSG_WAIT_WHILE_HSU_BEING_UPDATED,
    AMSG_DUAL_SP_NOT_SUPPORTED_WARNING_MSG,
    AMSG_NO_FILE, THIRD_PARTY_SW_FILE_OPEN_FAILED = AMSG_NO_FILE,
    IDS_ACTION_NOT_COMPLETED,
    MSGBOX_ACCEPT_LAST_CALL_REDIAL_KEY_STROKE
}

/// <summary>
/// Windows versions the application tells apart.
/// </summary>
public enum OSVersion
{
    WinXP32 = 0, OSV_WINDOWS_XP = 0,
    WinXP64,
    Win7_32,
    Win7
}

namespace ZensaBex
{
    /// <summary>
    /// Events of the SDK that vendor softphones talk to the application through.
    /// </summary>
    public enum SDKEvents
    {
        SDK_STARTED = 0,
        SDK_VENDOR_SOFTPHONE_CONNECTED,
        SDK_VENDOR_SOFTPHONE_DISCONNECTED,
        SDK_VENDOR_SOFTPHONE_LOGGEDIN,
        SDK_VENDOR_SOFTPHONE_LOGGEDOUT
    }
}

namespace CAudioRouter.CAudioRouter
{
    /// <summary>
    /// Listener of the audio router; the application implements it, no member is called.
    /// </summary>
    public interface IAudioListener
    {
    }
}

namespace BririRel
{
    /// <summary>
    /// Panels of the discover-and-pair wizard, in the order the wizard shows them.
    /// </summary>
    public enum PairingWizardPanels
    {
        PWP_INIT_PAIRING = 0,
        PWP_HS_DISCOVERED,
        PWP_PAIRING_INFO,
        PWP_WAIT_WHILE_PAIRING,
        PWP_PAIRING_SUMMARY
    }
}
