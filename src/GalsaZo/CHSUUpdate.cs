/*
 * Drives application self-update from a hidden form. The current state is read from a registry
 * configuration key, an update description XML is downloaded through CDownloadManager and parsed,
 * and its version is compared with the installed one; the setup can then be downloaded and
 * launched while a Windows service is steered through ServiceController. Download callbacks may
 * run off the UI thread, so they only post custom window messages to this form's handle, and
 * WndProc carries each step forward on the form's thread. The m_eAUState field gates the public
 * entry points, and results reach the listener given to getInstance, which must be called first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Diagnostics;
using System.ServiceProcess;
using System.Threading;
using Microsoft.Win32;
using System.Runtime.ExceptionServices;
using RalteRia;
using ZaldaLin;
using NorreTro;
using GalsaZo;
using NordeTra;

namespace GalsaZo
{
    public partial class CHSUUpdate : Form
    {
        /***Variables***/

        public CHSUVersionInfo m_hUpdateVersionInfo;
        /// <summary>
        /// Size reported by the download manager through getDownloadSize; it is reset to 0 when the
        /// size query fails.
        /// </summary>
        public long m_LFileSize;

        /// <summary>
        /// Update state machine: set to idle by the constructor and after every download result,
        /// moved forward by checkForUpdates, downloadApplicationUpdate and
        /// doPostDownloadActivities, and read by the public methods to refuse work while busy.
        /// </summary>
        private AUState m_eAUState;
        /// <summary>
        /// Number of whole days that must be exceeded before an automatic check runs; a gap exactly
        /// equal to this value still skips the check.
        /// </summary>
        private int m_nUpdateCheckInterval;
		
        /// <summary>
        /// Shared log manager, created by the constructor and disposed and nulled by
        /// releaseResources; while it is null, writeToLog silently does nothing.
        /// </summary>
        private static CLogManager ms_hLogManager;
        /// <summary>
        /// Raw handle of this form, captured once in the constructor so that the download callbacks
        /// can post messages to it from any thread.
        /// </summary>
        private unsafe HWND__* ms_hHwnd;
        private ServiceController m_hServiceController;
        /// <summary>
        /// Singleton created by getInstance; every later caller shares this one form and its state.
        /// </summary>
        private static CHSUUpdate ms_hActiveInstance;
        /// <summary>
        /// Listener kept as a plain object and cast to IAUEventListener at each use, so an object
        /// that does not implement that interface fails only when the first event or error report
        /// is sent.
        /// </summary>
        private static object ms_hUpdateEventListener;
        /// <summary>
        /// Common program files folder, filled in the constructor before checkAndUpdateService
        /// builds the service file paths from it.
        /// </summary>
        private static string ms_hStrCommonProgramFiles;

        /// <summary>
        /// Cached update base URL read from the registry; it is static and is only re-read while it
        /// is null or empty.
        /// </summary>
        private static string m_hStrHSUUpdateURL;
        /// <summary>
        /// Download timeout from getInstance; the same value is also handed to the download manager
        /// in the constructor.
        /// </summary>
        private int m_nUpdateDownloadTimeout;
        System.Windows.Forms.Timer m_htimerUpdateDownload;
        /// <summary>
        /// Set after downloadApplicationUpdate runs its download step and cleared by
        /// doPostDownloadActivities once the setup has been launched.
        /// </summary>
        bool m_boDownloadingHSUSetup;
        /// <summary>
        /// Outcome of the last automatic check: true when the interval had passed or no previous
        /// check date was stored, false when the check was skipped.
        /// </summary>
        private bool m_boAutoCheckingUpdates;
        CDownloadManager m_hDownloadMgr;
        String m_hStrExcepn;
        bool m_boFWU2;
        /// <summary>
        /// True only while checkAndUpdateService runs; its finally block clears it on every exit
        /// path.
        /// </summary>
        private bool m_boUpdatingService;
        /// <summary>
        /// Disposed and cleared by releaseResources when not null.
        /// </summary>
        CDownloadDFUFiles m_hFWUFiles;
        bool m_boTargetIs64Bit;
        /// <summary>
        /// Set by doPostDownloadActivities once setup is launched; informServiceToDeleteFolders
        /// checks it and sends nothing afterwards.
        /// </summary>
        private bool m_boApplnUpdating;
        private System.ComponentModel.Container components;

        /***Functions***/

        /*! <copydoc GalsaZo.CHSUUpdate::getInstance>*/
        public static CHSUUpdate getInstance(object f_hSFEventListener,
                                            int f_nUpdateCheckInterval,int f_nUpdateDownloadTimeout)
        {
            // Lazy creation: the arguments matter only on the first call, and later calls return
            // the same instance with their arguments ignored. If the constructor throws, nothing
            // is stored, so the next call tries again.
            if (null == ms_hActiveInstance)
            {
                // The constructor must run on a thread that pumps messages, because it creates the
                // window handle that the download callbacks post to.
                ms_hActiveInstance = new CHSUUpdate(f_hSFEventListener, f_nUpdateCheckInterval,f_nUpdateDownloadTimeout);
            }

            // Callers must keep using this returned instance, because the state, the cached URL
            // and the callbacks all live on it.
            return ms_hActiveInstance;
        }

        /// <summary>
        /// Starts work only from the idle state. It first honours a pending reboot flag; for
        /// automatic checks it then either resumes an unfinished setup download or applies the day
        /// interval, and finally requests the update XML. In every case the trailing switch reports
        /// the state left behind, so callers that arrive while the form is busy get an in-progress
        /// or reboot event instead of a new check.
        /// </summary>
        public unsafe void checkForUpdates(bool f_boAutoCheck)
        {
            // Kept outside the try so that the finally block can close whichever registry keys
            // were opened.
            RegistryKey hKeyHSU = null;
            string strValue = null;
            Exception exc = null;
            object objData = null;
            strValue = null;

            writeToLog("GalsaZo::CHSUUpdate::checkForUpdates", "Start");

            if (AUState.AU_STATE_IDLE == m_eAUState)
            {
                writeToLog("GalsaZo::CHSUUpdate::checkForUpdates", "State is IDLE");

                // Whole days since the last stored check; TimeSpan.Days truncates, so 7 days and
                // 23 hours counts as 7.
                int nDeltaDays = 0;

                RegistryKey hKeyLocalMachine = null;

                try
                {
                    //read the registry values needed

                    writeToLog("GalsaZo::CHSUUpdate::checkForUpdates", "Read registry");

                    // Registry.LocalMachine is the root of the machine-wide hive; the
                    // configuration subkey below it is opened read-only.
                    hKeyLocalMachine = Registry.LocalMachine;

                    hKeyHSU = hKeyLocalMachine.OpenSubKey(CAppUpdateStrings.HSU_CONFIGS_REGISTRY_KEY_PATH);

                    if (null != hKeyHSU)
                    {
                        // The cast to String throws InvalidCastException if the registry value has
                        // another type; the catch below logs it and returns.
                        objData = hKeyHSU.GetValue(CAppUpdateStrings.HSU_REGNAME_REBOOT_REQUIRED);
                        strValue = (String)objData;

                        //check for yes or revert.If yes than waiting for pelteza setup to reboot the system
                        //else if revert value than waiting for pelteza service to rever the update previously
                        //downloaded and run
                        if (CAppUpdateStrings.HSU_REGVALUE_RUN_UPDATE_SETUP == strValue ||
                            CAppUpdateStrings.HSU_REGVALUE_RUN_REVERT_SETUP == strValue)
                        {
                            // Moving into the reboot-wait state blocks every later check and
                            // download until the state is reset; the finally block still runs on
                            // this early return.
                            m_eAUState = AUState.AU_STATE_WAITING_FOR_REBOOT;
                            sendHSUUpdateEvent(AUEvents.AU_EVENT_WAITNG_FOR_REBOOT);

                            hKeyHSU.Close();
                            hKeyLocalMachine.Close();

                            writeToLog("GalsaZo::CHSUUpdate::checkForUpdates", "Ending as Application waiting for system reboot");

                            return;

                        }

                        //for auto download just download the hsu setup first as it is small
                        if (f_boAutoCheck)
                        {

                            // A stored "download started" status means an earlier setup download
                            // never finished, so it is resumed at once without looking at the
                            // interval.
                            objData = hKeyHSU.GetValue(CAppUpdateStrings.HSU_REGNAME_UPDATE_DOWNLOAD_STATUS);
                            strValue = (String)objData;

                            if (CAppUpdateStrings.HSU_REGVALUE_UPDATE_DOWNLOAD_STARTED == strValue)
                            {
                                // The version info may still be null here;
                                // downloadApplicationUpdate then rebuilds it from the XML file
                                // left on disk by an earlier check.
                                downloadApplicationUpdate();
                                hKeyHSU.Close();
                                hKeyLocalMachine.Close();
                                writeToLog("GalsaZo::CHSUUpdate::checkForUpdates", "Ending as Last download failed start downloading again");
                                return;
                            }
                            else
                            {
                                //auto download HSU only after certain days are crossed
                                objData = hKeyHSU.GetValue(CAppUpdateStrings.HSU_REGNAME_UPDATE_CHECKED_ON);
                                strValue = (String)objData;

                                if (!String.IsNullOrEmpty(strValue))
                                {
                                    // DateTime.Parse uses the current culture; an unparseable
                                    // stored date throws FormatException, which lands in the catch
                                    // below.
                                    DateTime hPreviousCheckDate = DateTime.Parse(strValue);
                                    DateTime hCurrentDate = DateTime.Now;

                                    // Example: interval 7, last check 8 days ago: 8 > 7, so the
                                    // check proceeds; 7 days ago: 7 <= 7, so it is skipped.
                                    TimeSpan hDeltaDate = hCurrentDate.Subtract(hPreviousCheckDate);

                                    nDeltaDays = hDeltaDate.Days;

                                    // Both branches record the outcome in m_boAutoCheckingUpdates
                                    // so that getAutoCheckingUpdatesStatus can report why a check
                                    // did or did not run.
                                    if (nDeltaDays <= m_nUpdateCheckInterval)
                                    {
                                        hKeyHSU.Close();
                                        hKeyLocalMachine.Close();
                                        writeToLog("GalsaZo::CHSUUpdate::checkForUpdates", "Ending as days not elapsed for auto douwnload");
                                        m_boAutoCheckingUpdates = false;
                                        return;
                                    }
                                    else
                                    {
                                        m_boAutoCheckingUpdates = true;
                                    }
                                }
                                else
                                {
                                    // No stored check date is treated as a check that is due.
                                    m_boAutoCheckingUpdates = true;
                                }
                            }
                        }

                        // Manual checks (f_boAutoCheck false) reach this point directly, bypassing
                        // both the resume and the interval logic.
                        writeToLog("GalsaZo::CHSUUpdate::checkForUpdates", "check for the new updates");

                        //update state and check whether updates are available.If available then download
                        m_eAUState = AUState.AU_STATE_CHECKING_FOR_UPDATE;

                        // Only requests the download of the update XML. The answer comes back
                        // later through downloadStatus, then WndProc message 3078, then
                        // HSUConfigFileDownloaded and checkUpdateInformation, which resets the
                        // state to idle.
                        checkForUpdate();

                    }

                }
                catch (Exception exDUsiRegistry)
                {
                    // Registry, parse and cast failures are reported to the listener's table
                    // logging and end the call without any update event.
                    exc = exDUsiRegistry;
                    writeToLog("GalsaZo::CHSUUpdate::checkForUpdates", "Exception occured while accessing the registries. Error message                 is: " + exc.Message);
                    ((IAUEventListener)ms_hUpdateEventListener).insertAzureTableData(true, "GalsaZo::CHSUUpdate::checkForUpdates", "Exception occured while accessing the registries. Error message \t\t\t\t\t\t\t                 is: " + exc.Message);
                    return;
                }
                finally
                {
                    // Closing in finally covers every path, including the early returns above,
                    // which have already closed the same keys.
                    if (null != hKeyHSU)
                    {
                        hKeyHSU.Close();
                    }

                    if (null != hKeyLocalMachine)
                    {
                        hKeyLocalMachine.Close();
                    }
                }
            }

            // Runs after the idle branch as well, so a check that was just started logs the
            // checking state, while a call made while busy re-sends the matching event to the
            // listener.
            switch (m_eAUState)
            {
                case AUState.AU_STATE_WAITING_FOR_REBOOT:
                    sendHSUUpdateEvent(AUEvents.AU_EVENT_WAITNG_FOR_REBOOT);
                    writeToLog("GalsaZo::CHSUUpdate::checkForUpdates", "Ending as state WAITING_FOR_REBOOT");
                    break;
                case AUState.AU_STATE_UPDATING_HSU:
                    writeToLog("GalsaZo::CHSUUpdate::checkForUpdates", "Ending as HeadSetup is being updated");
                    break;
                case AUState.AU_STATE_CHECKING_FOR_UPDATE:
                    writeToLog("GalsaZo::CHSUUpdate::checkForUpdates", "Ending as state CHECKING_FOR_UPDATE");
                    break;
                case AUState.AU_STATE_DOWNLOAD_IN_PROGRESS:
                    sendHSUUpdateEvent(AUEvents.AU_EVENT_UPDATE_IN_PROGRESS);
                    writeToLog("GalsaZo::CHSUUpdate::checkForUpdates", "Ending as state DOWNLOAD_IN_PROGRESS");
                    break;
                default:
                    writeToLog("GalsaZo::CHSUUpdate::checkForUpdates", "End");
                    break;

            }
        }

        /***Functions***/

        /*! <copydoc GalsaZo.CHSUUpdate::downloadApplicationUpdate>*/
        public void downloadApplicationUpdate()
        {
            // Refuses to start while a reboot is pending or setup is running. Otherwise it makes
            // sure version info exists, starts the service, marks the download in progress,
            // notifies the listener and queues the setup download. Failures are routed to
            // handleErrorWhileGettingSetup, which returns the state to idle.
            writeToLog("GalsaZo::CHSUUpdate::downloadApplicationUpdate", "Start");

            switch (m_eAUState)
            {
                case AUState.AU_STATE_WAITING_FOR_REBOOT:
                    sendHSUUpdateEvent(AUEvents.AU_EVENT_WAITNG_FOR_REBOOT);
                    writeToLog("GalsaZo::CHSUUpdate::downloadApplicationUpdate", "Ending as waiting for reboot");

                    break;

                case AUState.AU_STATE_UPDATING_HSU:
                    writeToLog("GalsaZo::CHSUUpdate::downloadApplicationUpdate", "Ending as HeadSetup is being updated");
                    // A modal message box is shown only here; the reboot case reports through an
                    // event instead.
                    MessageBox.Show("Please wait while HeadSetup is being updated.", "HeadSetup");
                    break;

                default:
                    {

                        // Passed to handleErrorWhileGettingSetup and to the log line; nothing in
                        // this method assigns it.
                        string strExcepn = "";
                        string strDownloadMgrExcepn = string.Empty;
                        string strFileDestnPath;
                        string strSetupFileDownloadURL = null;
                        try
                        {

                            // When called without a prior check in this session, the XML saved on
                            // disk by an earlier check is parsed. If that file is missing,
                            // readHSUVersionFile throws and the catch below handles it.
                            if (null == m_hUpdateVersionInfo)
                            {
                                m_hUpdateVersionInfo = new CHSUVersionInfo(ms_hLogManager);
                                readHSUVersionFile();
                            }

                            // Reads the server version once before the service and download steps;
                            // this value is not used again in this method.
                            String strNewVersionOnServer = m_hUpdateVersionInfo.getNewHSUVersion();

                            // Starts or resumes the service first so that the custom command below
                            // is sent to a running service.
                            checkServiceStatus();

                            //update state to download in progress
                            m_eAUState = AUState.AU_STATE_DOWNLOAD_IN_PROGRESS;
                            // Sends custom command 129 to the service; the failure path and the
                            // download-result messages in WndProc send command 140 through the
                            // same controller.
                            m_hServiceController.ExecuteCommand(129);

                            sendHSUUpdateEvent(AUEvents.AU_EVENT_UPDATE_IN_PROGRESS);

                            writeToLog("GalsaZo::CHSUUpdate::downloadApplicationUpdate", "Set file type as PELTEZA_SETUP");

                            DownloadFileType fileType = DownloadFileType.FILE_TYPE_PELTEZA_SETUP;

                            strSetupFileDownloadURL = m_hUpdateVersionInfo.getHSUDownloadURL();
                            strFileDestnPath = m_hUpdateVersionInfo.getUpdateFileDestnPath();
                            CDownloadFileInfo hSetupInfo = new CDownloadFileInfo(strSetupFileDownloadURL, strFileDestnPath);

                            // A return of 0 is treated as failure and turned into an exception
                            // carrying the manager's text. Otherwise the result arrives
                            // asynchronously through downloadStatus, with this file type as the
                            // message LParam that WndProc switches on.
                            if (m_hDownloadMgr.downloadThisFile(hSetupInfo, ref strDownloadMgrExcepn, false, (int)fileType) == 0)
                            {
                                writeToLog("GalsaZo::CHSUUpdate::downloadApplicationUpdate", "Ending as download failed");
                                throw new Exception(strDownloadMgrExcepn);
                            }


                        }
                        catch (Exception exParseXml)
                        {
                            // Puts the state back to idle, sends command 140 and tells the
                            // listener the update ended, unless the listener has already shown an
                            // error.
                            handleErrorWhileGettingSetup(exParseXml, strExcepn);
                            writeToLog("GalsaZo::CHSUUpdate::downloadApplicationUpdate", "Ending as error: " + strExcepn);
                            ((IAUEventListener)ms_hUpdateEventListener).insertAzureTableData(true, "GalsaZo::CHSUUpdate::downloadApplicationUpdate", "Ending as error: " + strExcepn);
                        }

                        // Set after both the success path and the error path of the try block.
                        m_boDownloadingHSUSetup = true;

                        writeToLog("GalsaZo::CHSUUpdate::downloadApplicationUpdate", "End");

                        break;
                    }
            }
        }

        /***Functions***/

        /*! <copydoc GalsaZo.CHSUUpdate::informServiceToDeleteFolders>*/
        public void informServiceToDeleteFolders()
        {
            //Inform service that HSU service client is going to exit.Hence server can delete the the 
            //unwanted HSU folders
            if (!m_boApplnUpdating)
            {
                // The command is skipped once doPostDownloadActivities has set m_boApplnUpdating,
                // and also whenever the service is not reported as running.
                if (ServiceControllerStatus.Running == m_hServiceController.Status)
                {
                    m_hServiceController.ExecuteCommand(CAppUpdateStrings.HSU_SERVICE_CONST_CMD_DELETE_FOLDERS);
                }
            }
        }

        /***Functions***/

        /*! <copydoc GalsaZo.CHSUUpdate::startDownload>*/
        public void startDownload()
        {
            // Thin wrapper that converts any exception escaping downloadApplicationUpdate, for
            // example from its error handler, into a report to the listener instead of letting it
            // propagate.
            writeToLog("GalsaZo::CHSUUpdate::startDownload", @"");

            try
            {
                //update state to download in progress
                downloadApplicationUpdate();
            }
            catch (Exception exc)
            {
                ((IAUEventListener)ms_hUpdateEventListener).insertAzureTableData(true, "GalsaZo::CHSUUpdate::startDownload", "download Application Update error " + exc.Message);
            }

        }

        /***Functions***/

        /*! <copydoc GalsaZo.CHSUUpdate::getAutoCheckingUpdatesStatus>*/
        public bool getAutoCheckingUpdatesStatus()
        {
            // Reflects only the most recent automatic check; manual checks leave the flag
            // unchanged.
            return m_boAutoCheckingUpdates;
        }


        /***Functions***/

        /*! <copydoc GalsaZo.CHSUUpdate::updateHSImageFile>*/
        public bool updateHSImageFile(String f_hStrModel, String f_hStrDestnDir, List<String> f_hlstExtns)
        {
            // Queues one download per extension for a model's image files. It returns false on bad
            // input or when no server file name is found, and true as soon as the downloads are
            // handed over, before any file has arrived.
            if (string.IsNullOrEmpty(f_hStrModel) || string.IsNullOrEmpty(f_hStrDestnDir))
            {
                writeToLog("GalsaZo::CHSUUpdate::updateHSImageFile", "Invalid parameter");
                return false;
            }

            // An empty extension list would produce no URLs at all, so it is rejected before the
            // URL lookups run.
            if (null == f_hlstExtns || f_hlstExtns.Count <= 0)
            {
                writeToLog("GalsaZo::CHSUUpdate::updateHSImageFile", "Valid extension for the image files missing missing");
                return false;
            }

            writeToLog("GalsaZo::CHSUUpdate::updateHSImageFile", "Set file type as HEADSET_IMAGE_FILES");

            List<CDownloadFileInfo> lstFiles = new List<CDownloadFileInfo>();

            String strFileDestnPath, strName;

            lstFiles.Clear();

            // The base URL comes from the cached update URL, with its update segment swapped for
            // the image segment (see getHSImageDownloadURL).
            String hStrHSImageDownloadURL = getHSImageDownloadURL();
            if (null == hStrHSImageDownloadURL)
            {
                return false;
            }

            // The server-side file name is derived from the model by CHSUUpdateUtilities; an empty
            // result stops the whole request.
            String strHSFileName = CHSUUpdateUtilities.getFileNameAtServer(f_hStrModel);
            if (string.IsNullOrEmpty(strHSFileName))
            {
                return false;
            }

            foreach (String strExtnInList in f_hlstExtns)
            {
                //construct the complete download URL
                strName = String.Format("{0}{1}{2}", hStrHSImageDownloadURL, strHSFileName, strExtnInList);

                // The local name uses the model string, not the server name, so callers find the
                // files under the model's name.
                strFileDestnPath = String.Format("{0}\\{1}{2}", f_hStrDestnDir, f_hStrModel, strExtnInList);
                
                lstFiles.Add(new CDownloadFileInfo(strName, strFileDestnPath));

                writeToLog("GalsaZo::CHSUUpdate::updateHSImageFile", "File to be downloaded:" + strFileDestnPath);
            }

            if (lstFiles.Count <= 0)
            {
                return false;
            }

            // The manager may have been released by releaseResources, so it is fetched again
            // before use.
            if (null == m_hDownloadMgr)
            {
                m_hDownloadMgr = CDownloadManager.getInstance();
            }

            string strDownloadMgrExcepn = string.Empty;
            // Completion arrives through downloadStatus with FILE_TYPE_HEADSET_IMAGE_FILES, which
            // WndProc routes to hsImageFileDownloaded; the error text written into
            // strDownloadMgrExcepn is not examined here.
            m_hDownloadMgr.downloadTheseFiles(lstFiles, ref strDownloadMgrExcepn, true, (int)DownloadFileType.FILE_TYPE_HEADSET_IMAGE_FILES);

            return true;
        }

        /***Function***/
        /*****************/
        /* Here protected and private member functions are defined*/
        /*****************/

        /* This is the destructor. All the clean up is done here */
        private void releaseResources()
        {
            // Called from Dispose(true). Owned helpers are released one by one and their fields
            // nulled, so a repeated call skips them. The log manager goes last so that the "End"
            // line is still written; after it is nulled, writeToLog does nothing.
            writeToLog("GalsaZo::CHSUUpdate::~CHSUUpdate", "Enter Destructor");
            if (null != m_hFWUFiles)
            {
                m_hFWUFiles.Dispose();
                m_hFWUFiles = null;
            }

            if (null != m_hUpdateVersionInfo)
            {
                m_hUpdateVersionInfo.Dispose();
                m_hUpdateVersionInfo = null;
            }

            if (null != m_hServiceController)
            {
                // Close releases the controller's handle but does not stop the service.
                m_hServiceController.Close();
            }

            if (null != m_hDownloadMgr)
            {
                // The manager's own instance resources are cleared before it is disposed and the
                // field dropped.
                m_hDownloadMgr.clearInstanceResources();
                m_hDownloadMgr.Dispose();
                m_hDownloadMgr = null;
            }

            if (components != null)
            {
                components.Dispose();
            }

            writeToLog("GalsaZo::CHSUUpdate::~CHSUUpdate", "End");


            if (null != ms_hLogManager)
            {
                ms_hLogManager.Dispose();
                ms_hLogManager = null;
            }
            
        }

        /* Overriden WndProc to intercept the messages sent by update check thread and update the UI appropriately*/
        protected override unsafe void WndProc(ref Message f_mMsg)
        {
            // For messages posted by downloadStatus, LParam carries a DownloadFileType value;
            // getDownloadSize always posts 0.
            int lParam = (Int32)f_mMsg.LParam;
            // Cast once here so that every branch uses the same listener for events and for the
            // error-message flag.
            IAUEventListener hAUEventListener = (IAUEventListener)ms_hUpdateEventListener;

            switch (f_mMsg.Msg)
            {
                // Posted by getDownloadSize after a successful size query; m_LFileSize has already
                // been stored by then.
                case 3075:
                    informSetupFileSize();

                    break;

                // Posted by getDownloadSize when the size query failed; LParam is 0, and the
                // comparison below uses that value.
                case 3076:
                    m_eAUState = AUState.AU_STATE_IDLE;

                    if ((int)DownloadFileType.FILE_TYPE_PELTEZA_SETUP == lParam)
                    {
                        checkServiceStatus();
                        // Command 140 is sent only for the setup file type, after
                        // checkServiceStatus has started or resumed the service.
                        m_hServiceController.ExecuteCommand(140);
                    }

                    // The listener's flag is one-shot: if an error has already been shown, the
                    // completion event is suppressed and the flag is cleared for the next run.
                    if (!hAUEventListener.getErrorMsgStatus())
                    {
                        sendHSUUpdateEvent(AUEvents.AU_EVENT_UPDATE_COMPLETE);
                    }
                    else
                    {
                        hAUEventListener.setErrorMsgStatus(false);
                    }

                    break;

                // Posted by downloadStatus when a download failed. A setup failure is finished
                // like a completed setup run, an image-file failure type stays silent, and any
                // other type raises a network-error event.
                case 3077:
                    m_eAUState = AUState.AU_STATE_IDLE;
                    writeToLog("GalsaZo::CHSUUpdate::WndProc", "Download failed");

                    if ((int)DownloadFileType.FILE_TYPE_PELTEZA_SETUP == lParam)
                    {
                        checkServiceStatus();
                        m_hServiceController.ExecuteCommand(140);
                        if (!hAUEventListener.getErrorMsgStatus())
                        {
                            sendHSUUpdateEvent(AUEvents.AU_EVENT_UPDATE_COMPLETE);
                        }
                        else
                        {
                            hAUEventListener.setErrorMsgStatus(false);
                        }
                    }
                    else if ((int)DownloadFileType.FILE_TYPE_HEADSET_IMAGE_FILES_FAILED != lParam)
                    {
                        sendHSUUpdateEvent(AUEvents.AU_EVENT_NETWORK_ERROR);
                    }

                    // m_hStrExcepn is filled by the callback that posted this message.
                    writeToLog("GalsaZo::CHSUUpdate::WndProc", m_hStrExcepn);
                    break;

                // Posted by downloadStatus on success; the file type in LParam chooses the next
                // step of the flow.
                case 3078:

                    switch ((DownloadFileType)lParam)
                    {
                        case DownloadFileType.FILE_TYPE_HSU_CONFIG:
                            // The update XML has arrived: it is parsed, the release note is
                            // requested and the versions are compared.
                            HSUConfigFileDownloaded();

                            writeToLog("GalsaZo::CHSUUpdate::WndProc", "Config file downloaded");

                            break;

                        case DownloadFileType.FILE_TYPE_NONE:
                            break;

                        case DownloadFileType.FILE_TYPE_PELTEZA_SETUP:
                            // The setup file has arrived: this launches it and stops the service.
                            doPostDownloadActivities();

                            writeToLog("GalsaZo::CHSUUpdate::WndProc", "Pelteza setup downloaded");

                            break;

                        case DownloadFileType.FILE_TYPE_RELEASE_NOTE:

                            writeToLog("GalsaZo::CHSUUpdate::WndProc", "Release Note downloaded");

                            break;

                        case DownloadFileType.FILE_TYPE_HEADSET_IMAGE_FILES:

                            hsImageFileDownloaded();

                            writeToLog("GalsaZo::CHSUUpdate::WndProc", "Image file downloaded");

                            break;
                    }

                    break;

                default:
                    // Every other message must reach the base Form, or normal window handling
                    // would stop.
                    base.WndProc(ref f_mMsg);
                    break;
            }
        }

        /*Constructor */
        private unsafe CHSUUpdate(Object f_hUpdateEventListener, int f_nUpdateCheckInterval,
                                    int f_nUpdateDownloadTimeout)
        {
            // Stays false until the last step succeeds; if any step throws, the finally block
            // disposes the base form and the exception reaches getInstance, which then stores no
            // instance.
            bool boObjIsValid = false;

            try
            {
                // Created first because writeToLog, and every helper called below, write through
                // it.
                ms_hLogManager = new CLogManager("HSUUpdate");

                // Stored before the other steps because error reports in checkAndUpdateService and
                // checkServiceStatus cast and call it.
                ms_hUpdateEventListener = f_hUpdateEventListener;

                writeToLog("GalsaZo::CHSUUpdate::CHSUUpdate", "Enter");

                //This call is required by the Windows Form Designer.
                InitializeComponent();

                // Called after InitializeComponent and before the window handle is read.
                getTargetMachineOSInfo();

                //Set the update download timeout value
                m_nUpdateDownloadTimeout = f_nUpdateDownloadTimeout;

                //Set Defaults
                m_htimerUpdateDownload = null;
                m_boApplnUpdating = false;

                // Reading Handle creates the window handle if needed, and messages posted to it
                // are processed by the thread running this constructor.
                ms_hHwnd = (HWND__*)Handle.ToPointer();

                // The controller must exist before checkAndUpdateService, which stops and restarts
                // the service through it.
                m_hServiceController = new ServiceController(CAppUpdateStrings.HSU_UPDATE_SERVICE_NAME);

                // Must be set before checkAndUpdateService, which builds the service file paths
                // from it.
                ms_hStrCommonProgramFiles = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles);


                //Set Defaults
                m_boAutoCheckingUpdates = false;
                m_boUpdatingService = false;

                //Before doing anything check for the service deleter update
                checkAndUpdateService();
                // Starts or resumes the service again, because checkAndUpdateService can leave it
                // stopped, for example when its stop wait fails.
                checkServiceStatus();

                // Only from this idle state can checkForUpdates begin a check.
                m_eAUState = AUState.AU_STATE_IDLE;

                m_nUpdateCheckInterval = f_nUpdateCheckInterval;

                m_boDownloadingHSUSetup = false;

                m_hUpdateVersionInfo = null;

                // The delegates below are set on the manager returned here; its downloads report
                // back through them to this form.
                m_hDownloadMgr = CDownloadManager.getInstance();

                // downloadStatus turns finished downloads into messages 3078 and 3077, and
                // getDownloadSize turns size answers into 3075 and 3076.
                m_hDownloadMgr.m_hDownloadStatus = new downloadStatusDelegate(downloadStatus);
                m_hDownloadMgr.downloadSize = new downloadSizeDelegate(getDownloadSize);
                m_hDownloadMgr.setDownloadTimeOut(f_nUpdateDownloadTimeout);

                // Fills the static URL cache early; the returned value is not used here.
                getHSUUpdateURL();

                writeToLog("GalsaZo::CHSUUpdate::CHSUUpdate", "End");

                boObjIsValid = true;
            }
            finally
            {
                if (!boObjIsValid)
                {
                    // Only the base Form is disposed here; releaseResources is not run on this
                    // failure path.
                    base.Dispose(true);
                }
            }
        }

        /* Function used to notify the about the event to the event listener*/
        private void sendHSUUpdateEvent(AUEvents f_hAUevent)
        {
            ((IAUEventListener)ms_hUpdateEventListener).handleAUEvents(f_hAUevent);
        }

        /* Function used to read the infomration from the some server updating the UI as per the state */
        private void checkUpdateInformation()
        {

            // Runs after the update XML has been parsed. It tells the service the download is
            // complete, returns the state to idle, stores the installed version from the registry
            // and compares it with the server version. If the key is missing, no event is sent.
            Exception exc = null;
            string strValue = null;
            object objData = null;

            RegistryKey hKeyHSU = null;
            RegistryKey hKeyLocalMachine = null;

            writeToLog("GalsaZo::CHSUUpdate::checkUpdateInformation", "Start");

            try
            {

                checkServiceStatus();
                // The service is started or resumed first so that this custom command reaches a
                // running service.
                m_hServiceController.ExecuteCommand(CAppUpdateStrings.HSU_SERVICE_CONST_CMD_DWNLD_CMPLT);

                // Idle is set before the comparison, so the form accepts new checks whatever the
                // result.
                m_eAUState = AUState.AU_STATE_IDLE;

                hKeyLocalMachine = Registry.LocalMachine;

                hKeyHSU = hKeyLocalMachine.OpenSubKey(CAppUpdateStrings.HSU_CONFIGS_REGISTRY_KEY_PATH);

                if (null != hKeyHSU)
                {
                    objData = hKeyHSU.GetValue(CAppUpdateStrings.HSU_REGNAME_CURRENT_VERSION);
                    strValue = (String)objData;


                    if (null != strValue)
                    {
                        // A missing registry value leaves the previously stored current version
                        // untouched.
                        m_hUpdateVersionInfo.setCurrentHSUVersion(strValue);
                    }

                    hKeyHSU.Close();
                    hKeyLocalMachine.Close();

                    String strOnServerVersion = m_hUpdateVersionInfo.getNewHSUVersion();

                    //compare the versions and give appropriate messages
                    int nComparison = compareVersions(strValue, strOnServerVersion);

                    if (0 <= nComparison)
                    {
                        sendHSUUpdateEvent(AUEvents.AU_EVENT_NO_UPDATES_AVAILABLE);
                    }
                    else
                    {
                        sendHSUUpdateEvent(AUEvents.AU_EVENT_UPDATES_AVAILABLE);
                    }
                }

            }
            catch (Exception exUpdateInfo)
            {
                exc = exUpdateInfo;
                writeToLog("GalsaZo::CHSUUpdate::checkUpdateInformation", "Exception occured while accessing the registries or probably parsing                 the XML. Exception : " + exc.Message);
                ((IAUEventListener)ms_hUpdateEventListener).insertAzureTableData(true, "GalsaZo::CHSUUpdate::checkUpdateInformation", "Exception occured while accessing the registries or probably parsing \t\t\t                the XML. Exception : " + exc.Message);
                // Any failure here also leaves the state idle, so a later check can start again.
                m_eAUState = AUState.AU_STATE_IDLE;
                writeToLog("GalsaZo::CHSUUpdate::checkUpdateInformation", "Set file type as NONE");
                sendHSUUpdateEvent(AUEvents.AU_EVENT_NETWORK_ERROR);
            }
            finally
            {
                if (null != hKeyHSU)
                {
                    hKeyHSU.Close();
                }

                if (null != hKeyLocalMachine)
                {
                    hKeyLocalMachine.Close();
                }
            }

            writeToLog("GalsaZo::CHSUUpdate::checkUpdateInformation", "End");

        }

        /* Tempory function needed to witre the logs*/
        private static void writeToLog(string f_hStrFuncnName, string f_hStrMessage)
        {
            // Silently drops the message while no log manager exists (before construction or after
            // releaseResources) or when either argument is null.
            if (null != ms_hLogManager &&
                null != f_hStrFuncnName &&
                null != f_hStrMessage)
            {
                // Lines read "Function: message", for example
                // "GalsaZo::CHSUUpdate::checkForUpdate: Start".
                string strTempMessage = string.Format("{0}: {1}", f_hStrFuncnName, f_hStrMessage);
                ms_hLogManager.writeLog(LogTypes.LOG_LEVEL_INFO, strTempMessage);
            }
        }

        /* This function is used to read the HSU version file*/
        private void readHSUVersionFile()
        {
            // Parses the local copy of the update XML into m_hUpdateVersionInfo, which must not be
            // null. Elements are matched by name, unknown ones are skipped, and every failure is
            // logged, reported to the listener and rethrown for the caller.
            XmlTextReader reader;
            string hStrFilePath;
            String strTagValue = null;

            writeToLog("GalsaZo::CHSUUpdate::readHSUVersionFile", "Start");

            // Same folder and file name that checkForUpdate downloads the XML to.
            hStrFilePath = String.Format("{0}{1}{2}{3}", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                                CAppUpdateStrings.HSU_UPDATE_INFO_COMMON_FOLDER,
                                                CAppUpdateStrings.HSU_UPDATE_INFO_HSU_FOLDER,
                                                CAppUpdateStrings.HSU_UPDATE_INFO_XML);

            // XmlTextReader opens the file on the first Read, so a missing file or folder surfaces
            // inside the try below.
            reader = new XmlTextReader(hStrFilePath);
            // With no resolver, external resources such as DTDs referenced by the file are not
            // fetched.
            reader.XmlResolver = null;
            strTagValue = "";
            try
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // The root element only wraps the data, so reading continues into its
                        // children.
                        if (CAppPDSDataStrings.XMLTAG_PELTEZA_ROOT_NODE == reader.Name)
                        {
                            continue;
                        }

                        if (0 == reader.Name.CompareTo(CAppPDSDataStrings.EMPTY_STRING))
                        {
                            continue;
                        }

                        //check for the update version info tag
                        if (0 == reader.Name.CompareTo(CAppUpdateStrings.XMLTAG_HSU_UPDATE_VERSION))
                        {
                            // ReadString returns the element's text content and moves the reader
                            // past it.
                            strTagValue = reader.ReadString();
                            m_hUpdateVersionInfo.setNewHSUVersion(strTagValue);
                        }
                        else if (0 == reader.Name.CompareTo(CAppUpdateStrings.XMLTAG_HSU_RELEASE_NOTE_URL))
                        {
                            strTagValue = reader.ReadString();
                            m_hUpdateVersionInfo.setReleaseNoteURL(strTagValue);
                        }
                        else if (0 == reader.Name.CompareTo(CAppUpdateStrings.XMLTAG_FW_UPDATE_HEADSET_DATA))
                        {
                            // The whole firmware-data element is handed over as a subtree reader,
                            // so its children are not seen by this loop.
                            readHSFWUInformation(reader.ReadSubtree());
                        }
                    }
                }
            }
            catch (KeyNotFoundException exKeyNotFound)
            {
                reader.Close();
                writeToLog("GalsaZo::CHSUUpdate::readHSUVersionFile", "Exception : " + exKeyNotFound.Message);
                ((IAUEventListener)ms_hUpdateEventListener).insertAzureTableData(true, "GalsaZo::CHSUUpdate::readHSUVersionFile", "Key Not Found Exception : " + exKeyNotFound.Message);
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
            catch (XmlException exXml)
            {
                reader.Close();
                writeToLog("GalsaZo::CHSUUpdate::readHSUVersionFile", "Exception : " + exXml.Message);
                ((IAUEventListener)ms_hUpdateEventListener).insertAzureTableData(true, "GalsaZo::CHSUUpdate::readHSUVersionFile", "Xml Exception : " + exXml.Message);
                throw;
            }
            catch (InvalidOperationException exInvalidOp)
            {
                reader.Close();
                writeToLog("GalsaZo::CHSUUpdate::readHSUVersionFile", "Exception : " + exInvalidOp.Message);
                ((IAUEventListener)ms_hUpdateEventListener).insertAzureTableData(true, "GalsaZo::CHSUUpdate::readHSUVersionFile", "Invalid Operation Exception : " + exInvalidOp.Message);
                throw;
            }
            catch (FileNotFoundException exFileNotFound)
            {
                reader.Close();
                writeToLog("GalsaZo::CHSUUpdate::readHSUVersionFile", "Exception : " + exFileNotFound.Message);
                ((IAUEventListener)ms_hUpdateEventListener).insertAzureTableData(true, "GalsaZo::CHSUUpdate::readHSUVersionFile", "File Not Found Exception : " + exFileNotFound.Message);
                throw;
            }
            catch (DirectoryNotFoundException exDNotFound)
            {
                reader.Close();
                writeToLog("GalsaZo::CHSUUpdate::readHSUVersionFile", "Exception : " + exDNotFound.Message);
                ((IAUEventListener)ms_hUpdateEventListener).insertAzureTableData(true, "GalsaZo::CHSUUpdate::readHSUVersionFile", "Directory Not Found Exception : " + exDNotFound.Message);
                throw;
            }
            catch (Exception exc)
            {
                reader.Close();
                writeToLog("GalsaZo::CHSUUpdate::readHSUVersionFile", "Exception : " + exc.Message);
                ((IAUEventListener)ms_hUpdateEventListener).insertAzureTableData(true, "GalsaZo::CHSUUpdate::readHSUVersionFile", "Exception : " + exc.Message);
                throw;
            }
            finally
            {
                // Also runs after the catch blocks above, which already closed the reader.
                if (null != reader)
                {
                    reader.Close();
                }
            }

            writeToLog("GalsaZo::CHSUUpdate::readHSUVersionFile", "End");
        }

        /* This function is called once setup file is downloaded. THis function tries to update the setup*/
        private void doPostDownloadActivities()
        {

            // Runs when the setup file has arrived. The order matters: the startup entry is
            // removed first, the service is made available, the state changes to updating so that
            // the public methods refuse new work, the listener is told, setup is launched and the
            // download flag is cleared.
            writeToLog("GalsaZo::CHSUUpdate::doPostDownloadActivities", "Start");

            // You must remove HSU as start up program...
            removeHSUFromStartUp();

            //upadate HeadSetup
            checkServiceStatus();

            // From here on informServiceToDeleteFolders no longer sends its command.
            m_boApplnUpdating = true;

            m_eAUState = AUState.AU_STATE_UPDATING_HSU;

            sendHSUUpdateEvent(AUEvents.AU_EVENT_SETUP_DOWNLOADED);

            // Launches setup without waiting for it and then stops the service (see
            // updateHeadSetup).
            updateHeadSetup();

            m_boDownloadingHSUSetup = false;

            writeToLog("GalsaZo::CHSUUpdate::doPostDownloadActivities", "End");

        }

        /* Callback function for informing file size*/
        private void informSetupFileSize()
        {
            // The size itself is left in m_LFileSize for the listener to read.
            writeToLog("GalsaZo::CHSUUpdate::informSetupFileSize", "");
            sendHSUUpdateEvent(AUEvents.AU_EVENT_FILESIZE_AVAILABLE);
        }

        /* This is used to handle error */
        private void handleErrorWhileGettingSetup(Exception f_hException, string f_hStrDownloadMgrExcepn)
        {
            // Shared failure path for downloadApplicationUpdate: idle state, command 140 to the
            // service and a completion event, unless the listener's one-shot error flag says an
            // error was already shown, in which case the flag is reset instead.
            IAUEventListener hAUEventListener = (IAUEventListener)ms_hUpdateEventListener;

            writeToLog("GalsaZo::CHSUUpdate::handleErrorWhileGettingSetup", "Exception occured during parsing the XML or while creating the new               thread for download. Exception : " + f_hException.Message);

            m_eAUState = AUState.AU_STATE_IDLE;

            writeToLog("GalsaZo::CHSUUpdate::handleErrorWhileGettingSetup", "Set file type as NONE");

             // Unlike the WndProc failure paths, checkServiceStatus is not called before this
             // command.
             m_hServiceController.ExecuteCommand(140);

            if (!hAUEventListener.getErrorMsgStatus())
            {
                sendHSUUpdateEvent(AUEvents.AU_EVENT_UPDATE_COMPLETE);
            }
            else
            {
                hAUEventListener.setErrorMsgStatus(false);
            }

        }

        /* Called once the config file is downloaded.This function read the values if the HSU version*/
        private void HSUConfigFileDownloaded()
        {
            // The version file must be parsed before checkUpdateInformation compares versions,
            // since the comparison reads the server version it stores.
            writeToLog("GalsaZo::CHSUUpdate::HSUConfigFileDownloaded", "Start");

            readHSUVersionFile();

            downloadReleaseNote();

            checkUpdateInformation();

            writeToLog("GalsaZo::CHSUUpdate::HSUConfigFileDownloaded", "End");

        }

        /* This function is used to check for the status of the service and if it is not running start it*/
        private void checkServiceStatus()
        {
            // Starts a stopped or stopping service and resumes a paused or pausing one, without
            // waiting for it to reach Running. Errors are logged and reported, never thrown, so
            // callers go on with their next step regardless.
            writeToLog("GalsaZo::CHSUUpdate::checkServiceStatus", "Start");

            try
            {

                writeToLog("GalsaZo::CHSUUpdate::checkServiceStatus", "Checking the service status");

                if ((ServiceControllerStatus.Stopped == m_hServiceController.Status) || (ServiceControllerStatus.StopPending == m_hServiceController.Status))
                {
                    writeToLog("GalsaZo::CHSUUpdate::checkServiceStatus", "Service status is not running hence starting it.");

                    m_hServiceController.Start();
                }
                else if((ServiceControllerStatus.Paused == m_hServiceController.Status) || (ServiceControllerStatus.PausePending == m_hServiceController.Status))
                {
                    writeToLog("GalsaZo::CHSUUpdate::checkServiceStatus", "Service status is paused hence resuming it.");

                    m_hServiceController.Continue();
                }

            }
            catch (Exception exServiceOpration)
            {
                writeToLog("GalsaZo::CHSUUpdate::checkServiceStatus", "Error occured while checking for the service                       status and the error message is " + exServiceOpration.Message);
                ((IAUEventListener)ms_hUpdateEventListener).insertAzureTableData(true, "GalsaZo::CHSUUpdate::checkServiceStatus", "Error occured while checking for the service\t\t\t             status and the error message is " + exServiceOpration.Message);
            }

            writeToLog("GalsaZo::CHSUUpdate::checkServiceStatus", "End");
        }

        /* This function is used to remove the HSU from the startup*/
        private void removeHSUFromStartUp()
        {

            // Reads the run-mode registry value; when it is exactly 6 characters long and its
            // first 2 match the "don't run in background" constant, the application's startup
            // registry value is blanked. Any failure, including a missing value, is logged and
            // reported rather than thrown.
            Exception exc = null;
            string strVal;
            RegistryKey hRegKeyAutorun = null;
            RegistryKey hKeyLocalMachine = null;
            object objData = null;

            strVal = null;

            try
            {

                hKeyLocalMachine = Registry.LocalMachine;

                hRegKeyAutorun = hKeyLocalMachine.OpenSubKey(CAppUpdateStrings.HSU_CONFIGS_REGISTRY_KEY_PATH);

                if (null != hRegKeyAutorun)
                {
                    objData = hRegKeyAutorun.GetValue(CAppUpdateStrings.HSU_RUN_MODE_REGISTRY_KEY);
                    strVal = (String)objData;

                    // Closed right after reading because the write below reopens HKLM and creates
                    // a writable subkey.
                    hRegKeyAutorun.Close();
                    hKeyLocalMachine.Close();

                    // Example: a value "AB1234" gives the prefix "AB"; values of any other length
                    // are left alone.
                    if (6 == strVal.Length)
                    {
                        string strNewRunHSU;

                        strNewRunHSU = strVal.Substring(0, 2);

                        //if we are doing Inactive
                        if (0 == string.Compare(strNewRunHSU, CAppPDSDataStrings.VALUESTRING_DONT_RUN_HSU_IN_BACKGROUND))
                        {
                            hKeyLocalMachine = Registry.LocalMachine;

                            //set the regsitry value to none
                            hRegKeyAutorun = hKeyLocalMachine.CreateSubKey(CHeadSetupStrings.PELTEZA_APP_REGISTRY_KEY_PATH);
                            hRegKeyAutorun.SetValue(CHeadSetupStrings.PELTEZA_APP_REGISTRY_KEY, "");

                            hKeyLocalMachine.Close();
                            hRegKeyAutorun.Close();
                        }
                    }

                }
            }
            catch (Exception exLauchAppl)
            {
                exc = exLauchAppl;
                writeToLog("GalsaZo::CHSUUpdate::removeHSUFromStartUp", "Exception occured during removing startup                   registry entries: " + exc.Message);
                ((IAUEventListener)ms_hUpdateEventListener).insertAzureTableData(true, "GalsaZo::CHSUUpdate::removeHSUFromStartUp", "Exception occured during removing startup \t\t\t\t\t                    registry entries: " + exc.Message);
            }
            finally
            {
                if (null != hRegKeyAutorun)
                {
                    hRegKeyAutorun.Close();
                }

                if (null != hKeyLocalMachine)
                {
                    hKeyLocalMachine.Close();
                }
            }

        }

        private void hsImageFileDownloaded()
        {
            // Reached through WndProc when the image downloads queued by updateHSImageFile have
            // succeeded.
            writeToLog("GalsaZo::CHSUUpdate::hsImageFileDownloaded", "Start");

            sendHSUUpdateEvent(AUEvents.AU_EVENT_IMAGE_FILES_DOWNLOADED);

            writeToLog("GalsaZo::CHSUUpdate::hsImageFileDownloaded", "End");
        }

        private void informAMFilesDownloaded(DownloadFileType f_eFileType)
        {
            List<String> lstBinFiles = new List<String>();
        }

        /// <summary>
        /// Reads the installed language code, builds the silent-setup command line and starts the
        /// downloaded setup from the update folder, then stops the service. It does not wait for
        /// setup to finish; every error is logged and reported, not thrown.
        /// </summary>
        private void updateHeadSetup()
        {
            Process hPELTEZASetupProcess = null;
            string strFotaLoc;

            RegistryKey hConfigsReg = null;
            RegistryKey hkLocalMachine = null;
            // These defaults are overwritten by the registry read below.
            object objLangCode = "1033";

            string strWorkingDir, strAppBasePath;
            String strInstalledLanguage = "1033";

            writeToLog("GalsaZo::CHSUUpdate::updateHeadSetup", "Start");

            try
            {
                hkLocalMachine = Registry.LocalMachine;
                hConfigsReg = hkLocalMachine.OpenSubKey(CAppUpdateStrings.HSU_CONFIGS_REGISTRY_KEY_PATH);

                // A missing value yields null and the language switch becomes just " /L"; a
                // missing key throws inside the try and stops the update.
                objLangCode = hConfigsReg.GetValue(CAppUpdateStrings.HSU_REGNAME_INSTALLED_LANGUAGE);
                strInstalledLanguage = (String)objLangCode;
                // Example: a stored code "X" gives the arguments " /sX" prefixed as " /s /LX" once
                // joined below.
                strInstalledLanguage = " /L" + strInstalledLanguage;

                writeToLog("GalsaZo::CHSUUpdate::updateHeadSetup", "Language Code: " + strInstalledLanguage);

                writeToLog("GalsaZo::CHSUUpdate::updateHeadSetup", "Define the process");

                hPELTEZASetupProcess = new Process();

                strAppBasePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

                strFotaLoc = String.Format("{0}{1}{2}", strAppBasePath,
                                                        CAppUpdateStrings.HSU_UPDATE_INFO_COMMON_FOLDER,
                                                        CAppUpdateStrings.HSU_UPDATE_INFO_HSU_FOLDER);

                strWorkingDir = Environment.ExpandEnvironmentVariables(CAppUpdateStrings.WINDOWS_FOLDER + CAppUpdateStrings.SYSTEM32_FOLDER);
                // Falls back to an empty working directory when the expanded Windows system folder
                // path does not exist.
                hPELTEZASetupProcess.StartInfo.WorkingDirectory = Directory.Exists(strWorkingDir) ? strWorkingDir : String.Empty;
                hPELTEZASetupProcess.StartInfo.FileName = strFotaLoc + CAppUpdateStrings.HSU_SETUP_FILENAME;

                // The XP branch passes its own fixed arguments; all other systems get the launch
                // option plus a log file path under the common application data folder.
                if (isCurrentOSXP())
                {
                    hPELTEZASetupProcess.StartInfo.Arguments = " /s" + strInstalledLanguage + " " + CAppUpdateStrings.HSU_SETUP_ARGS_FOR_XP;
                }
                else
                {
                    hPELTEZASetupProcess.StartInfo.Arguments = " /s" + strInstalledLanguage +
                        CAppUpdateStrings.HSU_SETUP_ARGS_LAUNCHOPT + Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                    CAppUpdateStrings.HSU_SETUP_LOGFILE_NAME_WITH_FOLDER;
                }

                writeToLog("GalsaZo::CHSUUpdate::updateHeadSetup", "Running setup: " + hPELTEZASetupProcess.StartInfo.FileName);
                writeToLog("GalsaZo::CHSUUpdate::updateHeadSetup", "with args: " + hPELTEZASetupProcess.StartInfo.Arguments);
                writeToLog("GalsaZo::CHSUUpdate::updateHeadSetup", "START the update");

                hPELTEZASetupProcess.Start();

                // Service is in the way mostly - And once it's down the
                // Pelteza - will come into the normal position in the work flow of Pelteza.
                writeToLog("GalsaZo::CHSUUpdate::updateHeadSetup", "Stop the service");

                // Stopped only after setup has been started; the service is left to be brought
                // back by the setup.
                m_hServiceController.Stop();
            }
            catch (Exception exc)
            {
                writeToLog("GalsaZo::CHSUUpdate::updateHeadSetup", "Exception: " + exc.ToString());
                ((IAUEventListener)ms_hUpdateEventListener).insertAzureTableData(true, "GalsaZo::CHSUUpdate::updateHeadSetup", "Exception: " + exc.Message);
            }
            finally
            {
                if (null != hConfigsReg)
                {
                    hConfigsReg.Close();
                }

                if (null != hkLocalMachine)
                {
                    hkLocalMachine.Close();
                }
            }

            writeToLog("GalsaZo::CHSUUpdate::updateHeadSetup", "End");
        }

        Boolean isCurrentOSXP()
        {
            // Returns true only for the NT platform at version 5.1; for example 5.2 and 6.1 both
            // return false.
            OperatingSystem osInfo = Environment.OSVersion;


            if (PlatformID.Win32NT == osInfo.Platform)
            {
                if (5 == osInfo.Version.Major && 1 == osInfo.Version.Minor)
                {
                    return true;
                }
            }

            return false;
        }

        private void checkForUpdate()
        {

            // Creates fresh version info, replacing any earlier one, and queues the download of
            // the update XML from the cached base URL into the local update folder, creating that
            // folder first. The result arrives through downloadStatus with FILE_TYPE_HSU_CONFIG.
            writeToLog("GalsaZo::CHSUUpdate::checkForUpdate", "Start");


            //initialize the XML parser
            m_hUpdateVersionInfo = new CHSUVersionInfo(ms_hLogManager);
            string hStrHSUUpdateURL = getHSUUpdateURL();

            // Example: base "<B>/" and the XML name "N" give the request "<B>/N".
            string strFile = String.Format("{0}{1}", hStrHSUUpdateURL, CAppUpdateStrings.HSU_UPDATE_INFO_XML);
            String strFileDestn;
            string strHSUUpdatePath = String.Format("{0}{1}{2}", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                                CAppUpdateStrings.HSU_UPDATE_INFO_COMMON_FOLDER,
                                                CAppUpdateStrings.HSU_UPDATE_INFO_HSU_FOLDER
                                                );

            // CreateDirectory creates any missing parent folders too.
            if (!Directory.Exists(strHSUUpdatePath))
            {
                Directory.CreateDirectory(strHSUUpdatePath);
            }

            strFileDestn = String.Format("{0}{1}", strHSUUpdatePath, CAppUpdateStrings.HSU_UPDATE_INFO_XML);

            writeToLog("GalsaZo::CHSUUpdate::checkForUpdate", "Set file type as HSU_CONFIG");

            string strExcepn = string.Empty;
            CDownloadFileInfo hUpdateInfo = new CDownloadFileInfo(strFile, strFileDestn);
            // The return value is not checked here; a failure is expected to come back as message
            // 3077.
            m_hDownloadMgr.downloadThisFile(hUpdateInfo,ref strExcepn, false,(int)DownloadFileType.FILE_TYPE_HSU_CONFIG);

            writeToLog("GalsaZo::CHSUUpdate::checkForUpdate", "End");
        }

        /* Callback function for getting download file size*/
        private unsafe void getDownloadSize(bool f_boResponseState, string f_hStrFileName, long f_LDownloadSize, string f_hStrExcepn)
        {
            // Download-size callback that can run off the UI thread: it stores the size and posts
            // 3075 on success or 3076 on failure, with both message parameters 0, so that WndProc
            // carries on on the form's thread.
            writeToLog("GalsaZo::CHSUUpdate::getDownloadSize", "Start");

            m_hStrExcepn = string.Empty;

            if (f_boResponseState)
            {
                m_LFileSize = f_LDownloadSize;
                // PostMessageW queues the message and returns without waiting for WndProc.
                Module1.PostMessageW(ms_hHwnd, (uint)3075, (uint)0, (int)0);
            }
            else
            {
                m_LFileSize = 0;
                Module1.PostMessageW(ms_hHwnd, (uint)3076, (uint)0, (int)0);
            }

            if (!String.IsNullOrEmpty(f_hStrExcepn))
            {
                // The error text is kept only when it is non-empty; otherwise the field stays
                // cleared.
                m_hStrExcepn = f_hStrExcepn;
            }

            writeToLog("GalsaZo::CHSUUpdate::getDownloadSize", "End");
        }

        /* Callback function for notifing the download information*/
        private unsafe void downloadStatus(bool f_boDownloadState, int m_nFileType, int f_nDownloadID, string f_hStrExcepn)
        {
            // Download-finished callback: it posts 3078 on success or 3077 on failure and passes
            // the file type as LParam, so that WndProc can pick the next step on the form's
            // thread.
            writeToLog("GalsaZo::CHSUUpdate::downloadStatus", "");
 
            m_hStrExcepn = string.Empty;

            if (f_boDownloadState)
            {
                Module1.PostMessageW(ms_hHwnd, (uint)3078, (uint)0, m_nFileType);
            }
            else
            {
                Module1.PostMessageW(ms_hHwnd, (uint)3077, (uint)0, m_nFileType);
            }

            if (!String.IsNullOrEmpty(f_hStrExcepn))
            {
                m_hStrExcepn = f_hStrExcepn;
            }
        }

        /* This function is used to compare two versions */
        private int compareVersions(String f_hStrVersion1, String f_hStrVersion2)
        {
            // System.Version needs 2 to 4 numeric parts: "1.2" parses, while "1" or null throws.
            // Missing parts rank lower, so "1.2" compares below "1.2.0".
            Version hVersion1 = new Version(f_hStrVersion1);
            Version hVersion2 = new Version(f_hStrVersion2);

            // Negative means the first version is older, 0 means equal and positive means newer;
            // checkUpdateInformation treats 0 or more as "no updates".
            return hVersion1.CompareTo(hVersion2);
        }

        /*This method is to read the URL from registry which was written by the pelteza service*/
        private String getHSUUpdateURL()
        {
            // Returns the cached base URL, reading it from the registry only while the cache is
            // empty. When the key or value is missing, the cache stays null and null is returned.
            RegistryKey hKeyHSU = null;
            RegistryKey hKeyLocalMachine = null;

            if (string.IsNullOrEmpty(m_hStrHSUUpdateURL))
            {
                hKeyLocalMachine = null;
                hKeyHSU = null;

                try
                {
                    //read the registry value of HSU Update URL
                    hKeyLocalMachine = Registry.LocalMachine;

                    hKeyHSU = hKeyLocalMachine.OpenSubKey(CAppUpdateStrings.HSU_CONFIGS_REGISTRY_KEY_PATH);

                    object objData = null;

                    if (null != hKeyHSU)
                    {
                        objData = hKeyHSU.GetValue(CAppUpdateStrings.HSU_REGNAME_HSU_UPDATE_URL);
                        m_hStrHSUUpdateURL = (String)objData;
                    }
                }
                catch (Exception exGetHSUUpdateURL)
                {
                    writeToLog("GalsaZo::CHSUUpdate::getHSUUpdateURL", "Exception occured while accessing the registries. Error message                 is: " + exGetHSUUpdateURL.Message);
                    ((IAUEventListener)ms_hUpdateEventListener).insertAzureTableData(true, "GalsaZo::CHSUUpdate::getHSUUpdateURL", "Exception occured while accessing the registries. Error message \t\t\t\t\t\t\t   is: " + exGetHSUUpdateURL.Message);
                    // On an exception the cache is left unchanged and String.Empty is returned, so
                    // the next call reads the registry again.
                    return String.Empty;
                }
                finally
                {
                    if (null != hKeyHSU)
                    {
                        hKeyHSU.Close();
                    }

                    if (null != hKeyLocalMachine)
                    {
                        hKeyLocalMachine.Close();
                    }
                }
            }

            return  m_hStrHSUUpdateURL;
        }

        private String getHSImageDownloadURL()
        {
            // Derives the image folder URL from the update URL and returns String.Empty when the
            // update URL is null.
            String hStrHSUUpdateURL;
            String hStrImgFilesURL = String.Empty;

            hStrHSUUpdateURL = getHSUUpdateURL();
            if (null != hStrHSUUpdateURL)
            {
                if (hStrHSUUpdateURL.Contains(CHeadSetupStrings.HSU_UPDATE_DOWNLOAD_URL_PART_UPDATE_FILE))
                {
                    // Example: "<B>/U/", where U is the update-file segment, becomes "<B>/I/" with
                    // the image-file segment; every occurrence of U is replaced.
                    hStrImgFilesURL = hStrHSUUpdateURL.Replace(CHeadSetupStrings.HSU_UPDATE_DOWNLOAD_URL_PART_UPDATE_FILE, CHeadSetupStrings.HSU_UPDATE_DOWNLOAD_URL_PART_IMAGE_FILE);
                }
                else
                {
                    // Without the update segment, the images path and a trailing backslash are
                    // appended to the whole update URL.
                    hStrImgFilesURL = String.Format("{0}{1}\\", hStrHSUUpdateURL, CHeadSetupStrings.IMAGES_PATH_STRING);
                }
            }
            else
            {
                writeToLog("GalsaZo::CHSUUpdate::getHSImageDownloadURL", "Not able to retrieve HSU Update URL");
            }
            return hStrImgFilesURL;
        }

        private void checkAndUpdateService()
        {
            // One-time replacement of the service binary: unless the registry status already says
            // done, it stops the service, waits up to one minute, copies the temporary service
            // file over the installed one, restarts the service and writes the done status. Any
            // exit before that last write leaves the status unset, so the next construction tries
            // again.
            RegistryKey hKeyHSU = null;
            RegistryKey hKeyLocalMachine = null;

            string strPath, strPathTemp, strCommonFilePath, hStrStatus;
            object objData = null;

            writeToLog("GalsaZo::CHSUUpdate::checkAndUpdateService", "Start");

            m_boUpdatingService = true;

            try
            {
                //Construct the paths
                strCommonFilePath = String.Format("{0}{1}", ms_hStrCommonProgramFiles, CAppUpdateStrings.HSU_UPDATE_INFO_COMMON_FOLDER);
                strPath = String.Format("{0}{1}", strCommonFilePath, CAppUpdateStrings.HSU_UPDATE_SERVICE_FILE_NAME);

                writeToLog("GalsaZo::CHSUUpdate::checkAndUpdateService", "ServicePath" + strPath);

                strPathTemp = String.Format("{0}{1}", strCommonFilePath, CAppUpdateStrings.HSU_UPDATE_TEMP_SERVICE_FILE_NAME);

                writeToLog("GalsaZo::CHSUUpdate::checkAndUpdateService", "Temp ServicePath" + strPathTemp);

                //get details from registry
                hKeyLocalMachine = Registry.LocalMachine;

                //Check the state and if not updated just go ahead and do the update
                writeToLog("GalsaZo::CHSUUpdate::checkAndUpdateService", "Checking Service Update state");

                // CreateSubKey opens the configuration key writable, which the done status written
                // at the end requires.
                hKeyHSU = hKeyLocalMachine.CreateSubKey(CAppUpdateStrings.HSU_CONFIGS_REGISTRY_KEY_PATH);

                objData = hKeyHSU.GetValue(CAppUpdateStrings.HSU_SERVICE_UPDATER_STATUS_REG_KEY);
                hStrStatus = (String)objData;

                // String.Compare returns 0 only for an exact match; a missing status (null) does
                // not match and the update goes ahead.
                if (0 == String.Compare(hStrStatus, CAppUpdateStrings.HSU_SERVICE_UPDATER_STATUS_REG_KEY_DONE))
                {
                    writeToLog("GalsaZo::CHSUUpdate::checkAndUpdateService", "Returning as Service Update done");
                    return;
                }
                else
                {
                    writeToLog("GalsaZo::CHSUUpdate::checkAndUpdateService", "Stop and perform Service Update");
                }


                if (null != m_hServiceController)
                {

                    //Service Stop
                    if (m_hServiceController.CanStop)
                    {
                        if (m_hServiceController.Status != ServiceControllerStatus.Stopped)
                        {
                            // The stop is requested through a custom service command rather than
                            // ServiceController.Stop, and only when the service allows stopping
                            // and is not already stopped.
                            m_hServiceController.ExecuteCommand(CAppUpdateStrings.HSU_SERVICE_CONST_CMD_FORCE_STOP);
                            writeToLog("GalsaZo::CHSUUpdate::checkAndUpdateService", "Service stop initiated. Waiting for status to change");
                        }
                    }

                    //Put a time out if service is not stopped in 1 minute donot update
                    TimeSpan timeout = new TimeSpan(0, 1, 0);
                    // When the minute passes without reaching Stopped, WaitForStatus throws, and
                    // the catch below logs the failure; the done status is then not written.
                    m_hServiceController.WaitForStatus(ServiceControllerStatus.Stopped, timeout);

                    //If status is still not stopped bail out
                    if (m_hServiceController.Status != ServiceControllerStatus.Stopped)
                    {
                        writeToLog("GalsaZo::CHSUUpdate::checkAndUpdateService", "Ending as Service cant be Updated if its Running");
                        return;
                    }

                    //Service file update
                    writeToLog("GalsaZo::CHSUUpdate::checkAndUpdateService", "Update service file");

                    // With no temporary file the copy is skipped, yet the service is still
                    // restarted and the status is marked done.
                    if (File.Exists(strPathTemp))
                    {
                        writeToLog("GalsaZo::CHSUUpdate::checkAndUpdateService", "Replacing file");
                        // The third argument lets the copy overwrite the installed file; the
                        // temporary file is deleted only after the copy succeeds.
                        File.Copy(strPathTemp, strPath, true);
                        File.Delete(strPathTemp);
                    }

                    writeToLog("GalsaZo::CHSUUpdate::checkAndUpdateService", "Restart service");
                    m_hServiceController.Start();

                    //Set registry signaling that we have done the Service update
                    hKeyHSU.SetValue(CAppUpdateStrings.HSU_SERVICE_UPDATER_STATUS_REG_KEY, CAppUpdateStrings.HSU_SERVICE_UPDATER_STATUS_REG_KEY_DONE);


                }
            }
            catch (Exception exc)
            {
                writeToLog("GalsaZo::CHSUUpdate::checkAndUpdateService", "Exception: " + exc.Message);
                ((IAUEventListener)ms_hUpdateEventListener).insertAzureTableData(true, "GalsaZo::CHSUUpdate::checkAndUpdateService", "Exception: " + exc.Message);
            }
            finally
            {
                if (null != hKeyHSU)
                {
                    hKeyHSU.Close();
                }

                if (null != hKeyLocalMachine)
                {
                    hKeyLocalMachine.Close();
                }

                // Cleared in finally so that the flag also resets after the early returns and the
                // exception path.
                m_boUpdatingService = false;
            }

            writeToLog("GalsaZo::CHSUUpdate::checkAndUpdateService", "End");

        }

        /* Boilerplate auto-generated method for .NET */

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            System.Drawing.Size size = new System.Drawing.Size(300, 300);
            this.Size = size;
            this.Text = "CHSUUpdate";
            System.Windows.Forms.Padding pad = new System.Windows.Forms.Padding(0);
            this.Padding = pad;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        /* Standard Dipose method*/
        [HandleProcessCorruptedStateExceptions]
        protected override void
            Dispose(bool disposing)
        {
            // With disposing true the helpers are released first, and base.Dispose(true) in
            // finally runs even if that release throws; the finalizer path only lets the base form
            // release its handle.
            if (disposing)
            {
                try
                {
                    //free managed objects
                    releaseResources();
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
    }
}
