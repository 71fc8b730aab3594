/*
 * Downloads a queued file asynchronously with WebClient, guarded by a Windows Forms timer that
 * aborts it after a set number of minutes, and reports the outcome through a status delegate.
 * Callers add CDownloadFileInfo entries, set m_hDownloadStatusDelegate, then call startDownload.
 * startDownload takes the first entry, expands a leading %folder% key in its source into a local
 * special folder path, starts the timer and begins the transfer. Results pass through
 * informDownloadManager, which turns a completion code into a delegate call carrying a success
 * flag, the file type, the unit ID and a message. stopDownload, the timer tick and Dispose share
 * and clear m_hDownloadClient, m_hDownloadTimer and m_boDownloading.
 */
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

using RalteRia;

namespace NordeTra
{
    internal partial class CDownloadUnit : IDisposable
    {
        #region Private Members

        /// <summary>
        /// Caller-supplied callback that receives (success, file type, unit ID, message); while it
        /// is null, informDownloadManager logs and returns, so no outcome is reported.
        /// </summary>
        public downloadStatusDelegate m_hDownloadStatusDelegate;

        private int m_nDownloadUnitID;

        private CLogManager m_hLogManager;

        /// <summary>
        /// Queue of files for this unit; startDownload only ever reads the entry at index 0.
        /// </summary>
        private List<CDownloadFileInfo> m_hLstDownloadFileInfo;
        private int m_nDownloadFileType;
        private bool m_boIgnoreMissingFile;
        private bool m_boDownloadResult;
        /// <summary>
        /// Set when a transfer begins and cleared on failure or timeout; startDownload refuses to
        /// start while it is true.
        /// </summary>
        private bool m_boDownloading;
        private Timer m_hDownloadTimer;
        /// <summary>
        /// Timeout in minutes; startDownloadTimer multiplies it by 60000 to get the timer interval
        /// in milliseconds.
        /// </summary>
        private int m_nDownloadTimeout;
        private WebClient m_hDownloadClient;
        /// <summary>
        /// Last error text, passed to the delegate on failure and also on success.
        /// </summary>
        private string m_hStrException;

        #endregion
        //---------------------------------------------------------------

        #region Public Functions

        public CDownloadUnit(int f_nDownloadFileType,
                             bool f_boIgnoreMissingFile,
                             int f_nDownloadTimeout,
                             CLogManager f_hLogManager,
                             int f_nDownloadID)
        {
            // Assigned first so the "Start" log entry below can already be written.
            m_hLogManager = f_hLogManager;

            writeToLog("CDownloadUnit()", "Start");

            m_hLstDownloadFileInfo = new List<CDownloadFileInfo>();

            m_hStrException = string.Empty;
            m_boIgnoreMissingFile = f_boIgnoreMissingFile;
            m_nDownloadTimeout = f_nDownloadTimeout;

            m_nDownloadFileType = f_nDownloadFileType;
            m_nDownloadUnitID = f_nDownloadID;

            m_boDownloadResult = false;

            m_hDownloadTimer = null;
            m_boDownloading = false;

            m_hDownloadClient = null;

            writeToLog("CDownloadUnit()", "End");
        }   // CDownloadUnit()

        /// <summary>
        /// Stops any transfer and timer, then disposes every non-null queued entry and drops the
        /// list; addFileToDownloadList recreates the list if it is used again.
        /// </summary>
        private void releaseResources()
        {
            writeToLog("~CDownloadUnit()", "Start");

            // stopDownload already stops the timer, so the following call only logs.
            stopDownload();
            stopDownloadTimer();

            if (null != m_hLstDownloadFileInfo)
            {
                foreach (CDownloadFileInfo iDownloadFileInfo in m_hLstDownloadFileInfo)
                {
                    if (null != iDownloadFileInfo)
                    {
                        iDownloadFileInfo.Dispose();
                    }
                }

                if (m_hLstDownloadFileInfo is IDisposable)
                {
                    ((IDisposable)m_hLstDownloadFileInfo).Dispose();
                }

                m_hLstDownloadFileInfo = null;
            }

            if (null != m_hStrException)
            {
                m_hStrException = null;
            }

            writeToLog("~CDownloadUnit()", "End");
        }   // releaseResources()



