using System;
using System.Diagnostics;

namespace SdpLogManager
{
	public partial class CSdpLogManager
	{
		/// <summary>
		/// Opens the trace file "name.log" next to the application.
		/// </summary>
		private CSdpLogManager(string f_hStrLogFileName)
		{
			m_hDeveloperTraceListener = new TextWriterTraceListener(getApplicationExecutablePath() + f_hStrLogFileName + ".log");
		}
	}
}
