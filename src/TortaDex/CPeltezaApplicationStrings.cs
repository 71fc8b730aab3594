/*
 * Names the files and titles for four related installable applications. Each has a display title
 * and an icon file, and all but the enterprise manager entry also have an MSI package name. The
 * class also holds one default image and the log file name for MSI installs.
 */
namespace TortaDex
{
    // ReSharper disable once StyleCop.SA1401

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once IdentifierTypo
    internal static class CPeltezaApplicationStrings
    {
        public static string HEADSETUP_CALL_CONTROL_APPLICATION_STRING = "HeadSetup";
        public static string HEADSETUP_CALL_CONTROL_MSI_INSTALLER_TITLE_STRING = "Pelteza_setup.msi";

        /// <summary>
        /// Same icon file name as CHeadSetupStrings.HEADSETUP_APPLICATION_IMAGE_STRING.
        /// </summary>
        public static string HEADSETUP_CALL_CONTROL_IMAGE_STRING = "HeadSetup.ico";
        public static string FENLANIX_UPDATER_APPLICATION_STRING = "Fenlanix Updater";
        public static string FENLANIX_UPDATER_MSI_INSTALLER_TITLE_STRING = "Fenlanix_Updater.msi";

        public static string FENLANIX_UPDATER_IMAGE_STRING = "FenlanixUpdater.ico";
        public static string SOFTPHONE_SDK_APPLICATION_STRING = "Fenlanix Softphone SDK";
        public static string SOFTPHONE_SDK_MSI_INSTALLER_TITLE_STRING = "Fenlanix_Softphone_SDK.msi";
        public static string SOFTPHONE_SDK_IMAGE_STRING = "SoftphoneSDK.ico";
        public static string MASS_DEPLOYMENT_APPLICATION_STRING = "Fenlanix Enterprise Manager";
        public static string MASS_DEPLOYMENT_IMAGE_STRING = "EnterpriseManager.ico";

        /// <summary>
        /// Same image as CHeadSetupStrings.DEFAULT_FENLANIX_HEADSET_IMAGE_STRING.
        /// </summary>
        public static string DEFAULT_IMAGE_STRING = "AldeZa_S.png";

        /// <summary>
        /// This is a bare file name with no folder, so whoever writes the install log decides its
        /// location.
        /// </summary>
        public static string MSI_INSTALLATION_LOG_FILE_NAME_STRING = "SDKInstallLogs.txt";
    }
}
