/*
 * Coordinates checking for, downloading and applying updates to the application and to headset and
 * base-station firmware, using an invisible Windows Forms window as a message target. The public
 * methods queue downloads with the shared download manager and command a Windows service. The
 * manager reports results through two delegates, getDownloadSize and downloadStatus. These act on
 * nothing themselves: they post custom window messages to the form's own handle, so all follow-up
 * work runs later in WndProc through the form's message loop. WndProc moves the flow along by file
 * type: version XML, then the per-model firmware info files, then release notes and the
 * update-availability decision. It also drives the setup download and the reboot wait. The field
 * m_eAUState carries progress between calls, and a listener object receives every outcome as an
 * AUEvents value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Xml;
using System.Net.NetworkInformation;
using Microsoft.Win32;
using RalteRia;
using NordeTra;
using ZaldaLin;

namespace CalleZo
{
    public partial class CHSUUpdate : Form
    {
        /// <summary>
        /// Built fresh by readHSUVersionFile each time the downloaded version XML is parsed. It
        /// stays null until the first update check completes, and later methods such as
        /// downloadApplicationUpdate and downloadFirmwareFilesOfThisModel read from it.
        /// </summary>
        public CHSUVersionInfo m_hUpdateVersionInfo;
        /// <summary>
        /// Size reported by the last size callback. It is set in getDownloadSize before the size
        /// message is posted, so the listener can read it when AUEVENT_SETUPFILE_SIZE arrives. It
        /// is 0 after a failed size request.
        /// </summary>
        public long m_LFileSize;

        /// <summary>
        /// The single state that gates checkForUpdates and downloadApplicationUpdate. It is set to
        /// NO_ACTIVITY on every failure path, CHECK_FOR_UPDATE while the version XML is fetched,
        /// DOWNLOAD_IN_PROGRESS during the setup download, and WAITING_FOR_REBOOT once the setup is
        /// handed to the service.
        /// </summary>
        private AUState m_eAUState;
        /// <summary>
        /// Number of whole days that must pass after the last recorded check before an automatic
        /// check goes ahead.
        /// </summary>
        private int m_lUpdateCheckInterval;
        private static RalteRia.CLogManager ms_hLogManager = null;
        /// <summary>
        /// The lazily created single instance handed out by getInstance.
        /// </summary>
        private static CHSUUpdate ms_hActiveInstance;
        /// <summary>
        /// Stored as object but cast to IAUEventListener on every event, so whatever the first
        /// caller passes must implement that interface.
        /// </summary>
        private static Object ms_hUpdateEventListener;
        /// <summary>
        /// Window handle that getDownloadSize and downloadStatus post their messages to. It is
        /// captured in the constructor.
        /// </summary>
        private IntPtr ms_hHwnd;
        private ServiceController m_hServiceController;
        /// <summary>
        /// Static, but assigned in the constructor. It is the base folder for the local version XML
        /// and the watchdog executable.
        /// </summary>
        private static string m_hStrCommonProgramFiles;
        /// <summary>
        /// Cached update base URL read from the registry by getHSUUpdateURL. It is re-read while it
        /// is null or empty.
        /// </summary>
        private static string m_hStrHSUUpdateURL;

        private int m_nUpdateDownloadTimeout;
        private System.Windows.Forms.Timer m_htimerUpdateDownload;
        bool m_boDownloadingHSUSetup;
        private CDownloadManager m_hDownloadMgr;
        /// <summary>
        /// Last error text passed to a download callback. WndProc writes it to the log when a
        /// download fails.
        /// </summary>
        string m_hStrExcepn;
        /// <summary>
        /// Selects the firmware-update mode. It changes whether reboot markers are checked, whether
        /// firmware version files are fetched after the version XML, and which event a pending
        /// reboot reports.
        /// </summary>
        bool m_boFWU2;
        /// <summary>
        /// Result of the last automatic check decision, exposed through
        /// getAutoCheckingUpdatesStatus.
        /// </summary>
        bool m_boAutoCheckingUpdates;
        private System.ComponentModel.Container components;

        /// <summary>
        /// Custom window messages are this base plus one of the four offsets below. For example, a
        /// successful download is posted as 3075 + 3 = 3078, and WndProc subtracts 3075 to recover
        /// 3.
        /// </summary>
        private const int AU_USER_MESSAGE_BASE = 3075;
        private const int AUUM_SETUPFILE_SIZE = 0;
        private const int AUUM_SIZE_REQUEST_FAIL = 1;
        private const int AUUM_DOWNLOAD_FAIL = 2;
        private const int AUUM_DOWNLOAD_SUCCESS = 3;

        /// <summary>
        /// Posts a message to the window's queue and returns without waiting for it to be handled.
        /// This is what defers all callback handling to WndProc.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool PostMessageW(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);


        #region PublicMethods

        /// <summary>
        /// It will create a new instance if and only if no instance of this class is created.
        /// This method can be used to get the instance of this class.
        /// </summary>
        /// <param name="f_hSFEventListener"></param>
        /// <param name="f_lUpdateCheckInterval"></param>
        /// <param name="f_nUpdateDownloadTimeout"></param>
        /// <param name="f_boFWPart2Update"></param>
        /// <returns></returns>
        public static CHSUUpdate getInstance(
            Object f_hSFEventListener,
            int f_lUpdateCheckInterval,
            int f_nUpdateDownloadTimeout,
            bool f_boFWPart2Update
            )
        {
            // Only the first call creates the object, so the listener, interval, timeout and mode
            // flag passed on later calls are ignored. If the constructor throws, the field stays
            // null and the next call tries again.
            if (null == ms_hActiveInstance)
            {
                ms_hActiveInstance = new CHSUUpdate(
                    f_hSFEventListener,
                    f_lUpdateCheckInterval,
                    f_nUpdateDownloadTimeout,
                    f_boFWPart2Update
                    );
            }

            return ms_hActiveInstance;
        }

        /// <summary>
        /// Check whether a newer version of HSU is available.
        /// Automatic update check will happen only after the configured interval of days.
        /// </summary>
        /// <param name="f_boAutoCheck">
        /// Indicates whether this is an automatic update check.
        /// </param>
        public void checkForUpdates(bool f_boAutoCheck)
        {
            // Only the NO_ACTIVITY state reads the registry and may start a check. Every other
            // state just re-announces its current condition to the listener in the chain after the
            // try block.
            writeToLog("CalleZo::CHSUUpdate::checkForUpdates", "Start");

            if (AUState.AUSTATE_NO_ACTIVITY == m_eAUState)
            {
                writeToLog("CalleZo::CHSUUpdate::checkForUpdates", "State is IDLE");
                int nDays = 0;
                RegistryKey hRootKey = null;
                RegistryKey hSubKey = null;
                Object oRegValue = null;
                string strRegValue = null;
                
                try
                {
                    writeToLog("CalleZo::CHSUUpdate::checkForUpdates", "Read registry");

                    hRootKey = Registry.LocalMachine;
                    // CreateSubKey opens the key with write access, creating it if absent, under
                    // LocalMachine. Any failure here or below is caught, logged, and ends the call
                    // without an event.
                    hSubKey = hRootKey.CreateSubKey(ZaldaLin.CAppUpdateStrings.HSU_CONFIGS_REGISTRY_KEY_PATH);

                    // In application-update mode, a reboot marker left in the registry means a
                    // setup is already staged. The state then becomes WAITING_FOR_REBOOT, so later
                    // calls short-circuit without reading the registry again.
                    if (false == m_boFWU2)
                    {
                        oRegValue = hSubKey.GetValue(ZaldaLin.CAppUpdateStrings.HSU_REGNAME_REBOOT_REQUIRED);
                        strRegValue = (string)oRegValue;

                        if (ZaldaLin.CAppUpdateStrings.HSU_REGVALUE_RUN_UPDATE_SETUP == strRegValue || ZaldaLin.CAppUpdateStrings.HSU_REGVALUE_RUN_REVERT_SETUP == strRegValue)
                        {
                            m_eAUState = AUState.AUSTATE_WAITING_FOR_REBOOT;
                            sendHSUUpdateEvent(AUEvents.AUEVENT_REBOOT_REQUIRED);
                            hSubKey.Close();
                            hRootKey.Close();
                            writeToLog("CalleZo::CHSUUpdate::checkForUpdates", "Ending as Application waiting for system reboot");
                            return;
                        }
                    }

                    // Manual checks skip the interval test entirely and go straight to
                    // checkForUpdate.
                    if (true == f_boAutoCheck)
                    {
                        // A download status still marked as started means an earlier setup
                        // download never completed, so the download is resumed instead of a new
                        // check being made.
                        oRegValue = hSubKey.GetValue(ZaldaLin.CAppUpdateStrings.HSU_REGNAME_UPDATE_DOWNLOAD_STATUS);
                        strRegValue = (string)oRegValue;

                        if (ZaldaLin.CAppUpdateStrings.HSU_REGVALUE_UPDATE_DOWNLOAD_STARTED == strRegValue)
                        {
                            downloadApplicationUpdate();
                            hSubKey.Close();
                            hRootKey.Close();
                            writeToLog("CalleZo::CHSUUpdate::checkForUpdates", "Ending as Last download failed start downloading again");
                            return;
                        }


                        // The last-check timestamp decides whether the interval has elapsed. If it
                        // is missing or empty, the check always runs.
                        oRegValue = hSubKey.GetValue(ZaldaLin.CAppUpdateStrings.HSU_REGNAME_UPDATE_CHECKED_ON);
                        strRegValue = (string)oRegValue;

                        if (!string.IsNullOrEmpty(strRegValue))
                        {
                            // DateTime.Parse uses the current culture. TimeSpan.Days keeps only
                            // whole days: a last check 7 days and 20 hours ago gives 7, and with
                            // an interval of 7 the check is skipped, because 7 <= 7.
                            DateTime hLast = DateTime.Parse(strRegValue);
                            TimeSpan diffResult = (DateTime.Now).Subtract(hLast);
                            nDays = diffResult.Days;

                            if (nDays <= m_lUpdateCheckInterval)
                            {
                                hSubKey.Close();
                                hRootKey.Close();
                                writeToLog("CalleZo::CHSUUpdate::checkForUpdates", "Ending as days not elapsed for auto douwnload");
                                m_boAutoCheckingUpdates = false;
                                return;
                            }
                            // The flag is true both when the interval has elapsed and when no
                            // earlier check was recorded. It is false when the check is skipped.
                            m_boAutoCheckingUpdates = true;
                        }
                        else
                        {
                            m_boAutoCheckingUpdates = true;
                        }
                    }

                    writeToLog("CalleZo::CHSUUpdate::checkForUpdates", "check for the new updates");
                    // The state is set before checkForUpdate queues the download. The chain below
                    // then sees CHECK_FOR_UPDATE and logs it as the reason for ending, and later
                    // calls are refused until WndProc resets the state.
                    m_eAUState = AUState.AUSTATE_CHECK_FOR_UPDATE;
                    checkForUpdate();
                }
                catch (Exception hException)
                {
                    // Registry access errors and errors thrown by checkForUpdate end up here. If
                    // checkForUpdate threw, the state may already be CHECK_FOR_UPDATE.
                    writeToLog("CalleZo::CHSUUpdate::checkForUpdates", "Exception occured while accessing the registries. Error message                 is: " + hException.Message);
                    return;
                }
                finally
                {
                    // Reached after the early returns too, so the keys may be closed a second time
                    // here.
                    if (null != hSubKey)
                    {
                        hSubKey.Close();
                    }
                    if (null != hRootKey)
                    {
                        hRootKey.Close();
                    }
                }
            }

            // In application mode a pending reboot is reported as such. In firmware mode the same
            // state is reported as update information being ready.
            if (AUState.AUSTATE_WAITING_FOR_REBOOT == m_eAUState)
            {
                if (false == m_boFWU2)
                {
                    sendHSUUpdateEvent(AUEvents.AUEVENT_REBOOT_REQUIRED);
                }
                else
                {
                    sendHSUUpdateEvent(AUEvents.AUEVENT_UPDATE_INFO_READY);
                }
                writeToLog("CalleZo::CHSUUpdate::checkForUpdates", "Ending as state WAITING_FOR_REBOOT");
                return;
            }
            else if (AUState.AUSTATE_CHECK_FOR_UPDATE == m_eAUState)
            {
                writeToLog("CalleZo::CHSUUpdate::checkForUpdates", "Ending as state CHECKING_FOR_UPDATE");
                return;
            }
            else if (AUState.AUSTATE_DOWNLOAD_IN_PROGRESS == m_eAUState)
            {
                // A download already running is re-announced to the listener rather than started
                // again.
                sendHSUUpdateEvent(AUEvents.AUEVENT_DOWNLOAD_INPROGRESS);
                writeToLog("CalleZo::CHSUUpdate::checkForUpdates", "Ending as state DOWNLOAD_IN_PROGRESS");
                return;
            }
            else
            {
                writeToLog("CalleZo::CHSUUpdate::checkForUpdates", "End");
            }
        }

        /// <summary>
        /// Downloads the application setup file of the new version.
        /// </summary>
        public void downloadApplicationUpdate()
        {
            string strURL = null;
            Exception exceptnDuringParseORCreatingNewThred;
            CDownloadFileInformation hDownloadInfo = null;
            string hStrErrorMsg = null;
            string strHSUSetupURL;
            string strHSUSetupFileLocation;
            DownloadFileType eFileType;
            string strReqdHSUversion = null;

            writeToLog("CalleZo::CHSUUpdate::downloadApplicationUpdate", "Start");
            // Firmware mode refuses a new setup download while a staged setup waits for reboot,
            // and tells the listener a reboot is needed.
            if ((AUState.AUSTATE_WAITING_FOR_REBOOT == m_eAUState) && (true == m_boFWU2))
            {
                sendHSUUpdateEvent(AUEvents.AUEVENT_REBOOT_REQUIRED);
                writeToLog("CalleZo::CHSUUpdate::downloadApplicationUpdate", "Ending as waiting for reboot");
                return;
            }
            strURL = "";
            hStrErrorMsg = string.Empty;

            try
            {
                strReqdHSUversion = m_hUpdateVersionInfo.getNewHSUVersion();
                // The service must be running before ExecuteCommand. The state is switched to
                // DOWNLOAD_IN_PROGRESS before the service and listener are told, so a
                // checkForUpdates call during the download reports progress instead of starting a
                // new check.
                checkServiceStatus();
                m_eAUState = AUState.AUSTATE_DOWNLOAD_IN_PROGRESS;
                m_hServiceController.ExecuteCommand((int)AUServiceCommands.AUSER_INFORM_CLIENT_APP_BUSY);
                sendHSUUpdateEvent(AUEvents.AUEVENT_DOWNLOAD_INPROGRESS);

                writeToLog("CalleZo::CHSUUpdate::downloadApplicationUpdate", "Set file type as PELTEZA_SETUP");
                eFileType = DownloadFileType.DOWNLOAD_FILE_TYPE_PELTEZA_SETUP;

                // Both the setup URL and its local destination come from the parsed version XML.
                // This needs m_hUpdateVersionInfo to exist from an earlier completed check.
                strHSUSetupURL = m_hUpdateVersionInfo.getHSUDownloadURL();
                strHSUSetupFileLocation = m_hUpdateVersionInfo.getUpdateFileDestnPath();

                hDownloadInfo = new CDownloadFileInformation(
                    (int)eFileType,
                    strHSUSetupURL,
                    strHSUSetupFileLocation
                    );

                // A false return means the manager did not accept the request. It is turned into
                // an exception so the catch below performs the single failure path: state reset,
                // setup folder cleanup, and a DOWNLOAD_FAILED event.
                if (false == m_hDownloadMgr.downloadThisFile(hDownloadInfo, ref hStrErrorMsg))
                {
                    writeToLog("CalleZo::CHSUUpdate::downloadApplicationUpdate", "Ending as download failed");
                    throw new Exception(hStrErrorMsg);
                }
            }
            catch (Exception hException)
            {
                exceptnDuringParseORCreatingNewThred = hException;
                handleErrorWhileGettingSetup(exceptnDuringParseORCreatingNewThred, strURL);
                writeToLog("CalleZo::CHSUUpdate::downloadApplicationUpdate", "Ending as error: " + strURL);
            }
            // Set after the try/catch, so it follows both the success and the failure path.
            // doPostDownloadActivities clears it when the setup download completes.
            m_boDownloadingHSUSetup = true;
            writeToLog("CalleZo::CHSUUpdate::downloadApplicationUpdate", "End");
        }

        /// <summary>
        /// It will ask the background service to roll-back to the previously installed setup.
        /// </summary>
        /// <param name="f_hStrLanguage">
        /// Current language of the client machine.
        /// </param>
        public void revertToPreviousVersion(string f_hStrLanguage)
        {
            Process osProcess = null;
            Exception exceptnDuringParseORCreatingNewThred = null;
            string strWatchDogExePath;
            string strCommandLineParam;

            try
            {
                /***** Setting Previous HSU *****/
                strWatchDogExePath = string.Format("{0}{1}{2}",m_hStrCommonProgramFiles, ZaldaLin.CAppUpdateStrings.HSU_UPDATE_INFO_COMMON_FOLDER, ZaldaLin.CAppUpdateStrings.HSU_WATCHDOG_EXE_FILENAME);
                osProcess = new Process();
                osProcess.StartInfo.FileName = strWatchDogExePath;
                strCommandLineParam = f_hStrLanguage;             
                osProcess.StartInfo.Arguments = strCommandLineParam;
                osProcess.StartInfo.CreateNoWindow = true;
                osProcess.StartInfo.RedirectStandardOutput = false;
                osProcess.StartInfo.UseShellExecute = false;
                // Start launches the process and Close only releases this object's handle to it.
                // The watchdog keeps running and is not waited for.
                osProcess.Start();
                osProcess.Close();
                // Clearing the startup entry and then commanding the service follow the watchdog
                // launch. If Start throws, these steps are skipped and the error is only logged.
                removeHSUFromStartUp();
                checkServiceStatus();
                m_hServiceController.ExecuteCommand((int)AUServiceCommands.AUSER_INFORM_SERVICE_TO_PERFORM_REVERT);
            }
            catch (Exception hException)
            {
                exceptnDuringParseORCreatingNewThred = hException;
                writeToLog("CalleZo::CHSUUpdate::revertToPreviousVersion", "Exception occured during informing                   the service to perform revert: " + exceptnDuringParseORCreatingNewThred.Message);
            }
        }

        /// <summary>
        /// Starts downloading the updates that are available
        /// </summary>
        public void startDownload()
        {
            Exception exceptnDuringParseORCreatingNewThred;
            string hStrErrorMsg = null;

            writeToLog("CalleZo::CHSUUpdate::startDownload", "");

            hStrErrorMsg = "";
            try
            {
                // downloadApplicationUpdate handles its own failures, so this catch only sees
                // exceptions thrown outside that method's try block.
                downloadApplicationUpdate();
            }
            catch (Exception hException)
            {
                exceptnDuringParseORCreatingNewThred = hException;
                handleErrorWhileGettingSetup(exceptnDuringParseORCreatingNewThred, hStrErrorMsg);
            }
        }

        /// <summary>
        /// Fetches the size of the firmware files.
        /// </summary>
        /// <param name="f_hlstFWFiles">
        /// A list of firmware files whose total size has to be determined.
        /// </param>
        public void getSizeOfFirmwareFiles(List<string> f_hlstFWFiles)
        {
            string strMessage = null;

            strMessage = string.Empty;

            // The size is not returned here. Results reach this class through getDownloadSize,
            // which the constructor wires as the manager's downloadSize delegate, and the message
            // text is discarded.
            m_hDownloadMgr.getDownloadSizeOfTheseFiles(f_hlstFWFiles, ref strMessage);
        }


        /// <summary>
        /// Downloads the firmware files of the specified headset model.
        /// </summary>
        /// <param name="f_hStrModel">
        /// Name of the headset model.
        /// </param>
        /// <returns>
        /// True indicates firmware files are downloaded or scheduled for downloading.
        /// False indicates firmware update is not possible now.
        /// </returns>
        public bool downloadFirmwareFilesOfThisModel(string f_hStrModel)
        {
            CFWUVersionInfo hModelVersionInfo = null;
            CDownloadFileInformation hDownloadInfo = null;
            List<CDownloadFileInformation> hlstDownloadInfo = null;

            writeToLog("CalleZo::CHSUUpdate::downloadFirmwareFilesOfThisModel", "");
            // Sanity check to ensure model info is valid.
            if (string.IsNullOrEmpty(f_hStrModel))
                return (false);
            
            // Find and get the model specific FW version info.
            hModelVersionInfo = m_hUpdateVersionInfo.getThisHSModelInfo(f_hStrModel);
            // A model is known only if readHSFWUInformation registered it while parsing the
            // version XML. Unknown models return false without queuing anything.
            if (null == hModelVersionInfo)
                return (false);    

            // Exactly two requests are built, base station first and then headset, both tagged
            // FWBINARIES. WndProc calls fwBinariesDownloaded for each success message and cleans
            // the setup folder on a failure message.
            DownloadFileType eFileType = DownloadFileType.DOWNLOAD_FILE_TYPE_FWBINARIES;
            hlstDownloadInfo = new List<CDownloadFileInformation>();

            // Look for Base station and prepare Base station firmware info.
            hDownloadInfo = new CDownloadFileInformation(
               (int)eFileType,
               hModelVersionInfo.getBaseS_FWWebAddress(),
               hModelVersionInfo.getBaseS_FWFileDestn()
               );
            hlstDownloadInfo.Add(hDownloadInfo);

            // Look for headset and prepare headset firmware info.
            hDownloadInfo = new CDownloadFileInformation(
               (int)eFileType,
               hModelVersionInfo.getHS_FWWebAddress(),
               hModelVersionInfo.getHS_FWFileDestn()
               );
            hlstDownloadInfo.Add(hDownloadInfo);

            // Do the actual downloading of the files and not just scheduling.
            return (this.downloadFirmwareFiles(hlstDownloadInfo));
        }

        /// <summary>
        /// Downloads the firmware files whose informations are supplied.
        /// </summary>
        /// <param name="f_hlstFWFiles">
        /// A list of objects that holds the information of the firmware files to be downloaded.
        /// </param>
        /// <returns>
        /// A boolean value indicating whether the file downloading has started or not.
        /// </returns>
        public bool downloadFirmwareFiles(List<CDownloadFileInformation> f_hlstFWFiles)
        {
            
            bool boSchedulingStatus;
            string strMessage = null;

            strMessage = string.Empty;
            writeToLog("CalleZo::CHSUUpdate::downloadFirmwareFiles", "Set file type as FIRMWARE_BINARIES");
            // The return value reports whether the manager accepted the list, not whether the
            // files arrived. Completion is reported later through downloadStatus and WndProc.
            boSchedulingStatus = m_hDownloadMgr.downloadTheseFiles(f_hlstFWFiles, ref strMessage);
            
            if (false == boSchedulingStatus)
            {
                // set file type to NONE
                writeToLog("CalleZo::CHSUUpdate::downloadFirmwareFiles", "Set file type as NONE");
            }           

            return (boSchedulingStatus);
        }

        /// <summary>
        /// Get the status of auto checking updates.
        /// </summary>
        /// <returns>
        /// The status of AutoChecking updates.
        /// </returns>
        public bool getAutoCheckingUpdatesStatus()
        {
            // Reflects only the most recent automatic check, because manual checks never change
            // the flag.
            return (m_boAutoCheckingUpdates);
        }

        /// <summary>
        /// Updates Headset Images into a destination directory.
        /// </summary>
        /// <param name="f_hStrModel">
        /// Name of the headset model eg. SP830.
        /// </param>
        /// <param name="f_hStrDestnDir">
        /// Destination path in the client machine.
        /// </param>
        /// <param name="f_hlstExtns">
        /// List of File extensions to be downloaded eg. .bin , .png
        /// </param>
        /// <returns>
        /// False on Invalid parameters and True on valid parameters.
        /// </returns>
        public bool updateHSImageFile(
            string f_hStrModel,
            string f_hStrDestnDir,
            List<string> f_hlstExtns
            )
        {
            // Empty model or destination fails at once. No download is queued and no event is
            // sent.
            if (string.IsNullOrEmpty(f_hStrModel) || string.IsNullOrEmpty(f_hStrDestnDir))
            {
                writeToLog("CalleZo::CHSUUpdate::updateHSImageFile", "Invalid parameter");
                return (false);
            }

            if (null == f_hlstExtns || f_hlstExtns.Count <= 0)
            {
                writeToLog("CalleZo::CHSUUpdate::updateHSImageFile", "Valid extension for the image files missing missing");
                return (false);
            }
            writeToLog("CalleZo::CHSUUpdate::updateHSImageFile", "Set file type as HEADSET_IMAGE_FILES");
            DownloadFileType eFileType = DownloadFileType.DOWNLOAD_FILE_TYPE_HEADSET_IMAGE_FILES;

            List<CDownloadFileInformation> hlstDownloadFileInfo = new List<CDownloadFileInformation>();
            // Clearing the DownloadFileInformation list
            hlstDownloadFileInfo.Clear();
            // The image base URL is derived from the update URL. It comes back as an empty string
            // rather than null when the update URL is missing, so this null test does not catch
            // that case.
            string strHSImageDownloadURL = getHSImageDownloadURL();
            if (null == strHSImageDownloadURL)
            {
                return false;
            }
            // The server-side name is the model name with three character substitutions applied,
            // so the local file keeps the unmodified model name.
            string strModelFileName = getImgFileNameAtServer(f_hStrModel);
            if (string.IsNullOrEmpty(strModelFileName))
            {
                return false;
            }

            foreach (string strExt in f_hlstExtns)
            {
                // For each extension, one URL and one destination are built. With model M1,
                // destination folder D and extension ".png", the file is saved as D\M1.png, and
                // the URL is the image base, then the server-side name, then ".png".
                string strHSImageURL = string.Format("{0}{1}{2}", strHSImageDownloadURL, strModelFileName, strExt);
                string strHSImageFileLocation = string.Format("{0}\\{1}{2}", f_hStrDestnDir,f_hStrModel, strExt);
                
                hlstDownloadFileInfo.Add(new CDownloadFileInformation((int)eFileType,strHSImageURL, strHSImageFileLocation));
                writeToLog("CalleZo::CHSUUpdate::updateHSImageFile", "File to be downloaded:" + strHSImageFileLocation);
            }
            // The extension list was checked to be non-empty above, so this list has at least one
            // entry when the loop finishes.
            if (hlstDownloadFileInfo.Count <= 0)
            {
                hlstDownloadFileInfo = null;
                return false;
            }
            // The manager normally comes from the constructor. It is fetched again here in case
            // the field was cleared.
            if (null == m_hDownloadMgr)
            {
                m_hDownloadMgr = CDownloadManager.getInstance();
            }
            string strMessage = string.Empty;
            // Success is reported later by WndProc as AUEVENT_IMAGES_COPIED. The true returned
            // here means only that the request was handed over.
            m_hDownloadMgr.downloadTheseFiles(hlstDownloadFileInfo, ref strMessage, true);

            return true;
        }

        public string getImgFileNameAtServer(string f_hStrModel)
        {
            string strImgFileName = null;
            // Null input returns null. Otherwise underscore, hyphen and space parts are replaced
            // in that order, so a replacement that adds a character handled by a later step is
            // rewritten again.
            if (null != f_hStrModel)
            {
                strImgFileName = f_hStrModel.Replace(
                    ZaldaLin.CHeadSetupStrings.HS_IMAGE_NAME_PART_UNDERSCORE,
                    ZaldaLin.CHeadSetupStrings.HS_IMAGE_NAME_PART_UNDERSCORE_AT_SERVER
                );
                strImgFileName = strImgFileName.Replace(
                    ZaldaLin.CHeadSetupStrings.HS_IMAGE_NAME_PART_HYPHEN,
                    ZaldaLin.CHeadSetupStrings.HS_IMAGE_NAME_PART_HYPHEN_AT_SERVER
                );
                strImgFileName = strImgFileName.Replace(
                    ZaldaLin.CHeadSetupStrings.HS_IMAGE_NAME_PART_SPACE,
                    ZaldaLin.CHeadSetupStrings.HS_IMAGE_NAME_PART_SPACE_AT_SERVER
                );
            }
            return (strImgFileName);
        }
        #endregion

        #region internalImplementation

        /// <summary>
        /// Releases everything the instance owns when Dispose runs with disposing true. The version
        /// info and the service controller handle are released first, then the download manager's
        /// per-instance resources and the manager itself, and then the designer container.
        /// </summary>
        private void ee()
        {
            writeToLog("CalleZo::CHSUUpdate::~CHSUUpdate", "Enter Destructor");

            if (null != m_hUpdateVersionInfo)
            {
                m_hUpdateVersionInfo.Dispose();
                m_hUpdateVersionInfo = null;
            }

            // The service controller is closed without a null check; the constructor always
            // assigns it before anything that could fail.
            m_hServiceController.Close();

            if (null != (object)m_hDownloadMgr)
            {
                // The instance resources are cleared before Dispose, both on the shared manager
                // obtained from getInstance.
                m_hDownloadMgr.clearInstanceResources();
                m_hDownloadMgr.Dispose();
                m_hDownloadMgr = null;
            }

            if (null != components)
            {
                components.Dispose();
            }

            // The last log entry is written before the static log manager is disposed and cleared.
            writeToLog("CalleZo::CHSUUpdate::~CHSUUpdate", "End");

            if (null != (object)ms_hLogManager)
            {
                ms_hLogManager.Dispose();
                ms_hLogManager = null;
            }
        }

        protected override void WndProc(ref Message f_mMsg)
        {
            // Every message reaching the window passes through here. The LParam is read as a file
            // type for all of them, but it is only used for the four custom codes.
            int nMessageData = (int)f_mMsg.LParam;
            DownloadFileType eFileType = (DownloadFileType)nMessageData;
            int nMessage = f_mMsg.Msg;
            // Subtracting the base maps the custom messages to 0 to 3. Any other message falls to
            // the default branch and the normal Form handling.
            nMessage = nMessage - AU_USER_MESSAGE_BASE;

            switch (nMessage)
            {
                case AUUM_SETUPFILE_SIZE: 
                    informSetupFileSize();
                    break;
                case AUUM_SIZE_REQUEST_FAIL: 
                    // A failed size request ends any activity. The update setup folder is cleaned
                    // only when the failing request was for the setup file.
                    m_eAUState = AUState.AUSTATE_NO_ACTIVITY;

                    // goes with a hunch that the update could have been the culprit.
                    if (DownloadFileType.DOWNLOAD_FILE_TYPE_PELTEZA_SETUP == eFileType)
                    {
                        checkServiceStatus();
                        m_hServiceController.ExecuteCommand((int)AUServiceCommands.AUSER_CLEAN_UPDATE_SETUP_DIR);
                    }
                    sendHSUUpdateEvent(AUEvents.AUEVENT_DOWNLOAD_FAILED);
                    break;

                case AUUM_DOWNLOAD_FAIL: 
                    // A failed download always resets the state. Setup and firmware failures clean
                    // the update folder and report DOWNLOAD_FAILED, release-note failures are
                    // ignored, and any other type, such as the version XML, counts as a failed
                    // update check.
                    m_eAUState = AUState.AUSTATE_NO_ACTIVITY;

                    if ((DownloadFileType.DOWNLOAD_FILE_TYPE_PELTEZA_SETUP == eFileType) ||
                        (DownloadFileType.DOWNLOAD_FILE_TYPE_FWBINARIES == eFileType))
                    {
                        checkServiceStatus();
                        m_hServiceController.ExecuteCommand((int)AUServiceCommands.AUSER_CLEAN_UPDATE_SETUP_DIR);
                        sendHSUUpdateEvent(AUEvents.AUEVENT_DOWNLOAD_FAILED);
                    }
                    else if (DownloadFileType.DOWNLOAD_FILE_TYPE_RELEASE_NOTE == eFileType)
                    {
                        // Do nothing.
                    }
                    else
                    {
                        sendHSUUpdateEvent(AUEvents.AUEVENT_UPDATE_CHECK_FAIL);
                    }                  

                    eFileType = DownloadFileType.DOWNLOAD_FILE_TYPE_NONE;
                    // m_hStrExcepn holds the error text that the download callback stored.
                    writeToLog("CalleZo::CHSUUpdate::WndProc", m_hStrExcepn);

                    break;

                case AUUM_DOWNLOAD_SUCCESS: 
                    // Each successful type starts the next step: the version XML leads to parsing,
                    // and in firmware mode to fetching per-model info files. Those lead to release
                    // notes and the availability decision, while the setup file leads to the
                    // reboot wait.
                    switch (eFileType)
                    {
                        case DownloadFileType.DOWNLOAD_FILE_TYPE_PRODUCT_CONFIG: 
                            HSUConfigFileDownloaded();
                            break;

                        case DownloadFileType.DOWNLOAD_FILE_TYPE_FWUVERSIONINFO: 
                            fwVersionFileDownloaded();
                            break;

                        case DownloadFileType.DOWNLOAD_FILE_TYPE_PELTEZA_SETUP: 
                            doPostDownloadActivities();
                            break;

                        case DownloadFileType.DOWNLOAD_FILE_TYPE_FWBINARIES: 
                            fwBinariesDownloaded();
                            break;

                        case DownloadFileType.DOWNLOAD_FILE_TYPE_RELEASE_NOTE: 
                            eFileType = DownloadFileType.DOWNLOAD_FILE_TYPE_NONE;
                            writeToLog("CalleZo::CHSUUpdate::WndProc", "Release Note downloaded");
                            break;

                        case DownloadFileType.DOWNLOAD_FILE_TYPE_HEADSET_IMAGE_FILES:
                            hsImageFileDownloaded();
                            writeToLog("CalleZo::CHSUUpdate::WndProc", "Image file downloaded");
                            break;

                        default:
                            break;
                    }
                    break;

                default:
                    base.WndProc(ref f_mMsg);
                    break;
            }
        }

        #endregion

        #region PrivateMethods

        /// <summary>
        /// Private, so instances come only through getInstance. The initial state is NO_ACTIVITY,
        /// and the manager's two delegates point at this object's callbacks.
        /// </summary>
        private CHSUUpdate(
            Object f_hUpdateEventListener,
            int f_lUpdateCheckInterval,
            int f_nUpdateDownloadTimeout,
            bool f_boFWPart2Update)
        {
            bool bResult = false;
            try
            {
                // The static log manager is created first so the rest of construction can be
                // logged.
                ms_hLogManager = new RalteRia.CLogManager("HSUUpdate");
                writeToLog("CalleZo::CHSUUpdate::CHSUUpdate", "Enter");
                InitializeComponent();

                m_boFWU2 = f_boFWPart2Update;
                m_nUpdateDownloadTimeout = f_nUpdateDownloadTimeout;
                m_htimerUpdateDownload = null;

                // Reading Handle forces the window handle to be created, so the callbacks have a
                // valid target for PostMessageW even though the form is never shown.
                ms_hHwnd = this.Handle;

                m_hServiceController = new ServiceController(ZaldaLin.CAppUpdateStrings.HSU_UPDATE_SERVICE_NAME);

                m_hStrCommonProgramFiles = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles);

                m_boAutoCheckingUpdates = false;

                // Makes sure the service is running at startup. Failures are logged inside
                // checkServiceStatus and do not stop construction.
                checkServiceStatus();
                m_eAUState = AUState.AUSTATE_NO_ACTIVITY;

                ms_hUpdateEventListener = f_hUpdateEventListener;

                m_lUpdateCheckInterval = f_lUpdateCheckInterval;
                m_boDownloadingHSUSetup = false;
                m_hUpdateVersionInfo = null;

                m_hDownloadMgr = CDownloadManager.getInstance();
                // From here on, download results come back only through these two delegates, which
                // post window messages rather than acting directly.
                m_hDownloadMgr.downloadStatus = new downloadStatusDelegate(downloadStatus);
                m_hDownloadMgr.downloadSize = new downloadSizeDelegate(getDownloadSize);

                // Primes the cached update URL. The return value is not used here.
                getHSUUpdateURL();

                writeToLog("CalleZo::CHSUUpdate::CHSUUpdate", "End");

                bResult = true;
            }
            finally
            {
                // If any step threw, the partly built form is disposed and the exception continues
                // to the caller, so getInstance never stores a half-built instance.
                if (false == bResult)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Sends update events to the listener.
        /// </summary>
        /// <param name="f_hAUevent">
        /// The type of event that has to be sent.
        /// </param>
        private void sendHSUUpdateEvent(ZaldaLin.AUEvents f_hAUevent)
        {
            IAUEventListener hAUEventListener = null;

            // The cast is done on every event, so a listener that does not implement
            // IAUEventListener fails with InvalidCastException on the first event.
            hAUEventListener = (IAUEventListener)ms_hUpdateEventListener;
            hAUEventListener.handleAUEvents(f_hAUevent);
        }


        /// <summary>
        /// This function will retrieve the registry entries stored by HSU. whcih will let us know the \
        /// new version of the setup available and the log of the changes.
        /// </summary>
        private void checkUpdateInformation()
        {
            RegistryKey hRootKey = null;
            RegistryKey hSubKey = null;
            string strCurrentHSUVersion;
            string strNewHSUVersion;
            Exception exceptnDuringParseORCreatingNewThred;
            object oRegValue = null;

            strCurrentHSUVersion = null;
            strNewHSUVersion = null;
            exceptnDuringParseORCreatingNewThred = null;

            writeToLog("CalleZo::CHSUUpdate::checkUpdateInformation", "Start");
            try
            {
                checkServiceStatus();
                // The service is told to stop setup data transfer and the state returns to
                // NO_ACTIVITY before any reading. The check counts as finished even if the
                // comparison below throws.
                m_hServiceController.ExecuteCommand((int)AUServiceCommands.AUSER_INFORM_SERVICE_TO_STOP_SETUP_DATA_TRANSFER);
                m_eAUState = AUState.AUSTATE_NO_ACTIVITY;

                hRootKey = Registry.LocalMachine;
                hSubKey = hRootKey.CreateSubKey(ZaldaLin.CAppUpdateStrings.HSU_CONFIGS_REGISTRY_KEY_PATH);
                oRegValue = hSubKey.GetValue(ZaldaLin.CAppUpdateStrings.HSU_REGNAME_CURRENT_VERSION);
                strCurrentHSUVersion = (string)oRegValue;
                // The current version from the registry is stored only when present. A missing
                // value still reaches compareVersions in application mode, where it throws and
                // leads to UPDATE_CHECK_FAIL.
                if ((null != strCurrentHSUVersion))
                {
                    m_hUpdateVersionInfo.setCurrentHSUVersion(strCurrentHSUVersion);
                }
                
                hSubKey.Close();
                hRootKey.Close();

                if (false == m_boFWU2)
                {
                    strNewHSUVersion = m_hUpdateVersionInfo.getNewHSUVersion();
                    // A zero or positive result means the installed version is the same or newer.
                    // For example, 2.1.0 against 2.0.5 gives a positive value and
                    // UPDATE_NOT_AVAILABLE, while 2.0 against 2.1 gives a negative value and
                    // UPDATE_INFO_READY.
                    int nResult = compareVersions(strCurrentHSUVersion, strNewHSUVersion);
                    if (0 <= nResult)
                    {
                        sendHSUUpdateEvent(AUEvents.AUEVENT_UPDATE_NOT_AVAILABLE);
                    }
                    else
                    {
                        sendHSUUpdateEvent(AUEvents.AUEVENT_UPDATE_INFO_READY);
                    }
                }
                else
                {
                    // Firmware mode always reports information ready, because the per-model
                    // firmware versions are decided by the listener, not by this comparison.
                    sendHSUUpdateEvent(AUEvents.AUEVENT_UPDATE_INFO_READY);
                }
            }
            catch (Exception hException)
            {
                exceptnDuringParseORCreatingNewThred = hException;
                writeToLog("CalleZo::CHSUUpdate::checkUpdateInformation", "Exception occured while accessing the registries or probably parsing                 the XML. Exception : " + exceptnDuringParseORCreatingNewThred.Message);
                m_eAUState = AUState.AUSTATE_NO_ACTIVITY;
                writeToLog("CalleZo::CHSUUpdate::checkUpdateInformation", "Set file type as NONE");
                // Any failure, including a version string that System.Version cannot parse,
                // returns the state to idle and reports a failed check.
                sendHSUUpdateEvent(AUEvents.AUEVENT_UPDATE_CHECK_FAIL);
            }
            finally
            {
                if (null != hSubKey)
                {
                    hSubKey.Close();
                }
                if (null != hRootKey)
                {
                    hRootKey.Close();
                }
            }
            writeToLog("CalleZo::CHSUUpdate::checkUpdateInformation", "End");
        }

        /// <summary>
        /// Read and parses the HSU Version file downloaded.
        /// </summary>
        private void readHSUVersionFile()
        {
            XmlTextReader hXmlTextReader = null;
            string strXmlTextData;
            Exception exceptnDuringParseORCreatingNewThred = null;
            string strHSUVerInfoFile;

            hXmlTextReader = null;
            strXmlTextData = null;

            writeToLog("CalleZo::CHSUUpdate::readHSUVersionFile", "Start");

            // This local path is the same destination that checkForUpdate downloads the version
            // XML to, so the two must stay identical.
            strHSUVerInfoFile = string.Format("{0}{1}{2}", m_hStrCommonProgramFiles, ZaldaLin.CAppUpdateStrings.HSU_UPDATE_INFO_COMMON_FOLDER, ZaldaLin.CAppUpdateStrings.HSU_UPDATE_INFO_XML);
            hXmlTextReader = new XmlTextReader(strHSUVerInfoFile);
            // With no resolver, the reader does not fetch external resources referenced by the
            // XML.
            hXmlTextReader.XmlResolver = null;
            strXmlTextData = "";

            // Setup HSU version info holder class
            m_hUpdateVersionInfo = new CHSUVersionInfo();

            try
            {
                while (hXmlTextReader.Read())
                {
                    // Only element nodes are handled, and the root element and empty names are
                    // skipped. ReadString then takes the element's text content for the few tags
                    // recognised.
                    if (XmlNodeType.Element != hXmlTextReader.NodeType) continue;
                    if (CAppPDSDataStrings.XMLTAG_PELTEZA_ROOT_NODE == hXmlTextReader.Name) continue;
                    if (0 == hXmlTextReader.Name.CompareTo(CAppPDSDataStrings.EMPTY_STRING)) continue;

                    if (0 == hXmlTextReader.Name.CompareTo(ZaldaLin.CAppUpdateStrings.XMLTAG_HSU_UPDATE_VERSION))
                    {
                        strXmlTextData = hXmlTextReader.ReadString();
                        m_hUpdateVersionInfo.setNewHSUVersion(strXmlTextData);
                    }
                    else if (0 == hXmlTextReader.Name.CompareTo(ZaldaLin.CAppUpdateStrings.XMLTAG_HSU_RELEASE_NOTE_URL))
                    {
                        strXmlTextData = hXmlTextReader.ReadString();
                        m_hUpdateVersionInfo.setReleaseNoteURL(strXmlTextData);
                    }
                    else if (0 == hXmlTextReader.Name.CompareTo(ZaldaLin.CAppUpdateStrings.XMLTAG_FW_UPDATE_HEADSET_DATA))
                    {
                        // The headset data element is handed over as a subtree reader, so
                        // readHSFWUInformation sees only that element and its children.
                        readHSFWUInformation(hXmlTextReader.ReadSubtree());
                    }
                }
            }
            catch (KeyNotFoundException hException)
            {
                exceptnDuringParseORCreatingNewThred = hException;
                hXmlTextReader.Close();
                writeToLog("CalleZo::CHSUUpdate::readHSUVersionFile", "Exception : " + exceptnDuringParseORCreatingNewThred.Message);
                throw;
            }
            catch (XmlException hException)
            {
                exceptnDuringParseORCreatingNewThred = hException;
                hXmlTextReader.Close();
                writeToLog("CalleZo::CHSUUpdate::readHSUVersionFile", "Exception : " + exceptnDuringParseORCreatingNewThred.Message);
                throw;
            }
            catch (InvalidOperationException hException)
            {
                exceptnDuringParseORCreatingNewThred = hException;
                hXmlTextReader.Close();
                writeToLog("CalleZo::CHSUUpdate::readHSUVersionFile", "Exception : " + exceptnDuringParseORCreatingNewThred.Message);
                throw;
            }
            catch (FileNotFoundException hException)
            {
                exceptnDuringParseORCreatingNewThred = hException;
                hXmlTextReader.Close();
                writeToLog("CalleZo::CHSUUpdate::readHSUVersionFile", "Exception : " + exceptnDuringParseORCreatingNewThred.Message);
                throw;
            }
            catch (DirectoryNotFoundException hException)
            {
                exceptnDuringParseORCreatingNewThred = hException;
                hXmlTextReader.Close();
                writeToLog("CalleZo::CHSUUpdate::readHSUVersionFile", "Exception : " + exceptnDuringParseORCreatingNewThred.Message);
                throw;
            }
            catch (Exception hException)
            {
                exceptnDuringParseORCreatingNewThred = hException;
                hXmlTextReader.Close();
                writeToLog("CalleZo::CHSUUpdate::readHSUVersionFile", "Exception : " + exceptnDuringParseORCreatingNewThred.Message);
                throw;
            }
            finally
            {
                // Close on an XmlTextReader that is already closed has no further effect, so the
                // extra close after the catch blocks is harmless.
                if (null != hXmlTextReader)
                {
                    hXmlTextReader.Close();
                }
            }

            writeToLog("CalleZo::CHSUUpdate::readHSUVersionFile", "End");
        }

        /// <summary>
        /// Parse and store headset specific firmware version informations.
        /// </summary>
        /// <param name="f_hXmlTextReader">
        /// Pointer to the HSU_VersionInfo.xml file.
        /// </param>
        private void readHSFWUInformation(XmlReader f_hXmlTextReader)
        {
            string strHSModel;
            CFWUVersionInfo hHeadSetInfo = null;

            strHSModel = null;
            string strXmlTextData;
            string strHSUrl = null;

            strXmlTextData = null;
            XmlException exceptnDuringParseORCreatingNewThred = null;

            writeToLog("CalleZo::CHSUUpdate::readHSFWUInformation", "Start");
            // Missing input returns without logging an end entry.
            if (null == f_hXmlTextReader)
            {
                return;
            }

            hHeadSetInfo = null;
            strHSModel = string.Empty;
            strHSUrl = string.Empty;
            
            // Start parsing information
            try
            {
                // Within one headset data block, the model and firmware URL are collected. If a
                // block repeats either tag, the last value wins.
                while (f_hXmlTextReader.Read())
                {
                    if (XmlNodeType.Element != f_hXmlTextReader.NodeType) continue;

                    if (0 == f_hXmlTextReader.Name.CompareTo(ZaldaLin.CAppUpdateStrings.XMLTAG_FW_UPDATE_HEADSET_MODEL))
                    {
                        strXmlTextData = f_hXmlTextReader.ReadString();
                        strHSModel = strXmlTextData;
                    }
                    else if (0 == f_hXmlTextReader.Name.CompareTo(ZaldaLin.CAppUpdateStrings.XMLTAG_FW_UPDATE_HEADSET_FWURL))
                    {
                        strXmlTextData = f_hXmlTextReader.ReadString();
                        strHSUrl = strXmlTextData;
                    }
                }

                // If we have model and FWUrl information then create version holder class. 
                if (!string.IsNullOrEmpty(strHSModel) && !string.IsNullOrEmpty(strHSUrl))
                {
                    if(string.IsNullOrEmpty(strHSModel))
                        throw new Exception("Model name is invalid.");
                    
                    hHeadSetInfo = m_hUpdateVersionInfo.getThisHSModelInfo(strHSModel);
                    
                    // An already registered model keeps its first URL, so a duplicate model later
                    // in the XML is ignored.
                    if (null == hHeadSetInfo)
                    {
                        hHeadSetInfo = m_hUpdateVersionInfo.setThisHSModelInfo(strHSModel, strHSUrl);

                        if (null == hHeadSetInfo)
                        {
                             throw new Exception("Cannot create headset model version information.");
                        }
                    }
                }
            }
            catch (XmlException hException)
            {
                // Unlike readHSUVersionFile, XML errors here are logged and swallowed, so one
                // malformed block does not stop parsing of the rest of the file.
                exceptnDuringParseORCreatingNewThred = hException;
                writeToLog("CalleZo::CHSUUpdate::readHSFWUInformation", "Exception : " + exceptnDuringParseORCreatingNewThred.Message);
            }
            writeToLog("CalleZo::CHSUUpdate::readHSFWUInformation", "End");
        }

        /// <summary>
        /// This function is called when the setup downloading is complete. It removes the HeadSetup
        /// from system start up if needed and informs the service. 
        /// Once everything is set, it will inform the listeners of the local events.
        /// </summary>
        private void doPostDownloadActivities()
        {
            writeToLog("CalleZo::CHSUUpdate::doPostDownloadActivities", "Start");

            // Runs after the setup download succeeds. The startup entry is cleared, then the
            // service is made to run and told to use the downloaded setup, and only then do the
            // state and the listener change.
            removeHSUFromStartUp();

            checkServiceStatus();
            m_hServiceController.ExecuteCommand((int)AUServiceCommands.AUSER_INFORM_SERVICE_TO_ACCESS_PELTEZA_POST_DOWNLOAD_INFO);

            // From now on checkForUpdates returns early, reporting a reboot in application mode or
            // ready information in firmware mode.
            m_eAUState = AUState.AUSTATE_WAITING_FOR_REBOOT;

            sendHSUUpdateEvent(AUEvents.AUEVENT_UPDATE_DOWNLOADED);
            
            m_boDownloadingHSUSetup = false;
            writeToLog("CalleZo::CHSUUpdate::doPostDownloadActivities", "End");
        }

        /// <summary>
        /// Sends the file size of the setup file that is to be downloaded.
        /// </summary>
        private void informSetupFileSize()
        {
            writeToLog("CalleZo::CHSUUpdate::informSetupFileSize", "");
            // The listener receives only the event. The size itself is in m_LFileSize, which
            // getDownloadSize sets before posting the message.
            sendHSUUpdateEvent(AUEvents.AUEVENT_SETUPFILE_SIZE);
        }

        /// <summary>
        /// Called when an Exception is thrown during parsing HSU_UpdateInfo.xml or while \
        /// creating download thread.
        /// </summary>
        /// <param name="f_hException">
        /// Pointer to the exception object that stands for the exception thrown during 
        /// parsing HSU_UpdateInfo.xml or while creating download thread.
        /// </param>
        /// <param name="f_hStrDownloadMgrExcepn">
        /// Exception message from the parser.
        /// </param>
        private void handleErrorWhileGettingSetup(Exception f_hException, string f_hStrDownloadMgrExcepn)
        {
            // handling the exception occured while parsing the XML or while creating new thread for downloading.
            writeToLog("CalleZo::CHSUUpdate::handleErrorWhileGettingSetup", "Exception occured during parsing the XML or while creating the new               thread for download. Exception : " + f_hException.Message);
            // Common failure path for the setup download: the state is reset so new checks can
            // run, the service cleans the setup folder, and the listener learns the download
            // failed.
            m_eAUState = AUState.AUSTATE_NO_ACTIVITY;
            writeToLog("CalleZo::CHSUUpdate::handleErrorWhileGettingSetup", "Set file type as NONE");
            m_hServiceController.ExecuteCommand((int)AUServiceCommands.AUSER_CLEAN_UPDATE_SETUP_DIR);
            sendHSUUpdateEvent(AUEvents.AUEVENT_DOWNLOAD_FAILED);
        }

        /// <summary>
        /// Reads the downloaded update information and either checks it or starts
        /// downloading the firmware version files.
        /// </summary>
        private void HSUConfigFileDownloaded()
        {
            List<CFWUVersionInfo> hlstFWUVerInfo = null;
            CFWUVersionInfo hFWUVerInfo = null;
            List<CDownloadFileInformation> hlstDwnldInfo = null;
            CDownloadFileInformation hDwnldInfo = null;

            writeToLog("CalleZo::CHSUUpdate::HSUConfigFileDownloaded", "Start");

            // Parses the version XML that was just downloaded. Parse exceptions leave this method
            // before any event is sent.
            readHSUVersionFile();

            // In application mode the availability decision is made at once. In firmware mode it
            // waits until the per-model info files arrive, unless there are none.
            if (false == m_boFWU2)
            {
                checkUpdateInformation();
            }
            else
            {
                hlstFWUVerInfo = m_hUpdateVersionInfo.getListOfFWUVersions();
                if ((null == hlstFWUVerInfo) || (0 >= hlstFWUVerInfo.Count))
                {
                    checkUpdateInformation();
                    return;
                }
                else // Start download of all Firmware Version configuration files.
                {
                    // One FWUVERSIONINFO request is queued per model. Each success later calls
                    // fwVersionFileDownloaded, which rereads every model's file that exists so
                    // far.
                    hlstDwnldInfo = new List<CDownloadFileInformation>();
                    DownloadFileType eFileType = DownloadFileType.DOWNLOAD_FILE_TYPE_FWUVERSIONINFO;

                    foreach (CFWUVersionInfo hFWU in hlstFWUVerInfo)
                    {
                        hlstDwnldInfo.Add(new CDownloadFileInformation(
                         (int)eFileType,
                         hFWU.getFWUInfoFileName(),
                         hFWU.getFWUFileLocation()
                         )
                         );
                    }

                    if (null == (object)m_hDownloadMgr)
                    {
                        m_hDownloadMgr = CDownloadManager.getInstance();
                    }

                    writeToLog("CalleZo::CHSUUpdate::HSUConfigFileDownloaded", "Set file type as PRODUCT_CONFIG");
                    string strMessage = string.Empty;
                    m_hDownloadMgr.downloadTheseFiles(hlstDwnldInfo, ref strMessage);
                }
            }
            writeToLog("CalleZo::CHSUUpdate::HSUConfigFileDownloaded", "End");
        }


        /// <summary>
        /// Ensures the service is in running state, if not start the service.
        /// </summary>
        private void checkServiceStatus()
        {
            Exception hEx = null;

            writeToLog("CalleZo::CHSUUpdate::checkServiceStatus", "Start");

            try
            {
                writeToLog("CalleZo::CHSUUpdate::checkServiceStatus", "Checking the service status");
                // Stopped or stopping services are started, and paused or pausing ones are
                // resumed. Running and starting states need nothing. Start and Continue return
                // without waiting for the new state.
                if ((ServiceControllerStatus.Stopped == m_hServiceController.Status)
                    || (ServiceControllerStatus.StopPending == m_hServiceController.Status))
                {
                    writeToLog("CalleZo::CHSUUpdate::checkServiceStatus", "Service status is not running hence starting it.");
                    m_hServiceController.Start();
                }
                else if ((ServiceControllerStatus.Paused == m_hServiceController.Status)
                    || (ServiceControllerStatus.PausePending == m_hServiceController.Status))
                {
                    writeToLog("CalleZo::CHSUUpdate::checkServiceStatus", "Service status is paused hence resuming it.");
                    m_hServiceController.Continue();
                }
            }
            catch (Exception hException)
            {
                // Errors are only logged, so callers go on to ExecuteCommand even when the service
                // could not be started.
                hEx = hException;
                writeToLog("CalleZo::CHSUUpdate::checkServiceStatus", "Error occured while checking for the service                       status and the error message is " + hEx.Message);
            }

            writeToLog("CalleZo::CHSUUpdate::checkServiceStatus", "End");
        }

        /// <summary>
        /// This function removes the headsetup from system start up if this logic was used to
        /// confirm HSU install.
        /// </summary>
        private void removeHSUFromStartUp()
        {
            RegistryKey hRootKey = null;
            RegistryKey hSubKey = null;
            string strAskToRunStatus;
            Exception exceptnDuringParseORCreatingNewThred = null;
            object oRegValue = null;

            strAskToRunStatus = null;
            string strHSUCommand = null;

            try
            {
                hRootKey = Registry.LocalMachine;
                hSubKey = hRootKey.CreateSubKey(ZaldaLin.CAppUpdateStrings.HSU_CONFIGS_REGISTRY_KEY_PATH);
                // The run-mode value is read from LocalMachine. If it is missing, the cast gives
                // null, the Length check throws, and the catch only logs it.
                oRegValue = hSubKey.GetValue(ZaldaLin.CAppUpdateStrings.HSU_RUN_MODE_REGISTRY_KEY);
                strAskToRunStatus = (string)oRegValue;
                hSubKey.Close();
                hRootKey.Close();
                
                // Only six-character values are checked, and only their first two characters are
                // compared. For example, the value abcdef is tested as ab.
                if (6 == strAskToRunStatus.Length)
                {
                    strHSUCommand = strAskToRunStatus.Substring(0, 2);
                    if (String.Compare(strHSUCommand, CAppPDSDataStrings.VALUESTRING_DONT_RUN_HSU_IN_BACKGROUND) == 0)
                    {
                        // When the first two characters match the don't-run value, the
                        // application's startup value under CurrentUser is overwritten with an
                        // empty string rather than deleted.
                        hRootKey = Registry.CurrentUser;
                        hSubKey = hRootKey.CreateSubKey(ZaldaLin.CHeadSetupStrings.PELTEZA_APP_REGISTRY_KEY_PATH);
                        hSubKey.SetValue(ZaldaLin.CHeadSetupStrings.PELTEZA_APP_REGISTRY_KEY, "");

                        hRootKey.Close();
                        hSubKey.Close();
                    }
                }
            }
            catch (Exception hException)
            {
                exceptnDuringParseORCreatingNewThred = hException;
                writeToLog("CalleZo::CHSUUpdate::removeHSUFromStartUp", "Exception occured during removing startup                   registry entries: " + exceptnDuringParseORCreatingNewThred.Message);
            }
            finally
            {
                // These variables still point at keys closed above, or at the CurrentUser keys, so
                // the finally block may close a key twice.
                if (null != hSubKey)
                {
                    hSubKey.Close();
                }
                if (null != hRootKey)
                {
                    hRootKey.Close();
                }
            }
        }

        /// <summary>
        /// Informs the listener that the firmware binaries are downloaded.
        /// </summary>
        private void fwBinariesDownloaded()
        {
            writeToLog("CalleZo::CHSUUpdate::fwBinariesDownloaded", "Start");
            sendHSUUpdateEvent(AUEvents.AUEVENT_FWBINARIES_DOWNLOADED);
            writeToLog("CalleZo::CHSUUpdate::fwBinariesDownloaded", "End");
        }

        /// <summary>
        /// It downloads the release notes not that it creates download requests and is kept in a queue.
        /// Each request is cancelled from the queue on successful file download.
        /// </summary>
        private void downloadReleaseNotes()
        {
            List<CDownloadFileInformation> hlstDownloadRqts = null;
            string strResNoteDestnPath;

            CFWUVersionInfo hVersionInfo = null;
            List<CFWUVersionInfo> hlstFWUVerInfo = null;

            writeToLog("CalleZo::CHSUUpdate::downloadReleaseNotes", "Start");
            // Both the version holder and its model list must exist. Otherwise no release notes
            // are requested.
            if (null == m_hUpdateVersionInfo) return;
            hlstFWUVerInfo = m_hUpdateVersionInfo.getListOfFWUVersions();
            if (null == hlstFWUVerInfo) return;

            hlstDownloadRqts = new List<CDownloadFileInformation>();
            DownloadFileType eFileType = DownloadFileType.DOWNLOAD_FILE_TYPE_RELEASE_NOTE;

            // The overall release note is always requested first, whatever is on disk. Per-model
            // notes are added only when their destination file is missing.
            hlstDownloadRqts.Add(new CDownloadFileInformation((int)eFileType, m_hUpdateVersionInfo.getReleaseNoteURL(), m_hUpdateVersionInfo.getReleaseNoteDestnFileName()));
            foreach (CFWUVersionInfo hInfo in hlstFWUVerInfo)
            {
                hVersionInfo = hInfo;
                strResNoteDestnPath = hVersionInfo.getReleaseNoteDestnPath();
                if (File.Exists(strResNoteDestnPath))
                {
                    // The releasenote is already available so it need not redownloaded.
                    continue;
                }

                hlstDownloadRqts.Add(new CDownloadFileInformation((int)eFileType, hVersionInfo.getReleaseNoteURL(), strResNoteDestnPath));
            }

            // The overall note is always added above, so the list holds at least one request when
            // this is reached.
            if (hlstDownloadRqts.Count <= 0)
            {
                hlstDownloadRqts.Clear();
                hlstDownloadRqts = null;
            }
            else
            {
                if (null == (object)m_hDownloadMgr)
                {
                    m_hDownloadMgr = CDownloadManager.getInstance();
                }

                writeToLog("CalleZo::CHSUUpdate::downloadReleaseNotes", "Set file type as RELEASE_NOTE");
                string strMessage = string.Empty;
                // Each success is handled in WndProc only by logging, and failures are ignored
                // there. The caller does not depend on the release notes arriving.
                m_hDownloadMgr.downloadTheseFiles(hlstDownloadRqts, ref strMessage);
                writeToLog("CalleZo::CHSUUpdate::downloadReleaseNotes", "End");
            }
        }

        /// <summary>
        /// Inform Image file is downloaded
        /// </summary>
        private void hsImageFileDownloaded()
        {
            writeToLog("CalleZo::CHSUUpdate::hsImageFileDownloaded", "Start");
            // Sent once for each image file that downloads successfully, so a call with two
            // extensions can raise this event twice.
            sendHSUUpdateEvent(AUEvents.AUEVENT_IMAGES_COPIED);
            writeToLog("CalleZo::CHSUUpdate::hsImageFileDownloaded", "End");
        }


        /// <summary>
        /// Queues the download of the version XML from the update base URL to the shared local
        /// folder. The result arrives through downloadStatus as a PRODUCT_CONFIG message, which
        /// calls HSUConfigFileDownloaded.
        /// </summary>
        private void checkForUpdate()
        {
            CDownloadFileInformation hDownloadInfo = null;
            string strHSUVerInfoFile;
            string strURL = null;
            string strHSUVerInfoURL;
            string strHSUUpdateURL = null;

            writeToLog("CalleZo::CHSUUpdate::checkForUpdate", "Start");

            strHSUUpdateURL = getHSUUpdateURL();
            // Remote and local names share the same XML file name. For example, base URL U gives U
            // followed by that file name.
            strHSUVerInfoURL = string.Format("{0}{1}", strHSUUpdateURL, ZaldaLin.CAppUpdateStrings.HSU_UPDATE_INFO_XML);
            strHSUVerInfoFile = string.Format("{0}{1}{2}", m_hStrCommonProgramFiles, ZaldaLin.CAppUpdateStrings.HSU_UPDATE_INFO_COMMON_FOLDER, ZaldaLin.CAppUpdateStrings.HSU_UPDATE_INFO_XML);

            
            writeToLog("CalleZo::CHSUUpdate::checkForUpdate", "Set file type as HSU_CONFIG");
            DownloadFileType eFileType = DownloadFileType.DOWNLOAD_FILE_TYPE_PRODUCT_CONFIG;
            strURL = string.Empty;
            hDownloadInfo = new CDownloadFileInformation(
                (int)eFileType,
                strHSUVerInfoURL,
                strHSUVerInfoFile
                );
            m_hDownloadMgr.downloadThisFile(
               hDownloadInfo,
               ref strURL
               );
            writeToLog("CalleZo::CHSUUpdate::checkForUpdate", "End");
        }
       
        /// <summary>
        /// Only stores data and posts a message. The file type sent is always NONE, so WndProc
        /// handles this outcome without a file type. The size is stored before posting so the
        /// message handler sees it.
        /// </summary>
        private void getDownloadSize(bool f_boResponseState, long  f_LDownloadSize, string f_hStrExcepn)
        {
            writeToLog("CalleZo::CHSUUpdate::getDownloadSize", "Start");
            m_hStrExcepn = string.Empty;
            if (f_boResponseState)
            {
                m_LFileSize = f_LDownloadSize;
                PostMessageW(ms_hHwnd, (uint)(AU_USER_MESSAGE_BASE + AUUM_SETUPFILE_SIZE), IntPtr.Zero, (IntPtr)(int)DownloadFileType.DOWNLOAD_FILE_TYPE_NONE);
            }
            else
            {
                m_LFileSize = 0;
                PostMessageW(ms_hHwnd, (uint)(AU_USER_MESSAGE_BASE + AUUM_SIZE_REQUEST_FAIL), IntPtr.Zero, (IntPtr)(int)DownloadFileType.DOWNLOAD_FILE_TYPE_NONE);
            }
            // The error text is kept only when the manager supplied one. Otherwise it stays
            // cleared from the start of this method.
            if (!string.IsNullOrEmpty(f_hStrExcepn))
            {
                m_hStrExcepn = f_hStrExcepn;
            }
            writeToLog("CalleZo::CHSUUpdate::getDownloadSize", "End");
        }

        /// <summary>
        /// Completion callback for every queued download. The file type travels in LParam, so
        /// WndProc can pick the follow-up step for that specific file.
        /// </summary>
        private void downloadStatus(bool f_boDownloadState, int m_nFileType, string f_hStrExcepn)
        {
            writeToLog("CalleZo::CHSUUpdate::downloadStatus", "");
            m_hStrExcepn = string.Empty;
            if (f_boDownloadState)
            {
                PostMessageW(ms_hHwnd, (uint)(AU_USER_MESSAGE_BASE + AUUM_DOWNLOAD_SUCCESS), IntPtr.Zero, (IntPtr)m_nFileType);
            }
            else
            {
                PostMessageW(ms_hHwnd, (uint)(AU_USER_MESSAGE_BASE + AUUM_DOWNLOAD_FAIL), IntPtr.Zero, (IntPtr)m_nFileType);
            }
            if (!string.IsNullOrEmpty(f_hStrExcepn))
            {
                m_hStrExcepn = f_hStrExcepn;
            }
        }

        private void fwVersionFileDownloaded()
        {
            CFWUVersionInfo hFW_VersionInfo;
            List<CFWUVersionInfo> hListFW_VerInfo = null;

            hFW_VersionInfo = null;

            writeToLog("CalleZo::CHSUUpdate::fwVersionFileDownloaded", "");

            // Called once per downloaded info file. Each call rereads every model's file, and
            // readFWUVersionInfo skips files that are not on disk yet, so later calls pick up
            // files as they arrive.
            hListFW_VerInfo = m_hUpdateVersionInfo.getListOfFWUVersions();
            foreach (CFWUVersionInfo fwUVInfo in hListFW_VerInfo)
            {
                hFW_VersionInfo = fwUVInfo;
                readFWUVersionInfo(hFW_VersionInfo);
            }

            // Release notes are queued and the availability decision is made after the info files
            // are parsed, so the decision uses the per-model versions just read.
            downloadReleaseNotes();
            checkUpdateInformation();
        }

        /// <summary>
        /// Read and Parse the downloaded FategoryVersioninfo files that was downloaded.
        /// </summary>
        /// <param name="f_hFWUVersion">
        /// Fategoryversioninfo files for various models.
        /// </param>
        private void readFWUVersionInfo(CFWUVersionInfo f_hFWUVersion)
        {
            XmlTextReader hXmlTextReader = null;
            string strXmlTextData;
            CFWUVersionInfo hFWUVersion = null;
            string strNewBS_SWVer;
            string strNewHS_SWVer;
            string strModel;
            string strFWUInfoFile;
            string strReleaseNoteURL;

            string strFW_Binary_Headset;
            string strFW_Binary_Basestation;

            hXmlTextReader = null;
            strXmlTextData = null;

            strFW_Binary_Headset = null;
            strFW_Binary_Basestation = null;
            strReleaseNoteURL = null;
            strModel = null;
            strNewHS_SWVer = null;
            strNewBS_SWVer = null;
            Exception exceptnDuringParseORCreatingNewThred = null;

            writeToLog("CalleZo::CHSUUpdate::readFWUVersionInfo", "Start");
            if (null == f_hFWUVersion)
            {
                return;
            }

            try
            {
                strFWUInfoFile = f_hFWUVersion.getFWUFileLocation();
                // A file not yet downloaded is skipped silently. This is what makes the repeated
                // calls from fwVersionFileDownloaded work.
                if (!File.Exists(strFWUInfoFile)) return;

                hXmlTextReader = new XmlTextReader(strFWUInfoFile);
                hXmlTextReader.XmlResolver = null;
                strXmlTextData = "";

                strNewHS_SWVer = string.Empty;
                strNewBS_SWVer = string.Empty;
                strFW_Binary_Headset = string.Empty;
                strFW_Binary_Basestation = string.Empty;
                strReleaseNoteURL = string.Empty;

                while (hXmlTextReader.Read())
                {
                    if (XmlNodeType.Element != hXmlTextReader.NodeType) continue;
                    if (ZaldaLin.CAppUpdateStrings.FWU_VERSION_INFO_FILE_ROOT == hXmlTextReader.Name) continue;
                    if (0 == hXmlTextReader.Name.CompareTo(CAppPDSDataStrings.EMPTY_STRING)) continue;

                    if (0 == hXmlTextReader.Name.CompareTo(ZaldaLin.CAppUpdateStrings.FWU_VERSION_INFO_HEADSET_MODEL))
                    {
                        strXmlTextData = hXmlTextReader.ReadString();
                        // The model element picks the holder by trimmed name from the parsed
                        // version data. Values are applied to that holder, not to the parameter,
                        // and an unregistered model leaves it null.
                        hFWUVersion = m_hUpdateVersionInfo.getThisHSModelInfo(strXmlTextData.Trim());
                    }
                    else if (0 == hXmlTextReader.Name.CompareTo(ZaldaLin.CAppUpdateStrings.FWU_VERSION_INFO_HEADSET_VERSION))
                    {
                        strXmlTextData = hXmlTextReader.ReadString();
                        strNewHS_SWVer = strXmlTextData;
                    }
                    else if (0 == hXmlTextReader.Name.CompareTo(ZaldaLin.CAppUpdateStrings.FWU_VERSION_INFO_BASESTATION_VERSION))
                    {
                        strXmlTextData = hXmlTextReader.ReadString();
                        strNewBS_SWVer = strXmlTextData;
                    }
                    else if (0 == hXmlTextReader.Name.CompareTo(ZaldaLin.CAppUpdateStrings.FWU_VERSION_INFO_HS_FW_FILE))
                    {
                        strXmlTextData = hXmlTextReader.ReadString();
                        strFW_Binary_Headset = strXmlTextData;
                    }
                    else if (0 == hXmlTextReader.Name.CompareTo(ZaldaLin.CAppUpdateStrings.FWU_VERSION_INFO_BASESTATION_FW_FILE))
                    {
                        strXmlTextData = hXmlTextReader.ReadString();
                        strFW_Binary_Basestation = strXmlTextData;
                    }
                    else if (0 == hXmlTextReader.Name.CompareTo(ZaldaLin.CAppUpdateStrings.FWU_VERSION_INFO_RELEASE_NOTE))
                    {
                        strXmlTextData = hXmlTextReader.ReadString();
                        strReleaseNoteURL = strXmlTextData;
                    }
                }

                // setNewVersion is always called, with empty strings for any missing version. The
                // file names and release-note URL replace stored values only when the file
                // provides them.
                if(null != hFWUVersion)
                {
                    hFWUVersion.setNewVersion(strNewHS_SWVer, strNewBS_SWVer);

                    if (!string.IsNullOrEmpty(strFW_Binary_Headset))
                    {
                        hFWUVersion.setHS_FWFileName(strFW_Binary_Headset);
                    }
                    if (!string.IsNullOrEmpty(strFW_Binary_Basestation))
                    {
                        hFWUVersion.setBaseS_FWFileName(strFW_Binary_Basestation);
                    }
                    if (!string.IsNullOrEmpty(strReleaseNoteURL))
                    {
                        hFWUVersion.setReleaseNoteURL( strReleaseNoteURL);
                    }
                }
            }
            catch (KeyNotFoundException hException)
            {
                exceptnDuringParseORCreatingNewThred = hException;
                hXmlTextReader.Close();
                writeToLog("CalleZo::CHSUUpdate::readFWUVersionInfo", "Exception : " + exceptnDuringParseORCreatingNewThred.Message);
                throw;
            }
            catch (XmlException hException)
            {
                exceptnDuringParseORCreatingNewThred = hException;
                hXmlTextReader.Close();
                writeToLog("CalleZo::CHSUUpdate::readFWUVersionInfo", "Exception : " + exceptnDuringParseORCreatingNewThred.Message);
                throw;
            }
            catch (InvalidOperationException hException)
            {
                exceptnDuringParseORCreatingNewThred = hException;
                hXmlTextReader.Close();
                writeToLog("CalleZo::CHSUUpdate::readFWUVersionInfo", "Exception : " + exceptnDuringParseORCreatingNewThred.Message);
                throw;
            }
            catch (FileNotFoundException hException)
            {
                exceptnDuringParseORCreatingNewThred = hException;
                hXmlTextReader.Close();
                writeToLog("CalleZo::CHSUUpdate::readFWUVersionInfo", "Exception : " + exceptnDuringParseORCreatingNewThred.Message);
                throw;
            }
            catch (DirectoryNotFoundException hException)
            {
                exceptnDuringParseORCreatingNewThred = hException;
                hXmlTextReader.Close();
                writeToLog("CalleZo::CHSUUpdate::readFWUVersionInfo", "Exception : " + exceptnDuringParseORCreatingNewThred.Message);
                throw;
            }
            catch (Exception hException)
            {
                exceptnDuringParseORCreatingNewThred = hException;
                hXmlTextReader.Close();
                writeToLog("CalleZo::CHSUUpdate::readFWUVersionInfo", "Exception : " + exceptnDuringParseORCreatingNewThred.Message);
                throw;
            }
            finally
            {
                if (null != hXmlTextReader)
                {
                    hXmlTextReader.Close();
                }
            }
            writeToLog("CalleZo::CHSUUpdate::readFWUVersionInfo", "End");
        }

        /// <summary>
        /// Compares two version string
        /// </summary>
        /// <param name="f_hStrVersion1">First version string</param>
        /// <param name="f_hStrVersion2">Second version string</param>
        /// <returns>
        /// 0 if its same.
        /// 1 if Version1 is greater.
        /// 
        /// </returns>
        private int compareVersions(string f_hStrVersion1, string f_hStrVersion2)
        {
            Version hVersion1;
            Version hVersion2;

            hVersion1 = null;
            // System.Version needs two to four numeric parts. A null, empty or malformed string
            // throws, and callers handle that as a failed check. Parts compare numerically, so
            // 1.2.10 is newer than 1.2.9.
            hVersion1 = new Version(f_hStrVersion1);
            hVersion2 = new Version(f_hStrVersion2);
            int nResult = hVersion1.CompareTo(hVersion2);
            return (nResult);
        }

       

        /// <summary>
        /// Retrieves the HSU Update URL specified by the server for 
        /// software updates.
        /// </summary>
        /// <returns>
        /// HSU Update URL.
        /// </returns>
        private string getHSUUpdateURL()
        {
            RegistryKey hRootKey = null;
            RegistryKey hSubKey = null;
            Exception exceptnDuringParseORCreatingNewThred = null;
            object oRegValue = null;

            // The registry is read only while the cache is null or empty. A missing value
            // therefore leaves null cached and returns null, and the read is retried on the next
            // call.
            if (string.IsNullOrEmpty(m_hStrHSUUpdateURL))
            {
                try
                {
                    hRootKey = Registry.LocalMachine;
                    hSubKey = hRootKey.CreateSubKey(ZaldaLin.CAppUpdateStrings.HSU_CONFIGS_REGISTRY_KEY_PATH);
                    oRegValue = hSubKey.GetValue(ZaldaLin.CAppUpdateStrings.HSU_REGNAME_HSU_UPDATE_URL);
                    m_hStrHSUUpdateURL = (string)oRegValue;
                }
                catch (Exception hException)
                {
                    exceptnDuringParseORCreatingNewThred = hException;
                    writeToLog("CalleZo::CHSUUpdate::getHSUUpdateURL", "Exception occured while accessing the registries. Error message                 is: " + exceptnDuringParseORCreatingNewThred.Message);

                    // On error, an empty string is returned and nothing is cached.
                    return (string.Empty);
                }
                finally
                {
                    if (null != hSubKey)
                    {
                        hSubKey.Close();
                    }
                    if (null != hRootKey)
                    {
                        hRootKey.Close();
                    }
                }
            }
            return (m_hStrHSUUpdateURL);

        }

        /// <summary>
        /// Retrieves the HSImage Download Path specified by the server for 
        /// software updates.
        /// </summary>
        /// <returns>
        /// Headset ImageDownload URL.
        /// </returns>
        private string getHSImageDownloadURL()
        {
            string strHSUpdateURL;
            string strReqdFilePath = null;

            strReqdFilePath = string.Empty;

            strHSUpdateURL = getHSUUpdateURL();

            // A null update URL yields an empty string, never null.
            if (null != strHSUpdateURL)
            {
                
                // If the update URL contains the update-file part, that part is swapped for the
                // image-file part. Otherwise the images path and a trailing backslash are
                // appended. For example, base U and images path P give UP\.
                if (strHSUpdateURL.Contains(ZaldaLin.CHeadSetupStrings.HSU_UPDATE_DOWNLOAD_URL_PART_UPDATE_FILE))
                {
                    strReqdFilePath = strHSUpdateURL.Replace(ZaldaLin.CHeadSetupStrings.HSU_UPDATE_DOWNLOAD_URL_PART_UPDATE_FILE, ZaldaLin.CHeadSetupStrings.HSU_UPDATE_DOWNLOAD_URL_PART_IMAGE_FILE);
                }
                else
                {
                    strReqdFilePath = string.Format("{0}{1}\\", strHSUpdateURL, ZaldaLin.CHeadSetupStrings.IMAGES_PATH_STRING);
                }
            }
            else
            {
                writeToLog("CalleZo::CHSUUpdate::getHSImageDownloadURL", "Not able to retrieve HSU Update URL");
            }
            return (strReqdFilePath);

        }

        #endregion

        #region Designer
        /// <summary>
        /// Creates the container that ee disposes and sets the form's designer properties. The form
        /// is never shown; only its handle is used.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Size = new System.Drawing.Size(300, 300);
            this.Text = "CHSUUpdate";
            this.Padding = new System.Windows.Forms.Padding(0);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        /// <summary>
        /// With disposing true, ee releases owned objects and base.Dispose still runs if ee throws.
        /// The finalizer path, with disposing false, skips ee and releases only the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ee();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        #endregion
    }
}
