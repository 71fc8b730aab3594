/*
 * Represents one telephone call for the softphone adapter behind the ICall interface. The
 * constructor fixes the call's direction, client and softphone IDs, and whether the call is keyed
 * by a connection ID or by a conference ID. The conference flag is the shared switch:
 * getConferenceID, writeToLog and the two conference methods all read or change it. Log entries
 * are tagged with the conference ID while the flag is set and with the connection ID otherwise.
 * Logging and the call-ended notice both go through the listener passed to the constructor, and
 * Dispose clears the stored IDs.
 */
using System;
using SeldeTo;
using System.Net.Sockets;
using ZaldaLin;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GaldeviaOneXDefines;
using GaldeviaOneXMessageClasses;

namespace BrimeFen
{
    public partial class CGaldeviaOneXCallImpl : SeldeTo.ICall, IDisposable
    {
        #region "PRIVATE MEMBERS"
        /// <summary>
        /// Connection ID for a non-conference call. It is blank when the call is built as a
        /// conference member, and it is the ID passed to the listener when the call ends.
        /// </summary>
        string m_hStrConnecnId;
        private SFCallEvents m_eCallDirection;
        private bool m_boCallOnHold;
        private CallState m_eCallState;
        private bool m_boConfCall;
        string m_hStrClientId;
        string m_hStrConnectionID;
        /// <summary>
        /// Listener given to the constructor and held as object. It is cast to
        /// IGaldeviaOneXCallInterface each time it is used for logging or the call-ended notice.
        /// </summary>
        private object m_hObjCallEventListener;
        private Socket m_hListenerSocket;
        /// <summary>
        /// Set by the constructor and by the conference add/remove methods. While true,
        /// getConferenceID returns the stored conference ID and log entries are tagged with it.
        /// </summary>
        private bool m_boConferenceCall;
        string m_hStrConferenceID;
        string m_hStrSoftphoneID;
        #endregion

        #region "CONSTRUCTORS"
        public CGaldeviaOneXCallImpl(object f_hSFEventListener, Socket f_hListenerSocket, string f_hStrSoftphoneID,
                                  string f_hStrConnecnID, string f_hStrClientID, [MarshalAs(UnmanagedType.U1)] bool f_boIncomingCall,
                                  [MarshalAs(UnmanagedType.U1)] bool f_boConferenceCall, string f_hStrConferenceID)
        {
            m_hObjCallEventListener = f_hSFEventListener;
            m_hListenerSocket = f_hListenerSocket;
            m_hStrSoftphoneID = f_hStrSoftphoneID;

            // Direction comes only from this flag: true maps to inbound and false to outbound.
            if (true == f_boIncomingCall)
            {
                m_eCallDirection = SFCallEvents.SFCallInbound;
            }
            else
            {
                m_eCallDirection = SFCallEvents.SFCallOutbound;
            }

            m_boCallOnHold = false;
            m_eCallState = CallState.CallIdle;
            m_boConfCall = false;

            m_hStrConferenceID = String.Empty;
            m_hStrConnecnId = String.Empty;

            m_boConferenceCall = f_boConferenceCall;

            // Only one of the two IDs is kept: a conference call keeps the conference ID and
            // blanks the connection ID, and any other call does the reverse. For example,
            // conference=true, conference ID "C1" and connection ID "X" give conference "C1" and
            // connection "". A null or empty incoming ID leaves the field as the empty string set
            // above.
            if (true == m_boConferenceCall)
            {
                if (false == String.IsNullOrEmpty(f_hStrConferenceID))
                {
                    m_hStrConferenceID = f_hStrConferenceID;
                }

                m_hStrConnecnId = "";
            }
            else
            {
                if (false == String.IsNullOrEmpty(f_hStrConnecnID))
                {
                    m_hStrConnecnId = f_hStrConnecnID;
                }

                m_hStrConferenceID = "";
            }

            m_hStrClientId = f_hStrClientID;

            #region "LOG IT"
            writeToLog("CGaldeviaOneXCallImpl()", "Call object created");
            #endregion
        }
        #endregion

        #region "DESTRUCTORS"
        /// <summary>
        /// Called from Dispose(true). It nulls the client, conference and connection IDs, so
        /// getConnectionID returns null afterwards, and so does getConferenceID while the
        /// conference flag is set.
        /// </summary>
        private void releaseCallObject()
        {
            if (null != m_hStrClientId)
            {
                m_hStrClientId = null;
            }
            if (null != m_hStrConferenceID)
            {
                m_hStrConferenceID = null;
            }
            if (null != m_hStrConnecnId)
            {
                m_hStrConnecnId = null;
            }

            #region "LOG IT"
            writeToLog("~CGaldeviaOneXCallImpl()", "Call object deleted");
            #endregion
        }
        #endregion

