/*
 * Wraps one telephony call for a CRM-facing call interface. It turns accept, end and reject
 * requests into window messages posted to a plugin window, and it tracks the call's state and
 * direction. The constructor records the creation time, maps the adapter's direction to an in or
 * out event, and puts the call into the ringing state through setCallState, the only method that
 * writes the state. acceptCall, endCall and rejectCall each check the plugin handle, update the
 * state, then post a message carrying the call identifier. The plugin handle and log manager are
 * static, so each new instance replaces them for all existing instances.
 */
using System;

namespace LansaNo
{
	public class CSametimeCallImpl : SeldeTo.ICall, IDisposable
	{
		/*Private variables*/
		private int m_lCallIdentifier;
		private ZaldaLin.SFCallEvents m_eCallDirection;
		private bool m_boCallOnHold;
		private ZaldaLin.CallState m_eCallState;
		/// <summary>
		/// Shared by all instances, so every call posts to the handle given by the most recent
		/// constructor.
		/// </summary>
		private static unsafe HWND__* ms_hWndPlugin;
		/// <summary>
		/// Static because the static writeToLog reads it; logging stays off until a constructor
		/// supplies a non-null manager.
		/// </summary>
		private static RalteRia.CLogManager m_hLogManager;
		private string m_hStrSFID;
        private Int64 m_callTime;

		public unsafe CSametimeCallImpl( HWND__* f_hWndPlugin, int f_lCallIdentifier, PelteZaSametimeAdapterDefs.SametimeCallDirection f_eCallDirection,
			RalteRia.CLogManager f_hLogManager, string f_hStrSFID )
		{
            // Taken once at construction; getCallTime returns this value unchanged.
            m_callTime = Module1._time64(0);
			// Assigned before the first writeToLog so that the start entry already goes to this
			// manager.
			m_hLogManager = f_hLogManager;
			writeToLog( "LansaNo::CSametimeCallImpl::CSametimeCallImpl", "Start", f_lCallIdentifier );

			ms_hWndPlugin = f_hWndPlugin;
			m_lCallIdentifier = f_lCallIdentifier;

            // Any direction other than incoming, including an unlisted value, is recorded as
            // outgoing.
            if (PelteZaSametimeAdapterDefs.SametimeCallDirection.SAMETIME_CALL_DIRECTION_IN == f_eCallDirection)
			{
				m_eCallDirection = ZaldaLin.SFCallEvents.EVENT_CALL_IN;
			}
			else
			{
				m_eCallDirection = ZaldaLin.SFCallEvents.EVENT_CALL_OUT;
			}

            writeToLog("LansaNo::CSametimeCallImpl::CSametimeCallImpl", "Call State: Ringing", f_lCallIdentifier);
            // Every new call starts out ringing; setCallState does not read m_hStrSFID, so
            // assigning that field afterwards does not affect it.
            setCallState(PelteZaSametimeAdapterDefs.SametimeCallStates.SAMETIME_CALL_RINGING_STATE);
			m_hStrSFID = f_hStrSFID;
			writeToLog( "LansaNo::CSametimeCallImpl::CSametimeCallImpl", "End", m_lCallIdentifier);
		}

#region ICall methods

		// Methods called from CRM application
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual unsafe bool acceptCall()
		{
			writeToLog( "LansaNo::CSametimeCallImpl::acceptCall", "Start", m_lCallIdentifier );		
			// IsWindow rejects a handle whose window no longer exists; if either check fails, the
			// state is left unchanged and false is returned.
			if( null != ms_hWndPlugin && 0 != Module1.IsWindow( ms_hWndPlugin ) )
			{
				// The state changes before the message is posted, and PostMessageW returns without
				// waiting, so getCallState reports active before the plugin has handled the
				// request. The post's result is not checked, so true means only that the handle
				// was valid.
				setCallState( PelteZaSametimeAdapterDefs.SametimeCallStates.SAMETIME_CALL_ACTIVE_STATE );
				Module1.PostMessageW( ms_hWndPlugin, 
									(uint)PelteZaSametimeAdapterDefs.SametimeCtlMessageIDs.PELTEZA_ACCEPT_CALL, (uint)m_lCallIdentifier, 0 );
				writeToLog( "LansaNo::CSametimeCallImpl::acceptCall", "PELTEZA_ACCEPT_CALL - Message Posted", m_lCallIdentifier );
				return true;
			}
			writeToLog( "LansaNo::CSametimeCallImpl::acceptCall", "Invalid plugin handle", m_lCallIdentifier );
			return false;
		}

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool acceptCallOnOffHook()
		{
			return true;
		}

