/*
 * Connects a telephony softphone control (the COM object in m_hSTMLCtl) to ISFInterface and
 * forwards its events to the listener held in m_hSFEventListener. EventReady takes one event at a
 * time from the control and dispatches line-state, call-state and request-complete events.
 * Line-state events decide the connected status, and setSFConnectedStatus then sends online or
 * offline to the listener. Call-state events record caller and called IDs and the redial target
 * before handing the call to manageCallEvents. All this state is static and shared through the
 * single instance that getInstance hands out; Dispose(true) shuts down and releases the control.
 */
using System;
using System.Windows.Forms;
using SFAdapterInterface;
using STMLCONTROLLib;
using Microsoft.Win32;
using System.Collections.Generic;
using ZaldaLin;
using System.Diagnostics;
using RalteRia;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using ZendeLio;
using System.Data;

namespace DalvoZa
{
	public partial class CShoretelImpl : System.Windows.Forms.Form, ISFInterface
	{
		//************<START>******** Private Variable Declarations  *************
		public static STMLCONTROLLib.Ctl m_hSTMLCtl = null;
		/// <summary>
		/// The one live instance. getInstance replaces it only when it is null or already disposed.
		/// </summary>
		private static CShoretelImpl m_hActiveInstance = null;
		/// <summary>
		/// Calls being tracked. onHoldPendConfEvntRcvd scans it, and releaseResources sets it to
		/// null.
		/// </summary>
		private static List<CShoretelCall> ms_hlstShoretelCall = null;
		static IntPtr m_hWndThis = IntPtr.Zero;
		private bool m_bShoreTellInstalled = false;
		static IntPtr m_hShoretelProcessHandle = IntPtr.Zero;
		static private CLogManager ms_hLogManager = null;
		static string m_strShoreTelExeFullPath = null;
		static object m_hSFEventListener = null;
		static string m_hStrSoftPhoneID = null;
		/// <summary>
		/// Connected flag. Only setSFConnectedStatus writes it, and ProcessLineState reads it so
		/// that online and offline are sent only when the state actually changes.
		/// </summary>
		static bool ms_boConnected = false;
		static String ms_strCallerID;
		static String ms_strCalledIDName;
		static String ms_strCalledID;
		/// <summary>
		/// The line of the last logged-on or in-service line event. Every call-state event also
		/// overwrites it, and ProcessLineState's in-service check reads it.
		/// </summary>
		static int m_nLineId = 0;
		static String ms_strCallerIDName;
		static String m_strUsername;
		static bool m_bPrevLineRemOrClosed = false;
		static bool m_bMuteStatus = false;
		static int m_nConferenceID = 0;
		/// <summary>
		/// Redial target. These four fields are filled only when a call reaches the disconnected
		/// state, and redial reads them.
		/// </summary>
		static string m_strRedialCalledId;
		static string m_strRedialCallerId;
		static string m_strRedialCallerIdName;
		static int m_nRedialLineId = 0;
		static string m_strWindowTitle = "ShoreTel Communicator";
		private static string ShoretelLogFile = "Shoretel_STML.Log";
		private static string SHORETEL_INSTALLED_REGISTRY_KEY_32_bit = "SOFTWARE\\Shoreline Communications\\InstallState\\Products\\Shoreware Client";
		private static string SHORETEL_INSTALLED_REGISTRY_KEY_64_bit = "SOFTWARE\\Wow6432Node\\Shoreline Communications\\InstallState\\Products\\Shoreware Client";
		//************<END>**********  Private Variable Declarations   *************

		public static CShoretelImpl getInstance(object f_hSFEventListener, String f_hStrSoftPhoneID)
		{
			writeToLog("DalvoZa::CShoretelImpl::getInstance", "Start");

			// A disposed form cannot be reused, so a new one is built from the given arguments.
			// Otherwise the arguments are ignored and the existing instance is returned as it is.
			if (m_hActiveInstance == null || m_hActiveInstance.IsDisposed)
			{
				m_hActiveInstance = new CShoretelImpl(f_hSFEventListener, f_hStrSoftPhoneID);
			}
			return m_hActiveInstance;
		}

