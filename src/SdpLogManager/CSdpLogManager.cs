/*
 * Hands out one shared logger, created by the first getInstance call. Its writeLog stamps each
 * message with the local time and a tab, writes it as one line through the trace listener and
 * flushes it at once. Disposing closes that listener and then the global Trace output.
 */
#define TRACE

using System;
using System.Runtime.InteropServices;

namespace SdpLogManager
{
	public partial class CSdpLogManager : IDisposable
	{
        private System.Diagnostics.TextWriterTraceListener m_hDeveloperTraceListener ;
		
		private static CSdpLogManager m_hCurrentInstance;

		private void dispose()
		{
			m_hDeveloperTraceListener.Close();
			System.Diagnostics.Trace.Close();
		}

		public static CSdpLogManager getInstance(string f_hStrLogFileName)
		{
			// Only the first call uses the file name; later calls return the existing instance and
			// ignore the name they pass.
			if(null == m_hCurrentInstance)
			{	m_hCurrentInstance = new CSdpLogManager(f_hStrLogFileName); 	}

			return m_hCurrentInstance;
		}

		public void writeLog(string f_hStrLogMessage)
		{
			string stxtLogMessage = null;
			System.DateTime dtWriteTime = DateTime.Now;

			stxtLogMessage = string.Format("{0}\t{1}" , dtWriteTime, f_hStrLogMessage);

			m_hDeveloperTraceListener.WriteLine(stxtLogMessage);
			// Flush the output.
			m_hDeveloperTraceListener.Flush();	
		}

		private string getApplicationExecutablePath()
		{
			string hStrReturn = null;
			hStrReturn = "";

			hStrReturn = System.Windows.Forms.Application.ExecutablePath;
			int nLastBackslash = hStrReturn.LastIndexOf('\\');					
			
			// Keeps everything up to and including the last backslash, so "dir\app.exe" becomes
			// "dir\".
			hStrReturn = hStrReturn.Substring(0, nLastBackslash + 1);

			return hStrReturn;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool f_bDisposing)
		{
			if (f_bDisposing)
			{ dispose(); }
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}



	}//end of CSdpLogManager Definition
}
