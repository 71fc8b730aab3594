/*
 * Gives out one shared instance, created on first request, which logs its own construction at
 * debug level through a log manager named after the class; disposing it runs an empty cleanup hook
 * and suppresses finalization.
 */
using System;
using Microsoft.Win32;
using RalteRia;

namespace TalsaRix
{
	public class CRegistryManager : IDisposable
	{
		private static CRegistryManager ms_hActiveInstance;

		private CLogManager m_hLogManager;

		public static CRegistryManager getInstance()
		{
			if (null == ms_hActiveInstance)
			{
				ms_hActiveInstance = new CRegistryManager();
			}
			return ms_hActiveInstance;
		}

		private CRegistryManager()
		{
			m_hLogManager = new CLogManager("CRegistryManager");
			writeToLog("CRegistryManager()", "");
		}

		private void writeToLog(string f_hStrFuncnName, string f_hStrMessage)
		{
			// A message is dropped without error when the log manager or either string is null.
			if (null != m_hLogManager && !(null == f_hStrFuncnName) && !(null == f_hStrMessage))
			{
				string hStrLogMessage = string.Format("{0}: {1}", f_hStrFuncnName, f_hStrMessage);
				m_hLogManager.writeLog(LogTypes.DEBUG, hStrLogMessage);
			}
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}
	}
}
