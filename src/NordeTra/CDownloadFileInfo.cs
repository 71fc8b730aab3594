using System;

namespace NordeTra
{
    /// <summary>
    /// Result of one download unit: success, the file type it was started with, its download ID
    /// and the exception text (empty when none).
    /// </summary>
    internal delegate void downloadStatusDelegate(bool f_boDownloadState, int f_nFileType, int f_nDownloadID, string f_hStrExcepn);

    /// <summary>
    /// Size of one file at the server: success, the file's address, its size in bytes and the
    /// exception text (empty when none).
    /// </summary>
    internal delegate void downloadSizeDelegate(bool f_boResponseState, string f_hStrFileName, long f_LDownloadSize, string f_hStrExcepn);

    /// <summary>
    /// How a download unit ended; PENDING means the next queued file is to be started.
    /// </summary>
    internal enum FileDownloadCompleteCodes
    {
        DOWNLOAD_FAILED = 0,
        DOWNLOAD_TIMEDOUT,
        DOWNLOAD_SUCCESSFUL,
        DOWNLOAD_PENDING
    }

    /// <summary>
    /// One file to download: where it is at the server and where it is written.
    /// </summary>
    internal class CDownloadFileInfo : IDisposable
    {
        public string m_hStrSourceURL;
        public string m_hStrDownloadLocation;

        public CDownloadFileInfo(string f_hStrSourceURL, string f_hStrDownloadLocation)
        {
            m_hStrSourceURL = f_hStrSourceURL;
            m_hStrDownloadLocation = f_hStrDownloadLocation;
        }

        public void Dispose()
        {
            m_hStrSourceURL = null;
            m_hStrDownloadLocation = null;
            GC.SuppressFinalize(this);
        }
    }
}
