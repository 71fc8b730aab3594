using System;
using System.IO;
using System.Diagnostics;
using System.Security.Permissions;
using System.Windows.Forms;

namespace RalteRia
{
    /// <summary>
    /// The enum defines the constants used to write logs in developer logs and user logs files.
    /// </summary>
    public enum LogTypes : int
    {
        /// <summary>
        /// This enum is used to specifies the debug log should write into developer log file.
        /// </summary>
        DEVELOPER_LOG = 0,

        /// <summary>
        /// This enum is used to specifies the debug log should write into user log file.
        /// </summary>
        USER_LOG,
		
		/// <summary>
        /// This enum is used to specifies the debug message should write into both the developer log file and user log file.
        /// </summary>
        COMMON_LOG,

        /// <summary>
        /// The names the other parts write their debug messages under; all go to the developer log.
        /// </summary>
        DEBUG = DEVELOPER_LOG, CPP_EVENT_LOG = DEVELOPER_LOG, DETAILED = DEVELOPER_LOG, LOG_TYPE_FILE = DEVELOPER_LOG,
        INFO_LOG = DEVELOPER_LOG, LOG_INFO = DEVELOPER_LOG, HOST_APPLICATION_LOGGING = DEVELOPER_LOG, INFO = DEVELOPER_LOG,
        LOG_DBG = DEVELOPER_LOG, LOG_ERROR = DEVELOPER_LOG, LOG_INFORM = DEVELOPER_LOG, LOG_TYPE_APPLI = DEVELOPER_LOG,
        eLogInfo = DEVELOPER_LOG, HSU_LOGS = DEVELOPER_LOG, LOG_TYPE_DEBUG = DEVELOPER_LOG, LOG_DEBUG = DEVELOPER_LOG,
        LOG_LEVEL_INFO = DEVELOPER_LOG, LogType_Information_1 = DEVELOPER_LOG, FILE_LOG_NORMAL = DEVELOPER_LOG, Info = DEVELOPER_LOG,
        MP_MEDIA_PLAYER = DEVELOPER_LOG, LOG_TYPE_INFO = DEVELOPER_LOG, INFORMATION = DEVELOPER_LOG, LOGINFO = DEVELOPER_LOG,
        PeltezaLogLevelDetail = DEVELOPER_LOG, SF_STATE = DEVELOPER_LOG, LogType_Information = DEVELOPER_LOG, LOG_TRACE = DEVELOPER_LOG
    }

    /// <summary> 
    /// Class tto Implement the functionality  of LogManager.
    /// This shall be used for printing the logs into the log files.
    /// There shall be one file for developer log and one file for user log.
    /// Developer can use developer log file to print the debug messages. 
    /// User log file can be used to print release info.
    /// TRACE constant variable must be defined before compiling the source.
    /// </summary>
    public partial class CLogManager : IDisposable
    {
        /// <summary>
        /// Trace listener for printing developer logs.
        /// </summary>
        private TextWriterTraceListener m_hDeveloperTraceListener;

        /// <summary>
        /// Trace listener for printing user logs.
        /// </summary>
        private TextWriterTraceListener m_hUserTraceListener;

        /// <summary>
        /// Using this to Enable / Disable the Logging  
        /// </summary>
        private Boolean m_boLoggingEnabled;

        /// <summary>
        /// Using this to Enable or disable the logging with milliseconds 
        /// </summary>
        private Boolean m_boShowMilliseconds;
        /// <summary>
        /// Constructor
        /// Fist parameter is log file path.
        /// Second parameter is log file name.
        /// </summary>
        /// <param name="f_hStrLogFilePath"> Log file Path</param>
        /// <param name="f_hStrLogFileName"> Log file Name</param>
        public CLogManager(String f_hStrLogFilePath, String f_hStrLogFileName)
        {
            // The path and name go straight to initializeLogFile, so the caller must supply any
            // trailing separator.
            initializeLogFile(f_hStrLogFilePath, f_hStrLogFileName);
        }
        /// <summary>
        /// Constructor.
        /// Here path shall be the custom log folder, or else the common application data folder.
        /// </summary>
        /// <param name="f_hStrLogFileName"> Log file Name</param>

