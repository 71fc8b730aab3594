using System;
using System.IO;
using System.Diagnostics;

namespace RalteRia
{
    /// <summary>
    /// The part of CLogManager that opens the log files and writes one line to them.
    /// </summary>
    public partial class CLogManager
    {
        /// <summary>
        /// Opens the developer log "name.log" and the user log "name_User.log" in the given folder,
        /// when logging is enabled in CLogManagerOptions.
        /// </summary>
        /// <param name="f_hStrLogFilePath"> Log file Path</param>
        /// <param name="f_hStrLogFileName"> Log file Name</param>
        private void initializeLogFile(String f_hStrLogFilePath, String f_hStrLogFileName)
        {
            CLogManagerOptions hOptions = CLogManagerOptions.getInstance();
            m_boShowMilliseconds = hOptions.getMillisecondLogStatus();
            m_boLoggingEnabled = false;
            if (hOptions.getLogEnableStatus() == true)
            {
                Directory.CreateDirectory(f_hStrLogFilePath);
                m_hDeveloperTraceListener = openListener(f_hStrLogFilePath + f_hStrLogFileName + ".log");
                m_hUserTraceListener = openListener(f_hStrLogFilePath + f_hStrLogFileName + "_User.log");
                m_boLoggingEnabled = true;
            }
        }

        /// <summary>
        /// Opens a log file for appending; other loggers of the same name may write to it too.
        /// </summary>
        private static TextWriterTraceListener openListener(String f_hStrFileName)
        {
            FileStream hStream = new FileStream(f_hStrFileName, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
            return new TextWriterTraceListener(new StreamWriter(hStream));
        }

        /// <summary>
        /// Writes one time-stamped line to the developer log, the user log or both, as the log type says.
        /// </summary>
        /// <param name="f_eLogType">LogTypes.DEVELOPER_LOG, LogTypes.USER_LOG or LogTypes.COMMON_LOG</param>
        /// <param name="f_hStrMessage">The message</param>
        public void writeLog(LogTypes f_eLogType, String f_hStrMessage)
        {
            if (m_boLoggingEnabled == true)
            {
                String strLine = String.Format("{0} {1}",
                    DateTime.Now.ToString(m_boShowMilliseconds ? "yyyy-MM-dd HH:mm:ss.fff" : "yyyy-MM-dd HH:mm:ss"),
                    f_hStrMessage);
                lock (this)
                {
                    if (LogTypes.USER_LOG != f_eLogType)
                    {
                        m_hDeveloperTraceListener.WriteLine(strLine);
                        m_hDeveloperTraceListener.Flush();
                    }
                    if (LogTypes.DEVELOPER_LOG != f_eLogType)
                    {
                        m_hUserTraceListener.WriteLine(strLine);
                        m_hUserTraceListener.Flush();
                    }
                }
            }
        }
    }
}