		/// <summary>
		/// Shuts down the control only when the softphone is installed or running in this session,
		/// and drops the static reference in either case. Because the reference is static, every
		/// caller loses the control after this runs.
		/// </summary>
		private void releaseResources()
		{
			if ((IsShoreTellInstalled() || IsShortelRunningInThisSession())) {
				if ((m_hSTMLCtl != null && m_hSTMLCtl.IsInitialized()))
				{
					m_hSTMLCtl.Shutdown();
				}
			}

			if ((m_hSTMLCtl != null))
			{
				var hDisposableCtl = m_hSTMLCtl as IDisposable;
				if (hDisposableCtl != null)
				{
					hDisposableCtl.Dispose();
				}
				m_hSTMLCtl = null;
			}

			if (ms_hlstShoretelCall != null)
			{
				var hDisposableCallList = ms_hlstShoretelCall as IDisposable;
				if (hDisposableCallList != null)
				{
					hDisposableCallList.Dispose();
				}
				ms_hlstShoretelCall = null;
				writeToLog("DalvoZa::CShoretelImpl::~CShoretelImpl", "Shoretel Call List deleted");
			}
		}

		/// <summary>
		/// Precondition: m_hSTMLCtl is set. Params[0] is the event code and the later slots depend
		/// on the event. Only line-state, call-state and request-complete events are acted on; the
		/// other codes fall through with no effect.
		/// </summary>
		public static void EventReady()
		{
			object[] Params = null;
			Params = new object[10];
			// The array allocated above is replaced by the one the control returns here.
			Params = (object[])m_hSTMLCtl.GetNextEvent();
			ControlEvent nEvent = (ControlEvent)Params[0];

			switch (nEvent)
			{
				case ControlEvent.CE_LINE_ADD:
					{
						break;
					}

				case ControlEvent.CE_LINE_STATE:
					{
						ProcessLineState(Params);
						break;
					}

				case ControlEvent.CE_LINE_REMOVE:
					{
						break;
					}

				case ControlEvent.CE_PHONE_ADD:
					{
						break;
					}

				case ControlEvent.CE_PHONE_STATE:
					{
						break;
					}

				case ControlEvent.CE_CALL_STATE:
					{
						ProcessCallState(Params);
						break;
					}

				case ControlEvent.CE_CALL_INFO:
					{
						break;
					}

				case ControlEvent.CE_CALL_INFOSTRING:
					{
						break;
					}

				case ControlEvent.CE_CALL_INACTIVE:
					{
						break;
					}

				case ControlEvent.CE_CALL_SPEED_DIAL:
					{
						break;
					}

				case ControlEvent.CE_CALL_SERVICE_STATE_CHANGE:
					{
						break;
					}

				case ControlEvent.CE_REQUEST_COMPLETE:
					{
						ProcessRequestComplete(Params);
						break;
					}
			}
		}

		/// <summary>
		/// Params[1] is the line and Params[2] its state. When LineOpen succeeds and the softphone
		/// runs in this session, logon and in-service states mark the status connected and record
		/// the line; any other state marks it disconnected.
		/// </summary>
		public static void ProcessLineState(object[] Params)
		{
			if (m_hSTMLCtl.LineOpen((int)Params[1]) == TAPIError.STMLERR_OK)
			{ 
				if ((IsShortelRunningInThisSession()))
				{
					if ((int)Params[2] == (int)TAPILineState.LS_LOGON || (int)Params[2] == (int)TAPILineState.LS_INSERVICE)
					{
						// Changing the status only on a transition keeps repeated in-service
						// events from sending online again.
						if (!ms_boConnected)
						{
							setSFConnectedStatus(true);
						}

						m_nLineId = (int)Params[1];
					}
					else if (ms_boConnected)
					{
						setSFConnectedStatus(false);
					}
				}
				else if (ms_boConnected)
				{
					setSFConnectedStatus(false);
				}
			}
			// This check runs whether or not LineOpen succeeded above.
			if ((int)Params[2] == (int)TAPILineState.LS_LOGOFF || (int)Params[2] == (int)TAPILineState.LS_OUTOFSERVICE)
			{
				if (!m_hSTMLCtl.LineIsConnectedInService(m_nLineId))
				{
					RemoveAllCalls();
					if (ms_boConnected)
					{
						setSFConnectedStatus(false);
					}
				}
			}
		}

