namespace PelteZaSametimeAdapterDefs
{
    /// <summary>
    /// Direction of a Sametime call as the plug-in reports it; CSametimeCallImpl treats every value other than IN as outgoing.
    /// </summary>
    public enum SametimeCallDirection
    {
        SAMETIME_CALL_DIRECTION_IN = 0,
        SAMETIME_CALL_DIRECTION_OUT = 1
    }

    /// <summary>
    /// State of a Sametime call, mapped by CSametimeCallImpl.setCallState onto ZaldaLin.CallState (other values become CALL_UNKNOWN_STATE).
    /// </summary>
    public enum SametimeCallStates
    {
        SAMETIME_CALL_RINGING_STATE = 0,
        SAMETIME_CALL_ACTIVE_STATE = 1,
        SAMETIME_CALL_ENDED_STATE = 2,
        SAMETIME_CALL_HOLD_STATE = 3
    }

    /// <summary>
    /// Window messages posted to the Sametime plug-in window (wParam = call id for the call commands); WM_USER-based, they must match the ids the plug-in handles.
    /// CONNECT carries the adapter window's handle in wParam; MUTE_CALL carries 1 (mute) or 0 (unmute) in lParam.
    /// </summary>
    public enum SametimeCtlMessageIDs
    {
        PELTEZA_CONNECT = 1025,
        PELTEZA_DISCONNECT = 1026,
        PELTEZA_ACCEPT_CALL = 1027,
        PELTEZA_REJECT_CALL = 1028,
        PELTEZA_END_CALL = 1029,
        PELTEZA_MUTE_CALL = 1030
    }

    /// <summary>
    /// Window messages the Sametime plug-in posts to the adapter window. LOGGED_IN carries the plug-in window's handle in wParam;
    /// the call messages carry the call id in wParam; SET_CALL_STATE carries a SametimeCallStates value in lParam.
    /// </summary>
    public enum SametimePluginMessageIDs
    {
        SAMETIME_PLUGIN_LOGGED_IN = 1125,
        SAMETIME_PLUGIN_LOGGED_OUT = 1126,
        SAMETIME_PLUGIN_INCOMING_CALL = 1127,
        SAMETIME_PLUGIN_OUTGOING_CALL = 1128,
        SAMETIME_PLUGIN_CALL_ACCEPTED = 1129,
        SAMETIME_PLUGIN_CALL_REJECTED = 1130,
        SAMETIME_PLUGIN_END_CALL = 1132,
        SAMETIME_PLUGIN_CALL_CANCELLED = 1133,
        SAMETIME_PLUGIN_HOLD_CALL = 1135,
        SAMETIME_PLUGIN_HOLD_CALL_RESUMED = 1136,
        SAMETIME_PLUGIN_CALL_MISSED = 1138,
        SAMETIME_PLUGIN_CALL_FAILED = 1139,
        SAMETIME_PLUGIN_MUTE = 1141,
        SAMETIME_PLUGIN_CONNECT_ACK = 1144,
        SAMETIME_PLUGIN_SET_CALL_STATE = 1146,
        SAMETIME_PLUGIN_UNMUTE = 1148
    }

    /// <summary>
    /// Strings shared with the Sametime plug-in: the title of the adapter's hidden window, by which the plug-in finds it.
    /// </summary>
    public static class SametimeAdapterStrings
    {
        public const string SAMETIME_ADAPTER_WINDOW_NAME = "PeltezaSametimeAdapter";
    }
}
