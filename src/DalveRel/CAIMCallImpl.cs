/*
 * Represents one call for a plugin window and turns call actions into window messages. The
 * constructor records the call id, softphone id and direction and sets an initial state: ringing
 * for a normal call, active for a conference call. acceptCall, rejectCall and endCall do not
 * change the stored state. Each one posts a message carrying the call id to the plugin window and
 * returns whether a live window was there to receive it. State changes come in through
 * setCallState, which maps a secondary session state to a CallState and logs the result.
 */
namespace DalveRel
{
	using System;
	using System.Linq;
	using SeldeTo;
	using ZaldaLin;
	using RalteRia;
	using SyveDorDefs;
	using Interop = SyveDor.NativeMethods;

	/** @brief Class provides implementation of AIM call object, to handle call actions.
	* Implements the ICall interface. Has an Virtual Dispose method which
	* will class when the object is not being used.
	**/
	public partial class CAIMCallImpl : ICall,System.IDisposable
	{
		/// <summary>
		/// These message ids are passed as the message argument of PostMessageW. The call id goes
		/// in the wParam and the lParam is always 0.
		/// </summary>
		private const uint UM_PELTEZA_APP_ACCEPT_CALL = 1027;
		private const uint UM_PELTEZA_APP_REJECT_CALL = 1028;
		private const uint UM_PELTEZA_APP_END_CALL = 1029;

		/// <summary>
		/// Sent to the plugin as a uint, so a negative id is reinterpreted; for example, -1 arrives
		/// as 4294967295.
		/// </summary>
		private int	m_lCallIdentifier;
		private SFCallEvents m_eCallDirection;
		private bool m_boCallOnHold;
		private CallState m_eCallState;
		/// <summary>
		/// Static and shared by all instances, and each constructor overwrites it. Actions on any
		/// instance therefore post to the window handle given to the most recently constructed
		/// call.
		/// </summary>
		private static IntPtr ms_hWndPlugin;
		/// <summary>
		/// Also static despite its m_ prefix, so the last constructor's log manager is used for the
		/// logging of every instance.
		/// </summary>
		private static CLogManager m_hLogManager;
		private bool m_boConfCall;
		private string m_hStrSoftPhoneID;

		/* @brief Class provides implementation of AIM call object, to handle call actions.
		* Sets the Call Identifier, call direction and status of the call.			
		**/
		public CAIMCallImpl(IntPtr f_hWndPlugin, 
				int f_lCallIdentifier,
				string f_hStrSoftPhoneID, 
				AIMCallDirection f_eCallDirection,
				CLogManager f_hLogManager,
				bool f_boConfCall)
		{
			// Assigned before the first writeToLog so that the "Start" entry is written through
			// the log manager passed in.
			m_hLogManager = f_hLogManager;
			writeToLog("DalveRel::CAIMCallImpl::CAIMCallImpl", "Start", f_lCallIdentifier);
			ms_hWndPlugin = f_hWndPlugin;
			m_lCallIdentifier = f_lCallIdentifier;
			m_hStrSoftPhoneID = f_hStrSoftPhoneID;
			// Only the incoming value maps to CALL_INCOMING; every other direction value becomes
			// CALL_OUTGOING.
			if (f_eCallDirection == AIMCallDirection.AIMCallDirection_CallIncoming)
			{
				m_eCallDirection = SFCallEvents.CALL_INCOMING;
			}
			else
			{
				m_eCallDirection = SFCallEvents.CALL_OUTGOING;
			}
			/* The first state is set here for interoperability when a call moves from an AIM call (CS) while a
			non AIM call (IMS) is handled at the same time.*/
			if (f_boConfCall == false)
			{
				writeToLog("DalveRel::CAIMCallImpl::CAIMCallImpl", "Call State: Ringing", m_lCallIdentifier);
				setCallState(AIMSecondarySessionStates.AIMSecondarySessionState_Ringing);
			}
			else
			{
				writeToLog("DalveRel::CAIMCallImpl::CAIMCallImpl", "Call State: Conference Active", m_lCallIdentifier);
				setCallState(AIMSecondarySessionStates.AIMSecondarySessionState_Active);
			}
			// Stored after the initial state is chosen; setCallState does not read this flag, so
			// the order does not affect the state.
			m_boConfCall = f_boConfCall;
			writeToLog("DalveRel::CAIMCallImpl::CAIMCallImpl", "End", m_lCallIdentifier);
		}

		/// <summary>
		/// Function accepts the call when triggered by remote app.
		/// </summary>
		public virtual bool acceptCall()
		{
			bool boStatus;
			writeToLog("DalveRel::CAIMCallImpl::acceptCall", "Start", m_lCallIdentifier);

			// The handle must be non-zero and still identify an existing window. Otherwise nothing
			// is posted and false is returned.
			if (ms_hWndPlugin != IntPtr.Zero && Interop.IsWindow(ms_hWndPlugin) != 0)
			{
				// PostMessageW queues the message and returns without waiting. Its result is
				// ignored, so true means only that the window check passed, not that the plugin
				// acted.
				Interop.PostMessageW(ms_hWndPlugin,
					UM_PELTEZA_APP_ACCEPT_CALL,
					(uint)m_lCallIdentifier,
					0);
				writeToLog("DalveRel::CAIMCallImpl::acceptCall", "UM_PELTEZA_APP_ACCEPT_CALL - Message Posted", m_lCallIdentifier);
				boStatus = true;
			}
			else
			{
				writeToLog("DalveRel::CAIMCallImpl::acceptCall", "Ending as function not executed", m_lCallIdentifier);
				boStatus = false;
			}
			return boStatus;
		}

