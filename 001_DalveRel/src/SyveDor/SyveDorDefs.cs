namespace SyveDorDefs
{
    /// <summary>
    /// State of an AIM call (secondary session), set by the plug-in and sent to the adapter as an int in lParam of its state-change message.
    /// </summary>
    public enum AIMSecondarySessionStates
    {
        AIMSecondarySessionState_Ringing = 0,
        AIMSecondarySessionState_Active = 1,
        AIMSecondarySessionState_Rejected = 2,
        AIMSecondarySessionState_Ended = 3,
        AIMSecondarySessionState_Hold = 4,
        AIMSecondarySessionState_Resumed = 5,
        AIMSecondarySessionState_Missed = 6,
        AIMSecondarySessionState_Failed = 7
    }

    /// <summary>
    /// Direction of an AIM call; the adapter's AIMCallDirection_CallIncoming is an alias of the plug-in's CALL_INCOMING.
    /// </summary>
    public enum AIMCallDirection
    {
        CALL_INCOMING = 0, AIMCallDirection_CallIncoming = 0,
        CALL_OUTGOING = 1
    }

    /// <summary>
    /// Strings of the AIM plug-in: the name it registers under the AIM client's Plugins key.
    /// </summary>
    public static class AIMStringDefines
    {
        public const string AIM_PLUGIN_NAME = "AIMPlugin";
    }
}
