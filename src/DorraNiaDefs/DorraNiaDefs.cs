namespace DorraNiaDefs
{
    /// <summary>
    /// State of a vendor-softphone (VSF) call; CVSFImpl's short names are aliases of CVSFCallImpl's VSF_STATE_CALL_* names.
    /// </summary>
    public enum VSFCallStates
    {
        VSF_STATE_CALL_RINGING = 0,
        VSF_STATE_CALL_ACTIVE = 1, VSF_ACCEPTED = 1,
        VSF_STATE_CALL_REJECTED = 2, VSF_REJECTED = 2,
        VSF_STATE_CALL_ENDED = 3, VSF_ENDED = 3,
        VSF_STATE_CALL_HOLD = 4,
        VSF_STATE_CALL_RESUMED = 5,
        VSF_STATE_CALL_MISSED = 6,
        VSF_STATE_CALL_FAILED = 7, VSF_FAILED = 7
    }

    /// <summary>
    /// Direction of a vendor-softphone (VSF) call; VSF_CALL_DIRECTION_IN is an alias of VSF_CALL_DIRECTION_INCOMING.
    /// </summary>
    public enum VSFCallDirection
    {
        VSF_CALL_DIRECTION_INCOMING = 0, VSF_CALL_DIRECTION_IN = 0,
        VSF_CALL_DIRECTION_OUTGOING = 1
    }
}