		/// <summary>
		/// Params layout: [1] line, [2] call handle, [3] call state, [4] parameter, [5] privilege,
		/// [6] a further state value.
		/// </summary>
		public static void ProcessCallState(object[] Params)
		{
			m_nLineId = (int)Params[1];
			int hCallHandle = (int)Params[2];
			TAPICallState nState = (TAPICallState)Params[3];
			int nParameter;
			int nPrivilege;
			nParameter = (int)Params[4];
			nPrivilege = (int)Params[5];
			int nCallState = (int)Params[6];
			// The called ID is refreshed only on connect, so events in other states keep the value
			// from an earlier connect.
			if (nState == TAPICallState.STMLCS_CONNECTED)
			{
				ms_strCalledID = m_hSTMLCtl.CallGetCalledID(hCallHandle);
			}
			ms_strCalledIDName = m_hSTMLCtl.CallGetCalledIDName(hCallHandle);

			ms_strCallerID = m_hSTMLCtl.CallGetCallerID(hCallHandle);
			ms_strCallerIDName = m_hSTMLCtl.CallGetCallerIDName(hCallHandle);

			// Capturing these only on disconnect means redial always targets the most recently
			// ended call.
			if (nState == TAPICallState.STMLCS_DISCONNECTED)
			{
				m_strRedialCalledId = m_hSTMLCtl.CallGetCalledID(hCallHandle);
				m_strRedialCallerId = m_hSTMLCtl.CallGetCallerID(hCallHandle);
				m_strRedialCallerIdName = m_hSTMLCtl.CallGetCallerIDName(hCallHandle);
				m_nRedialLineId = (int)Params[1];
			}

			// The handle is cast to uint, so a negative handle wraps to a large unsigned value.
			manageCallEvents((uint)hCallHandle, nState);
		}

		/// <summary>
		/// Copies the request id, result and two parameters out of Params; no shared state is
		/// changed.
		/// </summary>
		public static void ProcessRequestComplete(object[] Params)
		{
			int nRequestId;
			int nRequestResult;
			int nParam1;
			int nParam2;
			nRequestId = (int)Params[1];
			nRequestResult = (int)Params[2];
			nParam1 = (int)Params[3];
			nParam2 = (int)Params[4];
		}

		public static bool getSFConnectedStatus()
		{
			return ms_boConnected;
		}
		
		/// <summary>
		/// Precondition: the call list is not null. A call object not yet in the list while two or
		/// more calls are tracked is taken as a conference. Example: with calls 11 and 12 tracked,
		/// an event for 30 tags both with conference 30, while an event for 12 changes nothing.
		/// </summary>
		private static void onHoldPendConfEvntRcvd(uint f_dwCallObj)
		{
			CShoretelCall hShoretelCall = null;
			int nIndex = 0;
			int nListSize = 0;
			bool boIsConCallIdNew = true;
			nListSize = ms_hlstShoretelCall.Count;
			for (nIndex = 0; nIndex < nListSize; ++nIndex)
			{
				hShoretelCall = ms_hlstShoretelCall[nIndex];
				if (hShoretelCall.getShoretelCallID() == (int)f_dwCallObj)
				{
					boIsConCallIdNew = false;
					break;
				}
			}

			if (boIsConCallIdNew && nListSize >= 2)
			{
				m_nConferenceID = (int)f_dwCallObj;
				for (nIndex = 0; nIndex < nListSize; ++nIndex)
				{
					hShoretelCall = ms_hlstShoretelCall[nIndex];
					hShoretelCall.m_nConferenceID = (int)f_dwCallObj;
					hShoretelCall.m_boConferenceCall = true;
				}
			}
		}

		/// <summary>
		/// The flag is stored before the listener is notified. The listener object must be an
		/// ISFEventListener, or the cast throws. On false, disconnect clears the user name and
		/// SF_OFFLINE is sent. On true, SF_ONLINE is sent, then the user name and the window handle
		/// are looked up.
		/// </summary>
		public static void setSFConnectedStatus(bool f_bValue)
		{
			ISFEventListener hSFEventListener = null;
			hSFEventListener = (ISFEventListener)m_hSFEventListener;
			ms_boConnected = f_bValue;
			ISFEventListener hListener = null;
			CShoretelImpl hShoretelImpl = null;

			switch (f_bValue)
			{
				case false:
					{
						hShoretelImpl = CShoretelImpl.getInstance(m_hSFEventListener, m_hStrSoftPhoneID);
						hShoretelImpl.disconnect();
						hSFEventListener.handleSFEvents(SFEvents.SF_OFFLINE, m_hStrSoftPhoneID);
						break;
					}

				case true:
					{
						hListener = (ISFEventListener)m_hSFEventListener;
						hListener.handleSFEvents(SFEvents.SF_ONLINE, m_hStrSoftPhoneID);
						writeToLog("DalvoZa::CShoretelImpl::setSFConnectedStatus", "---> User logged in into Shoretel softphone and call to lineOpen() succeeded");

						ExtractLoggedInUserName();

						GetShoreTelWindowHandle();
						break;
					}
			}
		}

