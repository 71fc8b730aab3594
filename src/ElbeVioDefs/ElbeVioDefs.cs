namespace ElbeVioDefs
{
    /// <summary>
    /// State of the Cisco IP Communicator as the adapter's window-message state machine tracks it.
    /// </summary>
    public enum CIPCState
    {
        CISCO_IDLE_STATE = 0,
        CISCO_RINGING_STATE = 1,
        CISCO_ACTIVE_STATE = 2
    }

    /// <summary>
    /// Cisco-side call state passed to CCiscoCallImpl.setCallState; CALL_STATE_FAILED is an alias of CALL_FAILED.
    /// </summary>
    public enum CiscoCallState
    {
        RINGING = 0,
        CALL_ACTIVE = 1,
        CALL_REJECTED = 2,
        CALL_ENDED = 3,
        CALL_HOLD = 4,
        CALL_RESUMED = 5,
        CALL_MISSED = 6,
        CALL_FAILED = 7, CALL_STATE_FAILED = 7
    }

    /// <summary>
    /// Direction of a Cisco call, given to the CCiscoCallImpl constructor.
    /// </summary>
    public enum CiscoCallDirection
    {
        INCOMING = 0,
        OUTGOING = 1
    }
}
