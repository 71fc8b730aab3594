/*
 * Holds three fixed SDK message names as static string fields of an internal class, so code within
 * this assembly reads them by name.
 */
namespace ZensaBex
{
   internal static class CSFSDKStringDefines
   {
      // "PeltezaSFSDKTCPPortOpenedMsg"
      public static string SDK_STARTED_MESSAGE = @"PeltezaSFSDKTCPPortOpenedMsg";

      // "PeltezaSFSDK_HSU_StartedMesg"
      public static string INFORM_SDK_HSU_STARTED_MESSAGE = @"PeltezaSFSDK_HSU_StartedMesg";

      // "PeltezaSFSDK_HSU_ExitingMesg"
      public static string INFORM_SDK_EXITING_HSU_MESSAGE = @"PeltezaSFSDK_HSU_ExitingMesg";
   }
}