        /// <summary>
        /// Null entries are ignored; duplicates are appended as-is.
        /// </summary>
        public void addFileToDownloadList(CDownloadFileInfo f_hDownloadFileInfo)
        {
            writeToLog("addFileToDownloadList()", "Start");

            if (null != f_hDownloadFileInfo)
            {
                if (null == m_hLstDownloadFileInfo)
                {
                    m_hLstDownloadFileInfo = new List<CDownloadFileInfo>();
                }
                m_hLstDownloadFileInfo.Add(f_hDownloadFileInfo);

                writeToLog("addFileToDownloadList()", "End");
            }
        }   // addFileToDownloadList()



        /// <summary>
        /// Returns true once the asynchronous transfer has been started, not when it finishes.
        /// Returns false if there is nothing queued, a transfer or client is already active, or
        /// setup throws. The empty-queue and exception paths report DOWNLOAD_FAILED to the delegate
        /// synchronously before returning. The busy path does not report.
        /// </summary>
        public bool startDownload()
        {
            writeToLog("startDownload()", "Start");

            CDownloadFileInfo iDownloadFileInfo = (null != m_hLstDownloadFileInfo && m_hLstDownloadFileInfo.Count > 0) ? m_hLstDownloadFileInfo[0] : null;

            if (null == iDownloadFileInfo)
            {
                m_hStrException = "No files to download";
                writeToLog("startDownload()", "Exception: No files to download");
                informDownloadManager((int)FileDownloadCompleteCodes.DOWNLOAD_FAILED);
                return false;
            }

            try
            {
                if (!m_boDownloading && null == m_hDownloadClient)
                {
                    m_boDownloading = true;

                    writeToLog("startDownload()", string.Format("Downloading file: {0}", iDownloadFileInfo.m_hStrSourceURL));

                    if (!iDownloadFileInfo.m_hStrSourceURL.StartsWith("http://") || !iDownloadFileInfo.m_hStrSourceURL.StartsWith("https://"))
                    {
                        // Example: "%appdata%\x\f.txt" gives Substring(1) = "appdata%\x\f.txt",
                        // IndexOf = 7, so the key is the first 9 characters, "%appdata%". If there
                        // is no closing %, IndexOf is -1 and the key is just "%".
                        if (iDownloadFileInfo.m_hStrSourceURL.StartsWith("%"))
                        {
                            int iStartIndex = iDownloadFileInfo.m_hStrSourceURL.Substring(1).IndexOf("%");

                            string iStrFolderKey = iDownloadFileInfo.m_hStrSourceURL.Substring(0, iStartIndex + 2);

                            if (!string.IsNullOrEmpty(iStrFolderKey))
                            {
                                // Matching is case-insensitive because the key is lowercased. A
                                // key that matches none of the branches keeps an empty path, so
                                // the Replace removes it from the source.
                                string iStrProcessedFolderKey = iStrFolderKey.ToLower();

                                string iStrActualFolderPath = "";

                                //programdata, allusersprofile will map to C:\ProgramData
                                if (iStrProcessedFolderKey == "%programdata%" || iStrProcessedFolderKey == "%allusersprofile%")
                                {
                                    iStrActualFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                                }
                                //localappdata maps to C:\Users\<current user>\AppData\Local
                                else if (iStrProcessedFolderKey == "%localappdata%")
                                {
                                    iStrActualFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                                }
                                //appdata maps to C:\Users\<current user>\AppData\Roaming
                                else if (iStrProcessedFolderKey == "%appdata%")
                                {
                                    iStrActualFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                                }
                                //programfiles and programfiles(x86) both map to the Program Files folder
                                else if (iStrProcessedFolderKey == "%programfiles%" || iStrProcessedFolderKey == "%programfiles(x86)%")
                                {
                                    iStrActualFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                                }

                                iDownloadFileInfo.m_hStrSourceURL = iDownloadFileInfo.m_hStrSourceURL.Replace(iStrFolderKey, iStrActualFolderPath);
                            }
                        }
                    }
                    // The timer starts before the client is created, so a hang anywhere from here
                    // on is still bounded by the timeout.
                    startDownloadTimer();

                    m_hDownloadClient = new WebClient();
                    m_hDownloadClient.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(this.fileDownloadCompleted);

                    writeToLog("startDownload()", "Start async download");
                    // The file type is passed as the user token, so it comes back in the
                    // completion event arguments. A malformed source makes new Uri throw, which is
                    // handled by the catch below.
                    m_hDownloadClient.DownloadFileAsync(new Uri(iDownloadFileInfo.m_hStrSourceURL), iDownloadFileInfo.m_hStrDownloadLocation, m_nDownloadFileType);

                }
                else
                {
                    writeToLog("startDownload()", "Exception: Either downloading or file data incorrect");
                    return false;
                }
            }
            catch (Exception iException)
            {
                // Resetting the flag and stopping the timer lets a later startDownload call try
                // again.
                m_boDownloading = false;
                stopDownloadTimer();

                m_hStrException = string.Format("Download exception {0} \nFile name: {1}", iException.Message, iDownloadFileInfo.m_hStrSourceURL);
                informDownloadManager((int)FileDownloadCompleteCodes.DOWNLOAD_FAILED);

                return false;
            }

            writeToLog("startDownload()", "End");

            return true;
        }   // startDownload()



