using System;
using System.Diagnostics;

namespace HfpLogManager
{
    public partial class CHfpLogManager
    {
        /// <summary>
        /// Opens the trace file "name.log" next to the application.
        /// </summary>
        private CHfpLogManager(string f_hStrLogFileName)
        {
            m_hDeveloperTraceListener = new TextWriterTraceListener(getApplicationExecutablePath() + f_hStrLogFileName + ".log");
        }
    }
}
