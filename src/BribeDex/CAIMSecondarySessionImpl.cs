/*
 * Wraps one call's secondary session and tracks its call ID, direction, state and conference-owner
 * session. acceptCall, endCall and rejectCall forward to the session object. Each returns false if
 * the session reference is null or the call throws, logging the exception message in the second
 * case. On success each hands a new state to setCallState before returning true.
 * setAsConferenceOwnerSession records an owner session, and matchesWithConferenceOwnerSession
 * later compares other sessions against it. Dispose clears both session references, so any later
 * call action returns false without reaching the library.
 */
using System;
using AccCoreLib;
using SyveDorDefs;
using RalteRia;

namespace BribeDex
{
    public partial class CAIMSecondarySessionImpl : System.IDisposable
    {
        /// <summary>
        /// Public and replaceable from outside; every call action checks it for null before use.
        /// </summary>
        public IAccSecondarySession m_hSecondarySession;
        /// <summary>
        /// Static, so all instances share it. Each constructor overwrites it, so every instance
        /// logs through the manager passed most recently.
        /// </summary>
        private static CLogManager ms_hLogManager;
        private int m_lCallIdentifier;
        private AIMCallDirection m_eCallDirection;
        private AIMSecondarySessionStates m_eCurrentCallState;
        private bool m_boCallAccepted;
        private ISecSessionEventListener m_hEventListener;
        /// <summary>
        /// Null until setAsConferenceOwnerSession is given a non-null session, and set back to null
        /// by releaseSession.
        /// </summary>
        private IAccSecondarySession m_hConfOwnerSecondarySession;
        private bool m_boConferenceCall;

        public CAIMSecondarySessionImpl(int f_lCallID,
                                        ISecSessionEventListener f_hEventListener,
                                        IAccSecondarySession f_hSecondarySession,
                                        AccSecondarySessionState f_eSecondaryState,
                                        AIMCallDirection f_eCalDirection,
                                        CLogManager f_hLogManager,
                                        bool f_boConferenceCall)
        {
            m_lCallIdentifier = f_lCallID;
            m_boCallAccepted = false;
            m_hConfOwnerSecondarySession = null;
            m_boConferenceCall = false;
            ms_hLogManager = f_hLogManager;
            m_hEventListener = f_hEventListener;
            m_hSecondarySession = f_hSecondarySession;
            m_eCallDirection = f_eCalDirection;
            // setCallState runs before m_boConferenceCall takes the parameter value, so during
            // that call the flag still reads false.
            setCallState(f_eSecondaryState);
            m_boConferenceCall = f_boConferenceCall;
        }

        /// <summary>
        /// Only reached through Dispose(true). Afterwards acceptCall, endCall and rejectCall hit
        /// their null check and return false.
        /// </summary>
        private void releaseSession()
        {
            m_hConfOwnerSecondarySession = null;
            m_hSecondarySession = null;
            writeToLog("BribeDex::CAIMSecondarySessionImpl::~CAIMSecondarySessionImpl",
                        "m_hSecondarySession = nullptr",
                        m_lCallIdentifier);
        }

        public void setAsConferenceOwnerSession(IAccSecondarySession f_hSecondarySession)
        {
            writeToLog("BribeDex::CAIMSecondarySessionImpl::setAsConferenceOwnerSession",
                        "Start",
                        m_lCallIdentifier);

            // A null argument leaves any earlier owner and the conference flag as they were.
            if (null == f_hSecondarySession)
            {
                writeToLog("BribeDex::CAIMSecondarySessionImpl::setAsConferenceOwnerSession",
                            "Invalid secondary session. Hence  ending.",
                            m_lCallIdentifier);
                return;
            }

            m_hConfOwnerSecondarySession = f_hSecondarySession;
            // This turns the call into a conference call even if it was constructed with
            // f_boConferenceCall false.
            m_boConferenceCall = true;

            writeToLog("BribeDex::CAIMSecondarySessionImpl::setAsConferenceOwnerSession",
                        "End", 
                        m_lCallIdentifier);
        }

        public bool matchesWithConferenceOwnerSession(IAccSecondarySession f_hSecondarySession)
        {
            bool boRetVal;

            writeToLog("BribeDex::CAIMSecondarySessionImpl::matchesWithConferenceOwnerSession",
                        "Start", 
                        m_lCallIdentifier);

            // With interface types, == compares references. The null check on the stored owner
            // means a null argument never matches, even before any owner is set.
            if ((null != m_hConfOwnerSecondarySession) &&
                (f_hSecondarySession == m_hConfOwnerSecondarySession))
            {
                writeToLog("BribeDex::CAIMSecondarySessionImpl::matchesWithConferenceOwnerSession",
                            "Matches as conf owner session.",
                            m_lCallIdentifier);
                boRetVal = true;
            }
            else
            {
                writeToLog("BribeDex::CAIMSecondarySessionImpl::matchesWithConferenceOwnerSession",
                            "Ending as not conf owner session.",
                            m_lCallIdentifier);
                boRetVal = false;
            }

            return boRetVal;
        }