        /// <summary>
        /// CancelAsync makes WebClient end the transfer with its completion event marked as
        /// cancelled. The client is then disposed and nulled, which satisfies the null-client
        /// precondition of startDownload.
        /// </summary>
        public void stopDownload()
        {
            writeToLog("stopDownload()", "Start");

            stopDownloadTimer();

            if (null != m_hDownloadClient)
            {
                writeToLog("stopDownload()", "Client is active.");

                if (m_hDownloadClient.IsBusy)
                {
                    writeToLog("stopDownload()", "Cancel async task.");

                    m_hDownloadClient.CancelAsync();
                }

                m_hDownloadClient.Dispose();
                m_hDownloadClient = null;
            }

            writeToLog("stopDownload()", "End");
        }   // stopDownload()



        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }   // Dispose()

        #endregion

        #region Private Functions

        /// <summary>
        /// Managed cleanup runs only when called from Dispose(); the false path does nothing.
        /// </summary>
        protected virtual void Dispose(bool f_boDisposing)
        {
            if (f_boDisposing)
            {
                releaseResources();
            }
        }   // Dispose()



        private void startDownloadTimer()
        {
            writeToLog("startDownloadTimer()", "Start");

            // A second call while a timer exists keeps the original deadline rather than
            // restarting it.
            if (null != m_hDownloadTimer)
            {
                writeToLog("startDownloadTimer()", "Ending as timer has already been started.");
            }
            else
            {
                writeToLog("startDownloadTimer()", "Initialize timer");

                m_hDownloadTimer = new System.Windows.Forms.Timer();
                m_hDownloadTimer.Enabled = false;
                // Example: a timeout of 5 gives 300000 ms. A timeout of zero or less makes the
                // Interval setter throw, and startDownload's catch turns that into a failure
                // report.
                m_hDownloadTimer.Interval = (m_nDownloadTimeout * 60000);
                m_hDownloadTimer.Tick += new System.EventHandler(this.m_htimerDownloadTimeout_Tick);
                m_hDownloadTimer.Enabled = true;

                writeToLog("startDownloadTimer()", "End");
            }
        }   // startDownloadTimer()



        private void stopDownloadTimer()
        {
            writeToLog("stopDownloadTimer()", "Start");

            if (null != m_hDownloadTimer)
            {
                writeToLog("stopDownloadTimer()", "Stop download timer");
                m_hDownloadTimer.Stop();
                m_hDownloadTimer.Enabled = false;
                m_hDownloadTimer.Dispose();
                m_hDownloadTimer = null;
            }

            writeToLog("stopDownloadTimer()", "End");
        }   // stopDownloadTimer()