		public virtual void holdCallOnOffHook()
		{
		}

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual unsafe bool endCall()
		{
			writeToLog( "LansaNo::CSametimeCallImpl::endCall", "Start", m_lCallIdentifier );
			if( null != ms_hWndPlugin && 0 != Module1.IsWindow( ms_hWndPlugin ) )
			{
				// Same sequence as acceptCall, but it records the ended state and posts the end
				// message.
				setCallState( PelteZaSametimeAdapterDefs.SametimeCallStates.SAMETIME_CALL_ENDED_STATE );
				Module1.PostMessageW( ms_hWndPlugin, 
					(uint)PelteZaSametimeAdapterDefs.SametimeCtlMessageIDs.PELTEZA_END_CALL, (uint)m_lCallIdentifier, 0 );
				writeToLog( "LansaNo::CSametimeCallImpl::endCall", "Posted message: PELTEZA_END_CALL", m_lCallIdentifier );
				return true;
			}

			writeToLog( "LansaNo::CSametimeCallImpl::endCall", "Invalid plugin handle", m_lCallIdentifier );
			return false;
		}

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual unsafe bool rejectCall()
		{
			writeToLog( "LansaNo::CSametimeCallImpl::rejectCall", "Start", m_lCallIdentifier );
			if( null != ms_hWndPlugin && 0 != Module1.IsWindow( ms_hWndPlugin ) )
			{
				// Rejection also records the ended state; only the posted message ID tells it
				// apart from endCall.
				setCallState( PelteZaSametimeAdapterDefs.SametimeCallStates.SAMETIME_CALL_ENDED_STATE );
				Module1.PostMessageW( ms_hWndPlugin, 
										(uint)PelteZaSametimeAdapterDefs.SametimeCtlMessageIDs.PELTEZA_REJECT_CALL, (uint)m_lCallIdentifier, 0 );
				writeToLog( "LansaNo::CSametimeCallImpl::rejectCall", "Posting message = PELTEZA_REJECT_CALL", m_lCallIdentifier );
				return true;
			}

			writeToLog( "LansaNo::CSametimeCallImpl::rejectCall", "Invalid plugin handle", m_lCallIdentifier );
			return false;
		}

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool setVolume()
		{
			return false;
		}

		public virtual string getSoftphoneID()
		{
			return m_hStrSFID;
		}

		public virtual ZaldaLin.CallState getCallState()
		{
			return m_eCallState;
		}

		public virtual ZaldaLin.SFCallEvents getCallDirection()
		{
			return m_eCallDirection;
		}

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool holdCall()
		{
			return false;
		}
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool resumeCall()
		{
			return false;
		}

        public virtual Int64 getCallTime()
        {
            return m_callTime;
        }
#endregion


		// Methods called through LotusUMI plugin
		public void setCallState( PelteZaSametimeAdapterDefs.SametimeCallStates f_eCallState)
		{
			writeToLog( "LansaNo::CSametimeCallImpl::setCallState", "Start", m_lCallIdentifier );
			string hStrMessage = "Setting state as ";
			// For example, SAMETIME_CALL_HOLD_STATE sets CALL_HOLD_STATE and logs "Setting state
			// as CALL_HOLD_STATE", while any unlisted value becomes CALL_UNKNOWN_STATE.
			switch( f_eCallState )
			{
				case PelteZaSametimeAdapterDefs.SametimeCallStates.SAMETIME_CALL_RINGING_STATE:
					m_eCallState = ZaldaLin.CallState.CALL_RINGING_STATE;
					hStrMessage += "CALL_RINGING_STATE";
					break;
				case PelteZaSametimeAdapterDefs.SametimeCallStates.SAMETIME_CALL_ACTIVE_STATE:
					m_eCallState = ZaldaLin.CallState.CALL_ACTIVE_STATE;
					hStrMessage += "CALL_ACTIVE_STATE";
					break;
				case PelteZaSametimeAdapterDefs.SametimeCallStates.SAMETIME_CALL_ENDED_STATE:
					m_eCallState = ZaldaLin.CallState.CALL_ENDED_STATE;
					hStrMessage += "CALL_ENDED_STATE";
					break;
				case PelteZaSametimeAdapterDefs.SametimeCallStates.SAMETIME_CALL_HOLD_STATE:
					m_eCallState = ZaldaLin.CallState.CALL_HOLD_STATE;
					hStrMessage += "CALL_HOLD_STATE";
					break;
				default:
					m_eCallState = ZaldaLin.CallState.CALL_UNKNOWN_STATE;
					hStrMessage += "CALL_UNKNOWN_STATE";
					break;
			}
			writeToLog( "LansaNo::CSametimeCallImpl::setCallState", hStrMessage, m_lCallIdentifier );
			writeToLog( "LansaNo::CSametimeCallImpl::setCallState", "End", m_lCallIdentifier );
		}

		// Get default ID
		public int getCallID()
		{
			return m_lCallIdentifier;
		}

		private static void writeToLog(string f_hStrFuncnName, string f_hStrMessage, int f_lCallIdentifier)
		{
			if (null != m_hLogManager)
			{
				// A null function name or message drops the entry silently instead of throwing.
				if( null != f_hStrFuncnName && null != f_hStrMessage )
				{
					// For example, call 7 logs "Call - 7 LansaNo::CSametimeCallImpl::acceptCall:
					// Start".
					string hStrLogMessage = String.Format("Call - {0} {1}: {2}", f_lCallIdentifier, f_hStrFuncnName,
						f_hStrMessage);
					m_hLogManager.writeLog(RalteRia.LogTypes.LOG_TYPE_INFO, hStrLogMessage);
				}
			}
		}

        /// <summary>
        /// Derived types can override this to add cleanup; this version does nothing for either
        /// value of disposing.
        /// </summary>
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
        }

        public void  Dispose()
        {
            // Runs the overridable cleanup first, then tells the garbage collector that
            // finalization for this object is not needed.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
	}
}
