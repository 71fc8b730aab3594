using System;
using System.Collections.Generic;
using System.Diagnostics;
using SFAdapterInterface;
using STMLCONTROLLib;
using ZaldaLin;
using RalteRia;
using ZendeLio;

namespace DalvoZa
{
	public partial class CShoretelImpl
	{
		/// <summary>
		/// ProgId of the STML control (type library STMLCONTROLLib, coclass Ctl).
		/// </summary>
		private const string STML_CONTROL_PROGID = "STMLControl.Ctl";

		/// <summary>
		/// Creates the STML control, hooks its EventReady event and connects. Only getInstance
		/// calls it, once.
		/// </summary>
		private CShoretelImpl(object f_hSFEventListener, String f_hStrSoftPhoneID)
		{
			bool boInitialized = false;
			try
			{
				ms_hLogManager = new CLogManager("Shoretel");
				writeToLog("DalvoZa::CShoretelImpl::CShoretelImpl", "Start");

				m_hSFEventListener = f_hSFEventListener;
				m_hStrSoftPhoneID = f_hStrSoftPhoneID;
				ms_hlstShoretelCall = new List<CShoretelCall>();
				ms_boConnected = false;
				m_bMuteStatus = false;
				m_bShoreTellInstalled = IsShoreTellInstalled();

				try
				{
					m_hSTMLCtl = (STMLCONTROLLib.Ctl)Microsoft.VisualBasic.Interaction.CreateObject(STML_CONTROL_PROGID, "");
					// The event only says that events are queued; EventReady pulls them from the
					// control.
					m_hSTMLCtl.EventReady += new _ICtlEvents_EventReadyEventHandler(EventReady);
					writeToLog("DalvoZa::CShoretelImpl::CShoretelImpl", "STML control created");
				}
				catch (Exception e)
				{
					// Without the control (ShoreTel not installed) the adapter stays offline and
					// connect() reports false.
					m_hSTMLCtl = null;
					writeToLog("DalvoZa::CShoretelImpl::CShoretelImpl", string.Format("STML control not created: {0}", e.Message));
				}

				connect();

				writeToLog("DalvoZa::CShoretelImpl::CShoretelImpl", "End");
				boInitialized = true;
			}
			finally
			{
				// A half-built adapter releases its window before the exception reaches the caller.
				if (!boInitialized)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Initializes the control (once) with its log, then opens the lines it already has: the
		/// first one in service while ShoreTel runs in this session brings the softphone online.
		/// Later lines and changes arrive as line-state events.
		/// </summary>
		public virtual bool connect()
		{
			writeToLog("DalvoZa::CShoretelImpl::connect", "Start");
			if (null == m_hSTMLCtl)
			{
				writeToLog("DalvoZa::CShoretelImpl::connect", "No STML control");
				return false;
			}

			if (!m_hSTMLCtl.IsInitialized())
			{
				InitSoftPhoneLogging();
				TAPIError eResult = m_hSTMLCtl.Initialize();
				if (TAPIError.STMLERR_OK != eResult)
				{
					writeToLog("DalvoZa::CShoretelImpl::connect", string.Format("Initialize failed: {0}", eResult));
					return false;
				}
				writeToLog("DalvoZa::CShoretelImpl::connect", "STML control initialized");
			}

			// With no listener there is nobody to tell; the line events bring the state later.
			if (!ms_boConnected && null != m_hSFEventListener && 0 < m_hSTMLCtl.GetLineCount())
			{
				int[] lines = (int[])m_hSTMLCtl.GetLines();
				for (int i = 0; null != lines && i < lines.Length; i++)
				{
					if (TAPIError.STMLERR_OK == m_hSTMLCtl.LineOpen(lines[i])
						&& m_hSTMLCtl.LineIsConnectedInService(lines[i])
						&& IsShortelRunningInThisSession())
					{
						m_nLineId = lines[i];
						setSFConnectedStatus(true);
						break;
					}
				}
			}

			writeToLog("DalvoZa::CShoretelImpl::connect", "End");
			return true;
		}

		/// <summary>
		/// The adapter keeps no error of its own: each request reports its failure in its result.
		/// </summary>
		public virtual SF_ERROR getLastError()
		{
			return SF_ERROR.SF_SUCCESS;
		}

		/// <summary>
		/// Mutes or unmutes the calls that are talking (a conference through its conference ID);
		/// held calls keep their own state. The state is kept when a call took it.
		/// </summary>
		public virtual bool muteCall(bool f_bMuteStatus)
		{
			writeToLog("DalvoZa::CShoretelImpl::muteCall", string.Format("Start: {0}", f_bMuteStatus));
			bool boMuted = false;
			if (null != ms_hlstShoretelCall)
			{
				foreach (CShoretelCall hShoretelCall in ms_hlstShoretelCall)
				{
					if (CallState.CALL_ACTIVE == hShoretelCall.getCallState() && hShoretelCall.mute(f_bMuteStatus))
					{
						boMuted = true;
					}
				}
			}
			if (boMuted)
			{
				m_bMuteStatus = f_bMuteStatus;
			}
			writeToLog("DalvoZa::CShoretelImpl::muteCall", boMuted ? "SUCCEED" : "FAILED");
			return boMuted;
		}

		/// <summary>
		/// The headset went off hook with no call: a call with no number is made on the line in
		/// service, which gives dial tone; its call events then report it as an outgoing call.
		/// </summary>
		public virtual bool offHook()
		{
			writeToLog("DalvoZa::CShoretelImpl::offHook", "Start");
			if (null == m_hSTMLCtl || !ms_boConnected)
			{
				writeToLog("DalvoZa::CShoretelImpl::offHook", "ShoreTel is not online");
				return false;
			}
			// A negative result from LineMakeCall counts as failure, as in redial().
			int nMakeCallResult = m_hSTMLCtl.LineMakeCall(m_nLineId, string.Empty, string.Empty, string.Empty, 0);
			writeToLog("DalvoZa::CShoretelImpl::offHook", string.Format("LineMakeCall: {0}", nMakeCallResult));
			return nMakeCallResult >= 0;
		}

		/// <summary>
		/// The line is gone: every call is reported ended and dropped from the list.
		/// </summary>
		private static void RemoveAllCalls()
		{
			writeToLog("DalvoZa::CShoretelImpl::RemoveAllCalls", "Start");
			if (null == ms_hlstShoretelCall)
			{
				return;
			}
			// A copy is walked, because ending a call removes it from the list.
			foreach (CShoretelCall hShoretelCall in new List<CShoretelCall>(ms_hlstShoretelCall))
			{
				endCallObject(hShoretelCall);
			}
			writeToLog("DalvoZa::CShoretelImpl::RemoveAllCalls", "End");
		}

		/// <summary>
		/// Keeps the call objects in step with a call-state event: creates a call when it first
		/// rings or is dialled, updates it on answer, hold and resume, removes it when it is
		/// gone, and tells the listener of each change.
		/// </summary>
		private static void manageCallEvents(uint f_dwCallObj, TAPICallState f_eCallState)
		{
			writeToLog("DalvoZa::CShoretelImpl::manageCallEvents", string.Format("Call {0}: {1}", f_dwCallObj, f_eCallState));
			if (null == ms_hlstShoretelCall)
			{
				return;
			}

			// A qualified state (connected far end answered, hold silent monitor...) carries bits
			// above 0x8000 over its basic state, which is the one that counts here.
			TAPICallState eBasicState = (TAPICallState)((int)f_eCallState & 0xFFFF);
			int nCallId = (int)f_dwCallObj;
			CShoretelCall hShoretelCall = getShoretelCall(nCallId);

			// The conference's own call carries the state of all its members.
			if (null == hShoretelCall && 0 != m_nConferenceID && nCallId == m_nConferenceID)
			{
				manageConferenceEvents(eBasicState);
				return;
			}

			switch (eBasicState)
			{
				case TAPICallState.tcsOffering:
				case TAPICallState.tcsAccepted:
					{
						if (null == hShoretelCall)
						{
							hShoretelCall = addCall(nCallId, false, CallState.CALL_RINGING_STATE);
							notifyCallEvent(SFCallEvents.CALL_INCOMING, hShoretelCall);
						}
						break;
					}

				case TAPICallState.tcsDialtone:
				case TAPICallState.tcsDialing:
				case TAPICallState.tcsProceeding:
				case TAPICallState.tcsRingback:
				case TAPICallState.tcsBusy:
				case TAPICallState.tcsSpecialInfo:
					{
						if (null == hShoretelCall)
						{
							hShoretelCall = addCall(nCallId, true, CallState.CALL_INITIATED);
							notifyCallEvent(SFCallEvents.CALL_OUTGOING, hShoretelCall);
						}
						break;
					}

				case TAPICallState.tcsConnected:
				case TAPICallState.tcsConferenced:
					{
						// A call first seen connected (answered at the desk phone, picked up) is
						// reported with its direction, then answered.
						if (null == hShoretelCall)
						{
							bool boIsOutgoing = !m_hSTMLCtl.CallIsInbound(nCallId);
							hShoretelCall = addCall(nCallId, boIsOutgoing, CallState.CALL_ACTIVE);
							notifyCallEvent(boIsOutgoing ? SFCallEvents.CALL_OUTGOING : SFCallEvents.CALL_INCOMING, hShoretelCall);
						}
						setCallActive(hShoretelCall);
						break;
					}

				case TAPICallState.tcsOnhold:
				case TAPICallState.tcsOnholdPendConf:
				case TAPICallState.tcsOnholdPendTransf:
					{
						if (TAPICallState.tcsOnholdPendConf == eBasicState)
						{
							onHoldPendConfEvntRcvd(f_dwCallObj);
						}
						if (null != hShoretelCall)
						{
							setCallOnHold(hShoretelCall);
						}
						break;
					}

				case TAPICallState.tcsDisconnected:
				case TAPICallState.tcsIdle:
					{
						if (null != hShoretelCall)
						{
							endCallObject(hShoretelCall);
						}
						break;
					}
			}
		}

		/// <summary>
		/// A state of the conference's own call applies to every call tagged with its ID.
		/// </summary>
		private static void manageConferenceEvents(TAPICallState f_eBasicState)
		{
			int nConferenceID = m_nConferenceID;
			List<CShoretelCall> hlstMembers = ms_hlstShoretelCall.FindAll(hCall => hCall.m_nConferenceID == nConferenceID);

			switch (f_eBasicState)
			{
				case TAPICallState.tcsConnected:
					{
						CShoretelCall.m_bConferenceOnHold = false;
						foreach (CShoretelCall hShoretelCall in hlstMembers)
						{
							setCallActive(hShoretelCall);
						}
						break;
					}

				case TAPICallState.tcsOnhold:
					{
						CShoretelCall.m_bConferenceOnHold = true;
						foreach (CShoretelCall hShoretelCall in hlstMembers)
						{
							setCallOnHold(hShoretelCall);
						}
						break;
					}

				case TAPICallState.tcsDisconnected:
				case TAPICallState.tcsIdle:
					{
						foreach (CShoretelCall hShoretelCall in hlstMembers)
						{
							endCallObject(hShoretelCall);
						}
						m_nConferenceID = 0;
						CShoretelCall.m_bConferenceOnHold = false;
						CShoretelCall.m_bConferenceCallMuted = false;
						break;
					}
			}
		}

		/// <summary>
		/// Returns the call object of this control call ID, or null.
		/// </summary>
		private static CShoretelCall getShoretelCall(int f_nCallId)
		{
			foreach (CShoretelCall hShoretelCall in ms_hlstShoretelCall)
			{
				if (hShoretelCall.getShoretelCallID() == f_nCallId)
				{
					return hShoretelCall;
				}
			}
			return null;
		}

		/// <summary>
		/// Creates a call object and adds it to the list. The far party is the caller of an
		/// incoming call and the called party of an outgoing one, by name when the control has one.
		/// </summary>
		private static CShoretelCall addCall(int f_nCallId, bool f_boIsOutgoing, CallState f_eCallState)
		{
			string hStrRemoteUser = f_boIsOutgoing ? ms_strCalledIDName : ms_strCallerIDName;
			if (string.IsNullOrEmpty(hStrRemoteUser))
			{
				// ms_strCalledID is refreshed only on connect, so the number is read here.
				hStrRemoteUser = f_boIsOutgoing ? m_hSTMLCtl.CallGetCalledID(f_nCallId) : ms_strCallerID;
			}
			// A new call starts unmuted in the softphone.
			CShoretelCall hShoretelCall = new CShoretelCall(f_nCallId, m_hStrSoftPhoneID, hStrRemoteUser,
				f_boIsOutgoing, f_eCallState, m_hSTMLCtl, false);
			ms_hlstShoretelCall.Add(hShoretelCall);
			writeToLog("DalvoZa::CShoretelImpl::addCall", string.Format("Call {0} added, outgoing: {1}", f_nCallId, f_boIsOutgoing));
			return hShoretelCall;
		}

		/// <summary>
		/// The call talks: answered, or resumed when it was held.
		/// </summary>
		private static void setCallActive(CShoretelCall f_hShoretelCall)
		{
			SFCallEvents eCallEvent = SFCallEvents.SFCALLEVENT_CALL_ACCEPTED;
			if (SFCallEvents.CALL_HOLD == f_hShoretelCall.getCallEvent())
			{
				eCallEvent = SFCallEvents.CALL_ACTIVE;
			}
			f_hShoretelCall.setCallState(CallState.CALL_ACTIVE);
			f_hShoretelCall.m_bIscallOnHold = false;
			notifyCallEvent(eCallEvent, f_hShoretelCall);
		}

		/// <summary>
		/// The call is held; the listener keeps its ID so that the headset can resume it.
		/// </summary>
		private static void setCallOnHold(CShoretelCall f_hShoretelCall)
		{
			f_hShoretelCall.setCallState(CallState.CALL_ON_HOLD);
			f_hShoretelCall.m_bIscallOnHold = true;
			ISFEventListener hSFEventListener = m_hSFEventListener as ISFEventListener;
			if (SFCallEvents.CALL_HOLD != f_hShoretelCall.getCallEvent() && null != hSFEventListener)
			{
				hSFEventListener.SaveLastHeldCallID(f_hShoretelCall.getShoretelCallID());
			}
			notifyCallEvent(SFCallEvents.CALL_HOLD, f_hShoretelCall);
		}

		/// <summary>
		/// The call is gone: a call dropped from the headset while ringing was rejected, an
		/// outgoing call never answered was cancelled, any other ended. The listener is told
		/// before the state changes, and the call leaves the list. With no call left, the mute
		/// and conference state are cleared.
		/// </summary>
		private static void endCallObject(CShoretelCall f_hShoretelCall)
		{
			SFCallEvents eCallEvent = SFCallEvents.SFCALLEVENT_CALL_ENDED;
			if (CallState.CALL_WAITING_USER_INPUT == f_hShoretelCall.getCallState())
			{
				eCallEvent = SFCallEvents.SFCALLEVENT_CALL_REJECTED;
			}
			else if (f_hShoretelCall.m_boIsOutgoing && SFCallEvents.CALL_OUTGOING == f_hShoretelCall.getCallEvent())
			{
				eCallEvent = SFCallEvents.SFCALLEVENT_CALL_CANCELED;
			}
			notifyCallEvent(eCallEvent, f_hShoretelCall);
			f_hShoretelCall.setCallState(CallState.CALL_ENDED_STATE);
			ms_hlstShoretelCall.Remove(f_hShoretelCall);

			if (0 == ms_hlstShoretelCall.Count)
			{
				m_bMuteStatus = false;
				m_nConferenceID = 0;
				CShoretelCall.m_bConferenceOnHold = false;
				CShoretelCall.m_bConferenceCallMuted = false;
			}
		}

		/// <summary>
		/// Tells the listener of a call event. The control repeats a state (a connected call
		/// turning far-end answered...), so the same event twice in a row for a call is told once.
		/// </summary>
		private static void notifyCallEvent(SFCallEvents f_eCallEvent, CShoretelCall f_hShoretelCall)
		{
			if (f_eCallEvent == f_hShoretelCall.getCallEvent())
			{
				return;
			}
			f_hShoretelCall.setCallEvent(f_eCallEvent);

			ISFEventListener hSFEventListener = m_hSFEventListener as ISFEventListener;
			if (null == hSFEventListener)
			{
				writeToLog("DalvoZa::CShoretelImpl::notifyCallEvent", "No listener to notify");
				return;
			}
			writeToLog("DalvoZa::CShoretelImpl::notifyCallEvent", string.Format("Call {0}: {1}", f_hShoretelCall.getShoretelCallID(), f_eCallEvent));
			hSFEventListener.handleCallEvents(f_eCallEvent, f_hShoretelCall);
		}

		/// <summary>
		/// Finds the main window of the ShoreTel process in this session, the Communicator's own
		/// window by its title when there is one, and keeps it in m_hShoretelProcessHandle.
		/// </summary>
		private static IntPtr GetShoreTelWindowHandle()
		{
			writeToLog("DalvoZa::CShoretelImpl::GetShoreTelWindowHandle", "Start");
			m_hShoretelProcessHandle = IntPtr.Zero;
			try
			{
				int nCurrentSession = Process.GetCurrentProcess().SessionId;
				foreach (Process hProcess in Process.GetProcessesByName("ShoreTel"))
				{
					if (hProcess.SessionId != nCurrentSession || IntPtr.Zero == hProcess.MainWindowHandle)
					{
						continue;
					}
					m_hShoretelProcessHandle = hProcess.MainWindowHandle;
					if (hProcess.MainWindowTitle.StartsWith(m_strWindowTitle))
					{
						break;
					}
				}
			}
			catch (Exception e)
			{
				// The process may exit while it is read; the handle found so far is kept.
				writeToLog("DalvoZa::CShoretelImpl::GetShoreTelWindowHandle", string.Format("Error: {0}", e.Message));
			}
			writeToLog("DalvoZa::CShoretelImpl::GetShoreTelWindowHandle", string.Format("Window handle: {0}", m_hShoretelProcessHandle));
			return m_hShoretelProcessHandle;
		}
	}
}
