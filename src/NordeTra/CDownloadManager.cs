using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;

using RalteRia;
using ZaldaLin;

namespace NordeTra
{
    /// <summary>
    /// Shared owner of the running downloads. Each request becomes one CDownloadUnit with its own
    /// download ID; the units' results go to m_hDownloadStatus, file sizes asked for go to
    /// downloadSize.
    /// </summary>
    internal class CDownloadManager : IDisposable
    {
        #region Members

        public downloadStatusDelegate m_hDownloadStatus;
        public downloadSizeDelegate downloadSize;

        private static CDownloadManager ms_hActiveInstance;

        private CLogManager m_hLogManager;
        private Dictionary<int, CDownloadUnit> m_hDictDownloadUnits;
        private int m_nLastDownloadID;
        /// <summary>
        /// Minutes, as CDownloadUnit takes it.
        /// </summary>
        private int m_nDownloadTimeout;
        /// <summary>
        /// Failure a unit reported while it was being started; the starter returns it.
        /// </summary>
        private string m_hStrStartException;

        #endregion

        #region Public Functions

        public static CDownloadManager getInstance()
        {
            if (null == ms_hActiveInstance)
            {
                ms_hActiveInstance = new CDownloadManager();
            }

            return ms_hActiveInstance;
        }   // getInstance()



        /// <summary>
        /// Timeout of each file in minutes; a value below 1 keeps the current one.
        /// </summary>
        public void setDownloadTimeOut(int f_nDownloadTimeout)
        {
            if (f_nDownloadTimeout > 0)
            {
                m_nDownloadTimeout = f_nDownloadTimeout;
            }
            writeToLog("setDownloadTimeOut()", string.Format("Timeout: {0} min", m_nDownloadTimeout));
        }   // setDownloadTimeOut()



        /// <summary>
        /// Starts downloading one file. Returns the download ID, or 0 when the download could not
        /// be started (f_hStrExcepn then tells why, and no status is reported for it).
        /// </summary>
        public int downloadThisFile(CDownloadFileInfo f_hDownloadFileInfo, ref string f_hStrExcepn,
                                    bool f_boIgnoreMissingFile, int f_nDownloadFileType)
        {
            List<CDownloadFileInfo> hLstFiles = new List<CDownloadFileInfo>();
            if (null != f_hDownloadFileInfo)
            {
                hLstFiles.Add(f_hDownloadFileInfo);
            }

            return downloadTheseFiles(hLstFiles, ref f_hStrExcepn, f_boIgnoreMissingFile, f_nDownloadFileType);
        }   // downloadThisFile()



        /// <summary>
        /// Starts downloading the files one after the other in one unit; one status is reported
        /// when the last has ended. Returns the download ID, or 0 as downloadThisFile.
        /// </summary>
        public int downloadTheseFiles(List<CDownloadFileInfo> f_hLstDownloadFileInfo, ref string f_hStrExcepn,
                                      bool f_boIgnoreMissingFile, int f_nDownloadFileType)
        {
            writeToLog("downloadTheseFiles()", "Start");

            if (null == f_hLstDownloadFileInfo || f_hLstDownloadFileInfo.Count <= 0)
            {
                f_hStrExcepn = "No files to download";
                writeToLog("downloadTheseFiles()", "Ending as no files given");
                return 0;
            }

            int nDownloadID = ++m_nLastDownloadID;

            CDownloadUnit hDownloadUnit = new CDownloadUnit(f_nDownloadFileType, f_boIgnoreMissingFile,
                                                            m_nDownloadTimeout, m_hLogManager, nDownloadID);
            hDownloadUnit.m_hDownloadStatusDelegate = new downloadStatusDelegate(this.unitDownloadStatus);

            foreach (CDownloadFileInfo hFileInfo in f_hLstDownloadFileInfo)
            {
                hDownloadUnit.addFileToDownloadList(hFileInfo);
            }

            m_hStrStartException = string.Empty;

            // The unit is registered only once it runs: a failure while starting is reported by the
            // unit at once, and is handed back here instead of to m_hDownloadStatus.
            if (!hDownloadUnit.startDownload())
            {
                f_hStrExcepn = m_hStrStartException;
                hDownloadUnit.Dispose();
                writeToLog("downloadTheseFiles()", "Ending as download could not start: " + f_hStrExcepn);
                return 0;
            }

            m_hDictDownloadUnits.Add(nDownloadID, hDownloadUnit);

            writeToLog("downloadTheseFiles()", string.Format("End, download ID {0}", nDownloadID));
            return nDownloadID;
        }   // downloadTheseFiles()



        /// <summary>
        /// Asks the server for the size of each file, in the background; each answer goes to
        /// downloadSize. Returns false when there is nothing to ask or no one to tell.
        /// </summary>
        public bool getDownloadSizeOfTheseFiles(List<string> f_hLstFileURLs, ref string f_hStrExcepn)
        {
            writeToLog("getDownloadSizeOfTheseFiles()", "Start");

            if (null == f_hLstFileURLs || f_hLstFileURLs.Count <= 0)
            {
                f_hStrExcepn = "No files given";
                return false;
            }

            if (null == downloadSize)
            {
                f_hStrExcepn = "No receiver for the file size";
                return false;
            }

            List<string> hLstFileURLs = new List<string>(f_hLstFileURLs);
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.requestFileSizes), hLstFileURLs);

