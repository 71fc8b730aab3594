namespace ZensaBex
{
    /// <summary>
    /// Message names exchanged with the SDK; both sides must match these strings exactly.
    /// </summary>
    static class CSFSDKStringDefines
    {
        public static string SDK_STARTED_MESSAGE = "PeltezaSFSDKTCPPortOpenedMsg";

        // HSU informs SDK that HSU is up and running
        public static string INFORM_SDK_HSU_STARTED_MESSAGE = "PeltezaSFSDK_HSU_StartedMesg";

        // HSU informs SDK that HSU is exiting
        public static string INFORM_SDK_EXITING_HSU_MESSAGE = "PeltezaSFSDK_HSU_ExitingMesg";
    }
}
