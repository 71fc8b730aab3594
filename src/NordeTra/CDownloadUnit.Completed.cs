using System;
using System.ComponentModel;
using System.IO;
using System.Net;

namespace NordeTra
{
    internal partial class CDownloadUnit
    {
        #region Private Functions

        /// <summary>
        /// End of the transfer of the first queued file. The file leaves the queue; the next one is
        /// started (PENDING) until the queue is empty, which counts as success. With
        /// m_boIgnoreMissingFile a file the server does not have is skipped instead of failing the unit.
        /// </summary>
        private void fileDownloadCompleted(object f_hObjSender, AsyncCompletedEventArgs f_hEvntArgs)
        {
            writeToLog("fileDownloadCompleted()", "Start");

            // Only the running client's transfer counts: after stopDownload or a timeout the client
            // is gone and its cancelled transfer is not reported a second time.
            if (!m_boDownloading || null == m_hDownloadClient || f_hObjSender != m_hDownloadClient ||
                null == m_hLstDownloadFileInfo || m_hLstDownloadFileInfo.Count <= 0)
            {
                writeToLog("fileDownloadCompleted()", "Ending as no download of this unit is running.");
                return;
            }

            stopDownloadTimer();

            m_hDownloadClient.Dispose();
            m_hDownloadClient = null;
            m_boDownloading = false;

            CDownloadFileInfo hDoneFileInfo = m_hLstDownloadFileInfo[0];
            m_hLstDownloadFileInfo.RemoveAt(0);

            int nResult;

            if (f_hEvntArgs.Cancelled)
            {
                currentDownloadFailed(hDoneFileInfo.m_hStrDownloadLocation);
                m_hStrException = string.Format("Download cancelled \nFile name: {0}", hDoneFileInfo.m_hStrSourceURL);
                nResult = (int)FileDownloadCompleteCodes.DOWNLOAD_FAILED;
            }
            else if (null != f_hEvntArgs.Error)
            {
                // WebClient leaves a partly written or empty target behind.
                currentDownloadFailed(hDoneFileInfo.m_hStrDownloadLocation);

                if (m_boIgnoreMissingFile && isMissingFileError(f_hEvntArgs.Error))
                {
                    writeToLog("fileDownloadCompleted()", string.Format("File not at server, skipped: {0}", hDoneFileInfo.m_hStrSourceURL));
                    nResult = (m_hLstDownloadFileInfo.Count > 0) ? (int)FileDownloadCompleteCodes.DOWNLOAD_PENDING : (int)FileDownloadCompleteCodes.DOWNLOAD_SUCCESSFUL;
                }
                else
                {
                    m_hStrException = string.Format("Download exception {0} \nFile name: {1}", f_hEvntArgs.Error.Message, hDoneFileInfo.m_hStrSourceURL);
                    nResult = (int)FileDownloadCompleteCodes.DOWNLOAD_FAILED;
                }
            }
            else
            {
                writeToLog("fileDownloadCompleted()", string.Format("Downloaded: {0}", hDoneFileInfo.m_hStrDownloadLocation));
                m_boDownloadResult = true;
                nResult = (m_hLstDownloadFileInfo.Count > 0) ? (int)FileDownloadCompleteCodes.DOWNLOAD_PENDING : (int)FileDownloadCompleteCodes.DOWNLOAD_SUCCESSFUL;
            }

            hDoneFileInfo.Dispose();

            writeToLog("fileDownloadCompleted()", "End");

            // Last: on a final result the owner may dispose this unit from inside the call.
            informDownloadManager(nResult);
        }   // fileDownloadCompleted()



        /// <summary>
        /// True when the server (or the local folder standing for it) does not have the file.
        /// </summary>
        private static bool isMissingFileError(Exception f_hException)
        {
            for (Exception hEx = f_hException; null != hEx; hEx = hEx.InnerException)
            {
                if (hEx is FileNotFoundException || hEx is DirectoryNotFoundException)
                {
                    return true;
                }

                WebException hWebEx = hEx as WebException;
                if (null != hWebEx)
                {
                    HttpWebResponse hResponse = hWebEx.Response as HttpWebResponse;
                    if (null != hResponse && HttpStatusCode.NotFound == hResponse.StatusCode)
                    {
                        return true;
                    }
                }
            }

            return false;
        }   // isMissingFileError()

        #endregion
    }   // CDownloadUnit
}
