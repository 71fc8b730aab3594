using System;

namespace RalteRia
{
    /// <summary>
    /// This class is used to set the log options from launcher.
    /// </summary>
    public class CLogManagerOptions : IDisposable
    {
        /// <summary>
        /// Lazily created and never replaced. Options set through any caller are shared by the
        /// whole process.
        /// </summary>
        private static CLogManagerOptions ms_hActiveInstance;
        // If true, log will be written.
        // By default, it is false.
        private Boolean m_boLoggingEnabled;

        // If true, log time will be shown with milliseconds
        private Boolean m_boShowMilliseconds;

        // If not empty, log will collected there
        private String m_hStrCustomLogFolder;

        /// <summary>
        /// Not synchronized, so two threads calling first at the same moment could each build an
        /// instance. Call it once at startup before starting threads.
        /// </summary>
        public static CLogManagerOptions getInstance()
        {
            if (null == ms_hActiveInstance)
            {
                // A new instance has logging disabled, milliseconds off and an empty custom
                // folder.
                ms_hActiveInstance = new CLogManagerOptions();
            }

            return ms_hActiveInstance;
        }

        /// <summary>
        /// this method return log enable option
        /// </summary>
        /// <returns></returns>
        public Boolean getLogEnableStatus()
        {
            // This only reports the stored flag. Loggers that are already open keep the state they
            // read when created.
            return this.m_boLoggingEnabled;
        }

        /// <summary>
        /// getMillisecondLogStatus: This method returns, whether the log files should include the
        ///                          milliseconds or not
        /// </summary>
        /// <returns>
        /// true : The log contains the milliseconds
        /// false : The log does not contain the milliseconds.
        /// </returns>
        public Boolean getMillisecondLogStatus()
        {
            return (this.m_boShowMilliseconds);
        }
        /// <summary>
        /// this method set the logging options
        /// </summary>
        /// <param name="f_boLoggingStatus"></param>
        public void setLogEnableStatus(Boolean f_boLoggingStatus)
        {
            // Takes effect only for loggers constructed after the call.
            this.m_boLoggingEnabled = f_boLoggingStatus;
        }

        /// <summary>
        /// This method sets whether the log files should include the milliseconds or not
        /// </summary>
        /// <param name="f_boLoggingStatus"></param>
        public void setMillisecondLogging(Boolean f_boLoggingStatus)
        {
            this.m_boShowMilliseconds = f_boLoggingStatus;
        }
        public void setCustomLogFolder( String f_hStrCustomLogFolder)
        {
            // A null or empty value is ignored, so once set the custom folder can never be cleared
            // back to the default.
            if (!string.IsNullOrEmpty(f_hStrCustomLogFolder))
            {
                this.m_hStrCustomLogFolder = f_hStrCustomLogFolder;
            }
        }

        public string getCustomLogFolder()
        {
            // Never null. It returns string.Empty until a non-empty folder is set.
            return this.m_hStrCustomLogFolder ;
        }
        #region IDisposable Members

        /// <summary>
        /// Releases the resources when disposing.
        /// </summary>
        /// <remarks>IDisposable implementation.</remarks>
        protected virtual void Dispose(Boolean disposing)
        {
            // Disposing does not clear ms_hActiveInstance, so getInstance keeps returning this
            // same object afterwards.
            if (disposing)
            {
                releaseResources();
            }
        }

        /// <summary>
        /// Dispose Method .
        /// </summary>
        public void Dispose()
        {
            // Dispose holds nothing to release, so the options stay usable after it is called.
            Dispose(true);

            // This object will be cleaned up by the Dispose method.
            GC.SuppressFinalize(this);
        }

        #endregion


        /// <summary>
        /// This  instance is singleton.
        /// </summary>
        private CLogManagerOptions()
        {
            // Logging is off by default, so callers must enable it before creating a CLogManager
            // for any file to be written.
            this.m_boLoggingEnabled = false;
            this.m_hStrCustomLogFolder = string.Empty;
        }

        /// <summary>
        /// This method releases the resources of the options.
        /// </summary>
        private void releaseResources()
        {
        }
    }
}
