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
        SF_SUCCESS = 0
    }
}