        #region "PUBLIC METHODS"
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool setVolume()
        {
            bool boStatus;
            boStatus = true;
            return(boStatus);
        }

        public virtual string getSoftphoneID()
        {
            string hStrDeviceId; //Output
            hStrDeviceId = m_hStrSoftphoneID;

            return (hStrDeviceId);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool hold([MarshalAs(UnmanagedType.U1)] bool f_bHold)
        {
            bool l_bStatus;       //Return Parameter
            l_bStatus = false;

            return(l_bStatus);
        }

        public void setCallState(CallState f_eCallState)
        {
            m_eCallState = f_eCallState;
        }

        public string getConnectionID()
        {
            string hStrConnecnId;  //Output
            hStrConnecnId = m_hStrConnecnId;

            return (hStrConnecnId);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public Boolean isConferenceCall()
        {
            bool boConferenceCall;  //Output
            boConferenceCall = m_boConferenceCall;

            return (boConferenceCall);
        }

        public string getConferenceID()
        {
            string hStrConfercnId;  //Output

            // Returns the empty string for a non-conference call, even if a conference ID was
            // stored earlier.
            if (true != m_boConferenceCall)
            {
                hStrConfercnId = String.Empty;
            }
            else
            {
                hStrConfercnId = m_hStrConferenceID;
            }
            return (hStrConfercnId); //Output
        }

        public void callAddedToConference(string f_hStrConferenceID)
        {
            // A null or empty conference ID leaves the call unchanged and writes no log entry.
            if (true == String.IsNullOrEmpty(f_hStrConferenceID))
            {
                return;
            }

            // From here on, writeToLog tags entries with the new conference ID, although the
            // message text still names the connection ID.
            m_boConferenceCall = true;
            m_hStrConferenceID = f_hStrConferenceID;

            #region "LOG IT"
            writeToLog("CGaldeviaOneXCallImpl::callAddedToConference()", String.Format("Call added to Conference: {0}", m_hStrConnecnId));
            #endregion
        }

        public void callRemovedFromConference(string f_hStrConferenceID)
        {
            // The argument is not read. The flag and stored conference ID are cleared whatever ID
            // is passed, so later log entries fall back to the connection ID.
            m_boConferenceCall = false;
            m_hStrConferenceID = "";

            #region "LOG IT"
            writeToLog("CGaldeviaOneXCallImpl::callRemovedFromConference()", String.Format("Call removed from Conference: {0}", m_hStrConnecnId));
            #endregion
        }
        #endregion

        #region "PRIVATE METHODS"
        void writeToLog(string f_hStrFuncnName, string f_hStrMessage)
        {
            IGaldeviaOneXCallInterface hObjCallEventListener = null;
            // With no listener, the entry is dropped without any error.
            if (null == m_hObjCallEventListener)
            {
                return;
            }

            hObjCallEventListener = m_hObjCallEventListener as IGaldeviaOneXCallInterface;
            // The tag is the conference ID while the call is in a conference and the connection ID
            // otherwise.
            if (true == m_boConferenceCall)
            {
                hObjCallEventListener.writeToLogFile(f_hStrFuncnName, f_hStrMessage, m_hStrConferenceID);
            }
            else
            {
                hObjCallEventListener.writeToLogFile(f_hStrFuncnName, f_hStrMessage, m_hStrConnecnId);
            }
        }

        void informAdapterCallEnded()
        {
            IGaldeviaOneXCallInterface hObjCallEventListener = null;
            if (null == m_hObjCallEventListener)
            {
                return;
            }
            hObjCallEventListener = m_hObjCallEventListener as IGaldeviaOneXCallInterface;
            // The listener receives the connection ID, which is empty for a call constructed as a
            // conference member.
            hObjCallEventListener.callEnded(m_hStrConnecnId);

            #region "LOG IT"
            writeToLog("CGaldeviaOneXCallImpl::informAdapterCallEnded()", String.Format("Call ended: {0}", m_hStrConnecnId));
            #endregion
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean boDisposing)
        {
            // Only the explicit Dispose path clears the IDs; a false argument does nothing.
            if (true == boDisposing)
            {
                releaseCallObject();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