		/// <summary>
		/// Each line overwrites m_strUsername, so the address of the last line wins. With zero
		/// lines, the previous name is kept.
		/// </summary>
		private static void ExtractLoggedInUserName()
		{
			int i;
			int[] lines = null;
			int lineCount;
			string lineAddress = null;

			lineCount = m_hSTMLCtl.GetLineCount();

			if (lineCount > 0)
			{
				Console.WriteLine("Registered to ShoreTel Communicator SP");

				// GetLines replaces this array, and the loop runs over that array's length rather
				// than lineCount.
				lines = new int[lineCount];

				lines = (int[])m_hSTMLCtl.GetLines();

				for (i = 0; i < lines.Length; i++)
				{
					int lineDevID = (int)lines.GetValue(i);

					lineAddress = m_hSTMLCtl.LineGetAddress(lineDevID);

					m_strUsername = lineAddress;
				}
			}
		}

		public virtual bool dial()
		{
			return false;
		}

		/// <summary>
		/// With no disconnected call since start, the redial fields are still null and the line is
		/// 0. Any non-negative result from LineMakeCall counts as success.
		/// </summary>
		public virtual bool redial(ref string f_StrRedialUser)
		{
			writeToLog("DalvoZa::CShoretelImpl::redial", "redial()");
			bool boDialSuccess;
			int nMakeOutcallResult = 0;
			// The out value is the redial target captured at disconnect.
			f_StrRedialUser = m_strRedialCalledId;
			nMakeOutcallResult = m_hSTMLCtl.LineMakeCall(m_nRedialLineId, m_strRedialCalledId, m_strRedialCallerId, m_strRedialCallerIdName, 1);
			if (nMakeOutcallResult >= 0)
			{
				writeToLog("DalvoZa::CShoretelImpl::redial", "redial() -  SUCCEED");
				boDialSuccess = true;
			}
			else
			{
				writeToLog("DalvoZa::CShoretelImpl::redial", "redial() - FAILED");
				boDialSuccess = false;
			}
			return boDialSuccess;
		}

		/// <summary>
		/// Only clears the cached user name. It leaves the control alone and always reports
		/// success.
		/// </summary>
		public virtual bool disconnect()
		{
			writeToLog("DalvoZa::CShoretelImpl::disconnect", "Start");
			if (null != m_strUsername)
			{
				m_strUsername = null;
			}
			return true;
		}

		public virtual string getID()
		{
			return m_hStrSoftPhoneID;
		}

		public virtual bool setAudioInOut(string f_hStrAudioIn, string f_hStrAudioOut)
		{
			return false;
		}

		public virtual bool onHook()
		{
			return true;
		}

		public virtual bool getMuteStatus()
		{
			bool boIsMuteEnabled;
			int nPrivilege = 42;
			// The mute state muteCall last gave the calls, so that the headset's unmute reaches them.
			boIsMuteEnabled = m_bMuteStatus;

			return boIsMuteEnabled;
		}

		public virtual bool isSupportedSoftphone()
		{
			return true;
		}

		public virtual int getVendorSoftphoneID()
		{
			return 0;
		}

		public virtual void setCapabilities(int f_nSFCaps)
		{
			return;
		}

		/// <summary>
		/// Messages are dropped silently until a log manager exists, and also when either argument
		/// is null. Written form: "Call - function: message".
		/// </summary>
		private static void writeToLog(String f_hStrFuncnName, String f_hStrMessage)
		{
			string hStrCombinedMsg = null;
			if (null == ms_hLogManager)
			{
				return;
			}

			if (null != f_hStrFuncnName && null != f_hStrMessage)
			{
				hStrCombinedMsg = "";
				hStrCombinedMsg = string.Format("Call - {0}: {1}", f_hStrFuncnName, f_hStrMessage);
				ms_hLogManager.writeLog(LogTypes.INFORMATION, hStrCombinedMsg);
			}
		}

		public virtual bool isRedialNotSupported()
		{
			return false;
		}