        /// <summary>
        /// Runs on the Windows Forms message loop when the deadline passes. If a transfer is still
        /// marked as running, it is cancelled and reported as DOWNLOAD_TIMEDOUT.
        /// </summary>
        private void m_htimerDownloadTimeout_Tick(Object f_hObjSender, EventArgs f_hEvntArgs)
        {
            writeToLog("m_htimerDownloadTimeout_Tick()", "Start");

            if (m_boDownloading)
            {
                writeToLog("m_htimerDownloadTimeout_Tick()", "Download is in progress - Stop it");
                stopDownload();

                m_boDownloading = false;
                informDownloadManager((int)FileDownloadCompleteCodes.DOWNLOAD_TIMEDOUT);
            }

            // The timer is disposed in every case, so it fires at most once per start.
            stopDownloadTimer();
            writeToLog("m_htimerDownloadTimeout_Tick()", "End");
        }   // m_htimerDownloadTimeout_Tick()



        /// <summary>
        /// Translates a FileDownloadCompleteCodes value into a delegate call; codes not listed in
        /// the switch do nothing beyond logging.
        /// </summary>
        private void informDownloadManager(int f_nMsgToCaller)
        {
            writeToLog("informDownloadManager()", "Start");

            if (null == m_hDownloadStatusDelegate)
            {
                writeToLog("informAboutDownload()", "Ending as delegate not set.");
                return;
            }

            switch (f_nMsgToCaller)
            {
                case (int)FileDownloadCompleteCodes.DOWNLOAD_FAILED:
                        writeToLog("informAboutDownload()", "Download failed.");
                        m_hDownloadStatusDelegate(false, m_nDownloadFileType, m_nDownloadUnitID, m_hStrException);
                        break;

                case (int)FileDownloadCompleteCodes.DOWNLOAD_TIMEDOUT:
                        writeToLog("informAboutDownload()", "Download timed out.");
                        // A timeout reports a fixed message instead of m_hStrException.
                        m_hDownloadStatusDelegate(false, m_nDownloadFileType, m_nDownloadUnitID, "Download Timeout");
                        break;

                case (int)FileDownloadCompleteCodes.DOWNLOAD_SUCCESSFUL:
                        writeToLog("informAboutDownload()", "Download done.");
                        m_hDownloadStatusDelegate(true, m_nDownloadFileType, m_nDownloadUnitID, m_hStrException);
                        break;
                
                case (int)FileDownloadCompleteCodes.DOWNLOAD_PENDING:
                        writeToLog("informAboutDownload()", "Download pending, dont inform Download manager.");
                        // The pending case does not notify the delegate. It calls startDownload
                        // again, which reuses the first queued entry and succeeds only if no
                        // client or transfer is still active.
                        startDownload();
                        break;
            }

            writeToLog("informDownloadManager()", "End");
        }   // informDownloadManager()



        /// <summary>
        /// Deletes a partially written file at the given path. Empty paths are skipped, and I/O
        /// errors are logged rather than rethrown, so cleanup never throws to the caller.
        /// </summary>
        private void currentDownloadFailed(string f_hStrDownloadLocation)
        {
            writeToLog("currentDownloadFailed()", "Start");

            if (string.IsNullOrEmpty(f_hStrDownloadLocation))
            {
                writeToLog("currentDownloadFailed()", "Null parameter");
                return;
            }

            try
            {
                writeToLog("currentDownloadFailed()", "Delete file");
                if (File.Exists(f_hStrDownloadLocation))
                {
                    File.Delete(f_hStrDownloadLocation);
                }
            }
            catch (Exception iEx)
            {
                writeToLog("currentDownloadFailed()", "Error: " + iEx.Message);
            }


            writeToLog("currentDownloadFailed()", "End");
        }   // currentDownloadFailed()



        /// <summary>
        /// Entries are written as "function: message" to the developer log, and are silently
        /// skipped when the log manager or either argument is null.
        /// </summary>
        private void writeToLog(string f_hStrFuncnName, string f_hStrMessage)
        {
            if ((null != m_hLogManager) && (null != f_hStrFuncnName) && (null != f_hStrMessage))
            {
                string iMessage = String.Format("{0}: {1}", f_hStrFuncnName, f_hStrMessage);
                m_hLogManager.writeLog(LogTypes.DEVELOPER_LOG, iMessage);
            }
        }   // writeToLog()

        #endregion
    }   // CDownloadUnit
}