        public bool isConferenceCall()
        {
            return m_boConferenceCall;
        }

        public bool acceptCall()
        {
            bool boRetVal;

            writeToLog("BribeDex::CAIMSecondarySessionImpl::acceptCall", "Start", m_lCallIdentifier);

            // This early return happens after the Start entry is written but before any End entry.
            if (null == m_hSecondarySession)
            {
                return false;
            }

            try
            {
                // If Accept throws, the catch logs the message and returns false with the call
                // state unchanged.
                m_hSecondarySession.Accept();
            }
            catch(Exception hException)
            {
                writeToLog("BribeDex::CAIMSecondarySessionImpl::acceptCall", 
                            hException.Message,
                            m_lCallIdentifier);
                return false;
            }

            // The state moves to online only after Accept returns normally.
            setCallState(AccSecondarySessionState.AccSecondarySessionState_Online);
            writeToLog("BribeDex::CAIMSecondarySessionImpl::acceptCall", "End", m_lCallIdentifier);
            boRetVal = true;

            return boRetVal;
        }

        public bool endCall()
        {
            bool boRetVal;

            writeToLog("BribeDex::CAIMSecondarySessionImpl::endCall", "Start", m_lCallIdentifier);

            if (null == m_hSecondarySession)
            {
                return false;
            }

            try
            {
                // If EndSession throws, the method returns false and the state stays as it was, so
                // callers cannot assume the call is offline.
                m_hSecondarySession.EndSession();
            }
            catch (Exception hException)
            {
                writeToLog("BribeDex::CAIMSecondarySessionImpl::endCall", 
                            "Ending as error: " + hException.Message,
                            m_lCallIdentifier);
                return false;
            }

            // Both endCall and rejectCall leave the state offline on success.
            setCallState(AccSecondarySessionState.AccSecondarySessionState_Offline);
            writeToLog("BribeDex::CAIMSecondarySessionImpl::endCall", "End", m_lCallIdentifier);
            boRetVal = true;

            return boRetVal;
        }

        public bool rejectCall()
        {
            bool boRetVal;

            writeToLog("BribeDex::CAIMSecondarySessionImpl::rejectCall", "Start", m_lCallIdentifier);

            if (null == m_hSecondarySession)
            {
                return false;
            }

            try
            {
                // Reject is always passed this same fixed code, whatever the reason for rejecting.
                m_hSecondarySession.Reject(-2147220880);
            }
            catch (Exception hException)
            {
                writeToLog("BribeDex::CAIMSecondarySessionImpl::rejectCall",
                            hException.Message,
                            m_lCallIdentifier);
                return false;
            }

            // As in endCall, the state changes only after the library call completes without
            // throwing.
            setCallState(AccSecondarySessionState.AccSecondarySessionState_Offline);
            writeToLog("BribeDex::CAIMSecondarySessionImpl::rejectCall", "End", m_lCallIdentifier);
            boRetVal = true;

            return boRetVal;
        }

        public bool setVolume()
        {
            return false;
        }

        public AIMSecondarySessionStates getCallState()
        {
            return m_eCurrentCallState;
        }

        public bool hold(bool f_bHold)
        {
            return false;
        }

        public AIMCallDirection getCallDirection()
        {
            return m_eCallDirection;
        }

        public bool hasCallBeenAccepted()
        {
            return m_boCallAccepted;
        }

        public int getCallID()
        {
            return m_lCallIdentifier;
        }

        private void informPluginThatCallFailed()
        {
            writeToLog("BribeDex::CAIMSecondarySessionImpl::informPluginThatCallFailed", "", m_lCallIdentifier);
            // The listener receives only the call ID, so it must map that ID back to its own call.
            // The listener is used here without a null check.
            m_hEventListener.callActionFailed(m_lCallIdentifier);
        }

        /// <summary>
        /// Only managed references are released, and only when disposing is true. A false argument
        /// does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                releaseSession();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // The work was done by Dispose(true), so finalization is suppressed for this instance.
            GC.SuppressFinalize(this);
        }
    }
}