            writeToLog("getDownloadSizeOfTheseFiles()", "End");
            return true;
        }   // getDownloadSizeOfTheseFiles()



        /// <summary>
        /// Stops every running download and lets the next getInstance create a new manager.
        /// </summary>
        public void clearInstanceResources()
        {
            writeToLog("clearInstanceResources()", "Start");

            if (null != m_hDictDownloadUnits)
            {
                List<CDownloadUnit> hLstUnits = new List<CDownloadUnit>(m_hDictDownloadUnits.Values);
                m_hDictDownloadUnits.Clear();

                foreach (CDownloadUnit hUnit in hLstUnits)
                {
                    hUnit.Dispose();
                }
            }

            m_hDownloadStatus = null;
            downloadSize = null;

            if (this == ms_hActiveInstance)
            {
                ms_hActiveInstance = null;
            }

            writeToLog("clearInstanceResources()", "End");
        }   // clearInstanceResources()



        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }   // Dispose()

        #endregion

        #region Private Functions

        private CDownloadManager()
        {
            m_hLogManager = new CLogManager("DownloadManager");

            writeToLog("CDownloadManager()", "Start");

            m_hDictDownloadUnits = new Dictionary<int, CDownloadUnit>();
            m_nLastDownloadID = 0;
            m_nDownloadTimeout = int.Parse(CAppPDSDataStrings.DEFAULTSTRING_UPDATE_DOWNLOAD_TIMEOUT);
            m_hStrStartException = string.Empty;

            m_hDownloadStatus = null;
            downloadSize = null;

            writeToLog("CDownloadManager()", "End");
        }   // CDownloadManager()



        protected virtual void Dispose(bool f_boDisposing)
        {
            if (f_boDisposing)
            {
                clearInstanceResources();

                if (null != m_hLogManager)
                {
                    m_hLogManager.Dispose();
                    m_hLogManager = null;
                }
            }
        }   // Dispose()



        /// <summary>
        /// A unit has ended: it is released and its result passed on.
        /// </summary>
        private void unitDownloadStatus(bool f_boDownloadState, int f_nFileType, int f_nDownloadID, string f_hStrExcepn)
        {
            writeToLog("unitDownloadStatus()", string.Format("Download ID {0} type {1} result {2}", f_nDownloadID, f_nFileType, f_boDownloadState));

            CDownloadUnit hDownloadUnit;
            if (!m_hDictDownloadUnits.TryGetValue(f_nDownloadID, out hDownloadUnit))
            {
                // Reported while being started by downloadTheseFiles, which hands it back.
                m_hStrStartException = (null != f_hStrExcepn) ? f_hStrExcepn : string.Empty;
                return;
            }

            m_hDictDownloadUnits.Remove(f_nDownloadID);
            hDownloadUnit.Dispose();

            // Headset images that could not be fetched are told apart from a failed update check.
            if (!f_boDownloadState && (int)NorreTro.DownloadFileType.FILE_TYPE_HEADSET_IMAGE_FILES == f_nFileType)
            {
                f_nFileType = (int)NorreTro.DownloadFileType.FILE_TYPE_HEADSET_IMAGE_FILES_FAILED;
            }

            downloadStatusDelegate hDownloadStatus = m_hDownloadStatus;
            if (null != hDownloadStatus)
            {
                hDownloadStatus(f_boDownloadState, f_nFileType, f_nDownloadID, (null != f_hStrExcepn) ? f_hStrExcepn : string.Empty);
            }
        }   // unitDownloadStatus()



        /// <summary>
        /// Worker of getDownloadSizeOfTheseFiles.
        /// </summary>
        private void requestFileSizes(object f_hObjFileURLs)
        {
            foreach (string hStrFileURL in (List<string>)f_hObjFileURLs)
            {
                long LFileSize = 0;
                string hStrExcepn = string.Empty;
                bool boResult = false;

                try
                {
                    LFileSize = getFileSize(hStrFileURL);
                    boResult = (LFileSize >= 0);
                    if (!boResult)
                    {
                        LFileSize = 0;
                        hStrExcepn = "Server did not give the file size";
                    }
                }
                catch (Exception hException)
                {
                    hStrExcepn = string.Format("Size request exception {0} \nFile name: {1}", hException.Message, hStrFileURL);
                }

                writeToLog("requestFileSizes()", string.Format("{0}: {1} bytes {2}", hStrFileURL, LFileSize, hStrExcepn));

                downloadSizeDelegate hDownloadSize = downloadSize;
                if (null != hDownloadSize)
                {
                    hDownloadSize(boResult, hStrFileURL, LFileSize, hStrExcepn);
                }
            }
        }   // requestFileSizes()



        /// <summary>
        /// Size in bytes of the file at the address, -1 when the server does not tell it. A local
        /// path or file: address is measured on disk; a web address is asked with HEAD.
        /// </summary>
        private long getFileSize(string f_hStrFileURL)
        {
            Uri hUri = new Uri(f_hStrFileURL);

            if (hUri.IsFile)
            {
                return new FileInfo(hUri.LocalPath).Length;
            }

            WebRequest hRequest = WebRequest.Create(hUri);
            hRequest.Method = "HEAD";
            hRequest.Timeout = m_nDownloadTimeout * 60000;

            using (WebResponse hResponse = hRequest.GetResponse())
            {
                return hResponse.ContentLength;
            }
        }   // getFileSize()



        private void writeToLog(string f_hStrFuncnName, string f_hStrMessage)
        {
            CLogManager hLogManager = m_hLogManager;
            if ((null != hLogManager) && (null != f_hStrFuncnName) && (null != f_hStrMessage))
            {
                string iMessage = String.Format("CDownloadManager::{0}: {1}", f_hStrFuncnName, f_hStrMessage);
                hLogManager.writeLog(LogTypes.DEVELOPER_LOG, iMessage);
            }
        }   // writeToLog()

        #endregion
    }   // CDownloadManager
}
