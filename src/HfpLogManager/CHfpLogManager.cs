using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace HfpLogManager
{
    public partial class CHfpLogManager : IDisposable
    {
        #region Private Member Variables
        private TextWriterTraceListener m_hDeveloperTraceListener;
        private static CHfpLogManager m_hCurrentInstance;
        #endregion

        private void CloseTraceLog()
        {
            //close the trace listeners
            m_hDeveloperTraceListener.Close();

            //close the log file
            Trace.Close();
        }

        /// <summary>
        /// To create / get an instance of the CHfpLogManager class
        /// </summary>
        public static CHfpLogManager getInstance(string f_hStrLogFileName)
        {
            //if the current instance is null, create a new instance - singleton
            if(null == m_hCurrentInstance)
            {
                // Only the first call creates the instance, so only the first file name is used;
                // later file names are ignored.
                m_hCurrentInstance = new CHfpLogManager(f_hStrLogFileName);
            }

            return m_hCurrentInstance;
        }

        /// <summary>
        /// To write the log message into trace log file
        /// </summary>
        public void writeLog(string f_hStrLogMessage)
        {
            String hStrLogLine;
            DateTime hCurDateTime = DateTime.Now;

            // Each line is the local time, a tab, then the message; the time format follows the
            // current culture.
            hStrLogLine = String.Format("{0}\t{1}", hCurDateTime, f_hStrLogMessage);
            m_hDeveloperTraceListener.WriteLine(hStrLogLine);
            // Flushing after every line puts each message in the file at once, even if Dispose is
            // never called.
            m_hDeveloperTraceListener.Flush();
        }

        /// <summary>
        /// To get the application executable path
        /// </summary>
        /// <returns>string - Application Executable Path</returns>
        private string getApplicationExecutablePath()
        {
            String t_ExecutablePath = System.Windows.Forms.Application.ExecutablePath;
            // If the path holds no backslash, the index is -1 and an empty string is returned.
            int t_iIndex = t_ExecutablePath.LastIndexOf('\\');
            // The trailing backslash is kept, e.g. C:\App\run.exe gives C:\App\.
            return t_ExecutablePath.Substring(0,t_iIndex+1);
        }

        // The bulk of the clean-up code is implemented in Dispose(bool)
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // free managed resources
                CloseTraceLog();
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            // Call the Dispose(bool) helper and indicate 
            // that we are explicitly disposing
            Dispose(true);

            // Tell the garbage collector that the object doesn't require any
            // cleanup when collected since Dispose was called explicitly.
            GC.SuppressFinalize(this);
        }
        #endregion

    }//class ends

}//namespace ends
