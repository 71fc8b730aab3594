namespace PelteZaSametimeAdapterDefs
{
    /// <summary>
    /// Direction of a Sametime call as the plug-in reports it; CSametimeCallImpl treats every value other than IN as outgoing.
    /// </summary>
    public enum SametimeCallDirection
    {
        SAMETIME_CALL_DIRECTION_IN = 0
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
    /// Window messages posted to the Sametime plug-in window (wParam = call id); WM_USER-based, they must match the ids the plug-in handles.
    /// </summary>
    public enum SametimeCtlMessageIDs
    {
        PELTEZA_ACCEPT_CALL = 1027,
        PELTEZA_REJECT_CALL = 1028,
        PELTEZA_END_CALL = 1029
    }
}