        public CLogManager(String f_hStrLogFileName)
        {
           // With no custom folder the base is CommonApplicationData\Fenlanix\. For example
           // "C:\ProgramData" gives "C:\ProgramData\Fenlanix\\Logs\\", and Windows tolerates the
           // doubled separator.
           string strLogFilePath = null;
           string strCustomPath= null;
           strLogFilePath = string.Empty ;
           // Read the options singleton before constructing, so setCustomLogFolder must run first
           // for the custom folder to take effect.
           strCustomPath = CLogManagerOptions.getInstance().getCustomLogFolder();
           if (string.IsNullOrEmpty(strCustomPath))
           {
               strLogFilePath = String.Format("{0}\\Fenlanix\\",
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
           }
           else
           {
               strLogFilePath = strCustomPath;
           }
           
           // "Logs" is always appended, so a custom folder names the parent of the log directory,
           // not the directory itself.
           strLogFilePath = String.Concat(strLogFilePath, "\\Logs\\");

            this.initializeLogFile(strLogFilePath, f_hStrLogFileName);
        }
      
        /// <summary>
        /// This will close the log file.
        /// </summary>
        private void Close()
        {
            //If logging is enabled , then release the resources of devloger and user logger .
            if (m_boLoggingEnabled == true)
            {
                //Close the static traces.
                m_hDeveloperTraceListener.Close();
                // Both listeners are closed only when logging was enabled, which matches the
                // listeners being created only in that case.
                m_hUserTraceListener.Close();
                // Trace is process-wide, so this flushes and closes every listener registered with
                // it, not only this instance's two.
                Trace.Close();
            }
        }

        /// <summary>
        /// This API is used for writting the debug messages in to the log file.
        /// The first parameter sets the  type of log to be written (Developer log or User log) The second parameter contains the information about the variable passed.
        /// The third parameter contains the array of variable corresponding to headers printed before it in log
        /// </summary>
        /// <param name="f_eLogType">Enumaddress to log(LogTypes.DEVELOPER_LOG or LogTypes.USER_LOG)</param>
        /// <param name="f_hStrName">String containing the information regarding variable presesnt in arguemnt of length arraySize</param>
        /// <param name="f_hpnValue">An array containing all variables which have to be printed in log</param>
        public void writeLog(LogTypes f_eLogType, String f_hStrName, params int[] f_hpnValue)
        {
            // An empty params array still logs the name followed by a space.
            int i = 0;
            String strValues = null;
            string strLogMessage = null;

            i = 0;
            // A null array passed explicitly throws here, even when logging is disabled.
            int iArraySize = f_hpnValue.GetLength(0);

            // If Logging is enabled , write the logs
            if (m_boLoggingEnabled == true)
            {
                //iterate through all the entered arguements and put it in a string pointer seperated by a space
                while (i < iArraySize)
                {
                    // Each value is followed by a space, so "Vol" with 3, 7 gives "Vol 3 7 ".
                    strValues += String.Format("{0} ", f_hpnValue[i]);
                    i++;
                }

                //compose the final log adding Name and the Array value together
                strLogMessage = string.Format("{0} {1}", f_hStrName, strValues);
                // Goes to the string overload, which writes to the listener or listeners chosen by
                // the log type.
                writeLog(f_eLogType, strLogMessage);
            }
        }

        /// <summary>
        /// Writes the Sipaddress to log file
        /// </summary>
        /// <param name="f_eLogType">Enumaddress to log(LogTypes.DEVELOPER_LOG or LogTypes.USER_LOG)</param>
        /// <param name="f_hStrName">String containing the information regarding variable presesnt in arguemnt of length arraySize</param>
        /// <param name="f_hpbHSAddress">An array containing all variables which have to be printed in log</param>
        public void writeLog(LogTypes f_eLogType, String f_hStrName, params byte[] f_hpbHSAddress)
        {
            // Bytes are printed in decimal, not hex, so {0x0A, 0xFF} gives "10:255".
            int i = 0;
            String strValues = null;
            string strLogMessage = null;

            i = 0;
            int iArraySize = f_hpbHSAddress.GetLength(0);

            // If Logging is enabled , write the logs
            if (m_boLoggingEnabled == true)
            {
                //iterate through all the entered arguements and put it in a string pointer seperated by a space separated by :
                while (i < iArraySize - 1)
                {
                    // Separators are written only between items, so there is no trailing colon.
                    strValues += String.Format("{0}:", f_hpbHSAddress[i]);
                    i++;
                }
                // The guard stops an empty array from indexing element 0. At this point i equals
                // iArraySize - 1.
                if (iArraySize > 0)
                {
                    strValues += String.Format("{0}", f_hpbHSAddress[i]);
                }

                //compose the final log adding Name and the Array value together
                strLogMessage = string.Format("{0} {1}", f_hStrName, strValues);
                // An empty array logs the name followed by a single space.
                writeLog(f_eLogType, strLogMessage);
            }
        }

        /// <summary>
        /// This function returns the complete path of the executable file
        /// </summary>
        /// <returns></returns>
        private String getApplicationExecutablePath()
        {
            String strApplicationExcutablePath = null;
            strApplicationExcutablePath = "";
            //Get the path of the executable
            strApplicationExcutablePath = Application.ExecutablePath;
            //Remove the executable file name from the complete path
            int iFilenamePosition = strApplicationExcutablePath.LastIndexOf('\\');
            // Keeps the trailing backslash. For example "C:\App\tool.exe" gives "C:\App\".
            strApplicationExcutablePath = strApplicationExcutablePath.Substring(0, iFilenamePosition + 1);
            return strApplicationExcutablePath;
        }

        #region IDisposable Members

        /// <summary>
        /// Closes the log listeners when disposing.
        /// </summary>
        /// <param name="disposing">True when called from Dispose.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Listeners are managed objects, so they are closed only on explicit Dispose and never
            // from a finalizer.
            if (disposing)
            {
                //Close the log listeners
                Close();
            }
        }

        /// <summary>
        /// Dispose Method .
        /// </summary>
        public void Dispose()
        {
            //Tell the Calls to Dispose and Clean up manager objects
            Dispose(true);

            //Suppress the finalization
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
