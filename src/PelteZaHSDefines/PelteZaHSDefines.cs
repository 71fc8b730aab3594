namespace PelteZaHSDefines
{
    /// <summary>
    /// Headset events: what the headset adapters report to the application (buttons, Bluetooth
    /// link and pairing) and the results the application shows. Names that mean the same are aliases.
    /// </summary>
    public enum HSEvents
    {
        NO_ACTION = 0,
        HS_EVT_HS_OFFHOOK,
        HS_EVT_HS_ONHOOK,
        HS_EVT_ANSWERCALL, HSINDICATION_START = HS_EVT_ANSWERCALL,
        HS_EVT_REJECT_CALL,
        HS_EVT_ENDCALL, HSINDICATION_STOP = HS_EVT_ENDCALL,
        HS_EVT_ENDALLCALLS,
        HS_EVT_ENDWITHACCEPT,
        HS_EVT_HOLD_CALL,
        HS_EVT_SWAP_CALL,
        HS_EVT_ON_MUTE,
        HS_EVT_OFF_MUTE,
        HS_EVT_OUTGOINGCALL,
        HSEVENT_CALLCONNECTED,
        HSINDICATION_STARTRINGER,
        HSINDICATION_STOPRINGER,
        HSINDICATION_RINGERSTOP,
        HSINDICATION_ALERT,
        HSINGICATION_CONNECTIONFAILED,
        ADAPTER_HFP_CONNECTED,
        ADAPTER_HFP_DISCONNECTED,
        ADAPTER_PAIRING_FAILED,
        PAIRING_FAILED,
        PAIRING_UNCHANGED_WITH_HEADSET,
        HANDSET_NOT_DISCOVERED,
        AVAYAONEX_LOGIN,
        ADAPTER_DISCOVERY_COMPLETE,
        ADAPTER_PAIRING_DONE
    }
}