		/// <summary>
		/// The attribute allows corrupted-state exceptions from native code to be handled in this
		/// method. The finally block runs base.Dispose even when releaseResources throws. The
		/// finalizer path skips releaseResources and disposes only the base form.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool f_boDisposing)
		{
			if (f_boDisposing)
			{
				try
				{ releaseResources(); }

				finally { base.Dispose(true); }
			}
			else
			{
				base.Dispose(false);
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private bool IsShoreTellInstalled()
		{
			RegistryKey hRegistryKeyCommon = null;
			RegistryKey hShoreLcsRegKey = null;

			RegistryKey hShoreLcsRegKey64 = null;
			string hStrMsg = null;
			string hStrRegKeyName = null;
			bool boIsShoreTelInstalled = false;
			/* Try to read shoretel  product key from InstallState registry*/
			writeToLog("DalvoZa::CShoretelImpl::IsShoreTellInstalled", "Start");
			boIsShoreTelInstalled = false;
			hRegistryKeyCommon = null;
			hStrMsg = null;
			hShoreLcsRegKey = null;
			hStrRegKeyName = null;
			hShoreLcsRegKey64 = null;
			try
			{
				hRegistryKeyCommon = Microsoft.Win32.Registry.LocalMachine;

				hShoreLcsRegKey = hRegistryKeyCommon.OpenSubKey(SHORETEL_INSTALLED_REGISTRY_KEY_32_bit);

				hShoreLcsRegKey64 = hRegistryKeyCommon.OpenSubKey(SHORETEL_INSTALLED_REGISTRY_KEY_64_bit);

				if (null != hShoreLcsRegKey || null != hShoreLcsRegKey64)
				{
					boIsShoreTelInstalled = true;
					writeToLog("DalvoZa::CShoretelImpl::IsShoreTellInstalled", "ShoreTell is installed.");
				}
				else
				{
					boIsShoreTelInstalled = false;
					writeToLog("DalvoZa::CShoretelImpl::IsShoreTellInstalled", "ShoreTell is not installed.");
				}
			}
			catch(Exception e)
			{
				writeToLog("DalvoZa::CShoretelImpl::IsShoreTellInstalled", string.Format("Error: {0}", e.Message));
				((ISFEventListener)m_hSFEventListener).insertAzureTableData(true, "DalvoZa::CShoretelImpl::IsShoreTellInstalled", string.Format("Error: {0}", e.Message));
			}
			finally
			{

				if (null != hShoreLcsRegKey)
				{
					hShoreLcsRegKey.Close();
				}
				if(null != hShoreLcsRegKey64)
				{
					hShoreLcsRegKey64.Close();
				}
				if (null != hRegistryKeyCommon)
				{
					hRegistryKeyCommon.Close();
				}
			}
			writeToLog("DalvoZa::CShoretelImpl::IsShoreTellInstalled", "End");
			return boIsShoreTelInstalled;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private static bool IsShortelRunningInThisSession()
		{
			int nProcessId;
			Process[] hProcessArray = null;
			Process[] ahArrayHandle = null;
			bool boIsShortelRunningInThisSession = false;
			Process hProcessHandle = null;
			ahArrayHandle = Process.GetProcessesByName("ShoreTel");
			int nCurrentSession = Process.GetCurrentProcess().SessionId;
			hProcessArray = ahArrayHandle;
			for (nProcessId = 0; nProcessId < hProcessArray.Length; ++nProcessId)
			{
				hProcessHandle = hProcessArray[nProcessId];
				if (hProcessHandle.SessionId == nCurrentSession && ahArrayHandle.Length >= 1)
				{
					boIsShortelRunningInThisSession = true;
					break;
				}
				boIsShortelRunningInThisSession = false;
			}
			return boIsShortelRunningInThisSession;
		}

		/// <summary>
		/// Turns on verbose file logging in the control. The format string joins the local
		/// application-data folder, the two constants and "\Logs" with no separators, so any
		/// backslash between the first three parts must come from the constants themselves. The log
		/// file name is then added after a backslash.
		/// </summary>
		private static void InitSoftPhoneLogging()
		{
			object[] Params;
			string hStrLogFile;
			string hStrHighLevelLogFolder;
			string hStrLogFullPath = null;
			hStrHighLevelLogFolder = null;
			hStrLogFile = null;
			m_hSTMLCtl.LogFile = true;
			m_hSTMLCtl.LogLevel = ControlLogLevel.LL_VERBOSE;
			hStrHighLevelLogFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
			Params = new object[4];
			Params[0] = hStrHighLevelLogFolder;
			Params[1] = CAppUpdateStrings.HSU_UPDATE_INFO_COMMON_FOLDER;
			Params[2] = CHeadSetupStrings.PELTEZA_APP_TITLE;
			Params[3] = "\\Logs";
			hStrHighLevelLogFolder = string.Format("{0}{1}{2}{3}", Params);
			hStrLogFullPath = hStrHighLevelLogFolder + @"\" + ShoretelLogFile;
			m_hSTMLCtl.LogFileName = hStrLogFullPath;
			m_hSTMLCtl.AppLog(ControlLogLevel.LL_VERBOSE, "High Level Logs ");
		}

	}
}