		/// <summary>
		/// Works like acceptCall but posts the end-call message; returns false when the plugin
		/// window is missing or gone.
		/// </summary>
		public virtual bool endCall()
		{
			bool boStatus;
			writeToLog("DalveRel::CAIMCallImpl::endCall", "Start", m_lCallIdentifier);
			if (ms_hWndPlugin != IntPtr.Zero && Interop.IsWindow(ms_hWndPlugin) != 0)
			{
				Interop.PostMessageW(ms_hWndPlugin,
					UM_PELTEZA_APP_END_CALL,
					(uint)m_lCallIdentifier,
					0);
				writeToLog("DalveRel::CAIMCallImpl::endCall", "Posted message: UM_PELTEZA_APP_END_CALL", m_lCallIdentifier);
				boStatus = true;
			}
			else
			{
				writeToLog("DalveRel::CAIMCallImpl::endCall", "Ending as error in function", m_lCallIdentifier);
				boStatus = false;
			}
			return boStatus;
		}

		/// <summary>
		/// Works like acceptCall but posts the reject-call message with the same window check and
		/// return rule.
		/// </summary>
		public virtual bool rejectCall()
		{
			bool boStatus;
			writeToLog("DalveRel::CAIMCallImpl::rejectCall", "Start", m_lCallIdentifier);

			if (ms_hWndPlugin != IntPtr.Zero && Interop.IsWindow(ms_hWndPlugin) != 0)
			{
				Interop.PostMessageW(ms_hWndPlugin,
						UM_PELTEZA_APP_REJECT_CALL,
						(uint)m_lCallIdentifier,
						0);
				writeToLog("DalveRel::CAIMCallImpl::rejectCall", "Posting message = UM_PELTEZA_APP_REJECT_CALL", m_lCallIdentifier);
				boStatus = true;
			}
			else
			{
				writeToLog("DalveRel::CAIMCallImpl::rejectCall", "Ending as error in function", m_lCallIdentifier);
				boStatus = false;
			}
			return boStatus;
		}
		public virtual bool setVolume()
		{

			return false;
		}

		public virtual string getSoftphoneID()
		{
			return m_hStrSoftPhoneID;
		}

		public virtual bool hold(bool f_bHold)
		{
			return false;
		}

		/// <summary>
		/// A switch maps each known secondary session state to one CallState. Any value not listed,
		/// including an integer outside the enum, gives CALL_UNKNOWN_STATE. The log line names the
		/// state that was stored.
		/// </summary>
		public void setCallState(AIMSecondarySessionStates f_eCallState)
		{
			string stLogText = null;
			writeToLog("DalveRel::CAIMCallImpl::setCallState", "Start", m_lCallIdentifier);
			stLogText = "";
			stLogText = "Setting state as ";
			switch (f_eCallState)
			{
				case AIMSecondarySessionStates.AIMSecondarySessionState_Ringing:
					m_eCallState = CallState.CALL_RINGING_STATE;
					stLogText = stLogText + "CALL_RINGING_STATE";
					break;
				case AIMSecondarySessionStates.AIMSecondarySessionState_Active:
					m_eCallState = CallState.AIM_SEC_STATE_CALL_ACTIVE;
					stLogText = stLogText + "AIM_SEC_STATE_CALL_ACTIVE";
					break;
				case AIMSecondarySessionStates.AIMSecondarySessionState_Rejected:
					m_eCallState = CallState.CALL_REJECTED_STATE;
					stLogText = stLogText + "CALL_REJECTED_STATE";
					break;
				case AIMSecondarySessionStates.AIMSecondarySessionState_Ended:
					m_eCallState = CallState.CALL_ENDED_STATE;
					stLogText = stLogText + "CALL_ENDED_STATE";
					break;
				case AIMSecondarySessionStates.AIMSecondarySessionState_Hold:
					m_eCallState = CallState.CALL_HOLD_STATE;
					stLogText = stLogText + "CALL_HOLD_STATE";
					break;
				case AIMSecondarySessionStates.AIMSecondarySessionState_Resumed:
					m_eCallState = CallState.CALL_RESUMED_STATE;
					stLogText = stLogText + "CALL_RESUMED_STATE";
					break;
				case AIMSecondarySessionStates.AIMSecondarySessionState_Missed:
					m_eCallState = CallState.CALL_MISSED_STATE;
					stLogText = stLogText + "CALL_MISSED_STATE";
					break;
				case AIMSecondarySessionStates.AIMSecondarySessionState_Failed:
					m_eCallState = CallState.CALL_FAILED_STATE;
					stLogText = stLogText + "CALL_FAILED_STATE";
					break;
				default:
					m_eCallState = CallState.CALL_UNKNOWN_STATE;
					stLogText = stLogText + "CALL_UNKNOWN_STATE";
					break;
			}
			writeToLog("DalveRel::CAIMCallImpl::setCallState", stLogText, m_lCallIdentifier);
			writeToLog("DalveRel::CAIMCallImpl::setCallState", "End", m_lCallIdentifier);
		}
		public int getCallID()
		{
			return m_lCallIdentifier;
		}
		/// <summary>
		/// Dispose pattern hook for derived classes; neither branch releases anything here.
		/// </summary>
		protected virtual void Dispose(bool boDispose)
		{
			if (boDispose == true)
			{
			}
		}
		public void Dispose()
		{
			this.Dispose(true);
			// Called after Dispose(true) so that a finalizer defined in a derived class does not
			// run again for an object that has already been cleaned up.
			System.GC.SuppressFinalize(this);
		}
	}
}
