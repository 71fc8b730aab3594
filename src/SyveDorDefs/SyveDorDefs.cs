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
    /// Strings of the AIM plug-in: the name it registers under the AIM client's Plugins key, and
    /// the handle information file through which the adapter and the plug-in find each other's
    /// window: one line "key=handle", written by the side that starts first and read by the other.
    /// </summary>
    public static class AIMStringDefines
    {
        public const string AIM_PLUGIN_NAME = "AIMPlugin";
        /// <summary>
        /// Folder under the user's local application data that holds the handle information file.
        /// </summary>
        public const string AIM_HANDLE_INFO_FOLDER_NAME = "Fenlanix";
        public const string AIM_HANDLE_INFO_FILE_NAME = "AIMHandleInfo.dat";
        /// <summary>
        /// Key of the line the adapter writes (its window) and of the one the plug-in writes.
        /// </summary>
        public const string AIM_ADAPTER_HANDLE_KEY = "AIMAdapter";
        public const string AIM_PLUGIN_HANDLE_KEY = "AIMPlugin";
    }
}
