/*
 * Connects a softphone adapter to a one-X client running on the local machine over a TCP socket,
 * and turns the XML messages it receives into call objects and events. The constructor sets up the
 * shared state and calls connect(). If the TCP connection fails, a polling thread is started; if
 * it succeeds, ONEX_RUNNING is posted to this form's own window. WndProc then starts a background
 * listener thread and sends a registration request. The listener queues each received string under
 * a lock and posts ONEX_DATA_RECEIVED, so processMessage splits and dispatches the messages on the
 * UI thread. Losing the socket posts ONEX_CONN_REMOVED, which marks one-X as not running, reports
 * it and starts polling again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Text;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using System.Windows.Forms;
using ZaldaLin;
using M5NS = BrimeFen;
using SNApplogManager = RalteRia;
using SFAdapterInterface;
using GaldeviaOneXDefines;
using GaldeviaOneXMessageClasses;

namespace CalraLor
{
    public partial class CGaldeviaOneXImpl : Form, ISFInterface, IGaldeviaOneXCallInterface
    {
        #region Local Variables
        /// <summary>
        /// Custom window message IDs that sendMessageToAdapter posts to this form's own handle.
        /// WndProc switches on them before falling through to the Form base, so a base message with
        /// the same value would never reach the base.
        /// </summary>
        private const int ONEX_CONN_REMOVED = 1025;
        private const int ONEX_DATA_RECEIVED = 1124;
        private const int ONEX_RUNNING = 1125;

        /// <summary>
        /// Socket to one-X, shared by the UI thread, the listener thread and every call object
        /// created in createCallObject. Null means not connected: establishTCPConnection sets it,
        /// and disconnect() or a failed connect clears it.
        /// </summary>
        static Socket m_hListenerSocket = null;
        /// <summary>
        /// Worker thread fields; a non-null value is what stops startListening and startPollForOneX
        /// from starting a second thread.
        /// </summary>
        static Thread m_hListeningThread = null;
        static Thread m_hPollingForOneXThread = null;
        bool m_boOneXInstalled = false;
        /// <summary>
        /// Set false on a failed connect or on ONEX_CONN_REMOVED, and true only when WndProc
        /// handles ONEX_RUNNING.
        /// </summary>
        static bool ms_boOneXRunning = false;
        /// <summary>
        /// Single adapter instance handed out by getInstance; the static fields below are shared
        /// through it.
        /// </summary>
        static CGaldeviaOneXImpl ms_hActiveInstance = null;
        static string ms_hStrSoftPhoneID = null;
        static object ms_hSFEventListener = null;
        static SNApplogManager.CLogManager m_hLogManager = null;
        bool m_boMuteState = false;
        SF_ERROR m_eSFError;
        List<M5NS.CGaldeviaOneXCallImpl> m_hlstCallList = null;
        /// <summary>
        /// Client ID sent in the unregister request.
        /// </summary>
        static string m_hStrClientId = null;
        private IContainer components;
        /// <summary>
        /// Request counter shared by every request; the constructor resets it to 1 and
        /// getNextRequestID hands it out and moves it on.
        /// </summary>
        static UInt32 ms_ulRequestID = 0;
        /// <summary>
        /// Complete top-level XML elements that parseReceivedData cut out of one received string;
        /// processMessage clears the list and drains it from the front.
        /// </summary>
        List<string> m_hlstElementNames = null;
        /// <summary>
        /// Raw received strings, added by the listener thread and removed by processMessage on the
        /// UI thread. Both sides lock the list object itself.
        /// </summary>
        static List<string> ms_hlstSharedMessages = null;
        /// <summary>
        /// Receive buffer, 8096 bytes from the constructor, so one Receive call returns at most
        /// 8096 bytes and longer data arrives as several queued strings.
        /// </summary>
        static byte[] ms_pReceiveBuffer = null;
        /// <summary>
        /// Window handle captured in the constructor so static code on worker threads can post
        /// messages to this form without Invoke.
        /// </summary>
        static IntPtr ms_hWndThis = IntPtr.Zero;
        /// <summary>
        /// Destination that redial() replays; the constructor sets it to empty, which redial()
        /// treats as nothing to redial.
        /// </summary>
        String m_hStrLastCallPlacedTo = null;
        string m_hStrOneXInstallationPath = null;
        /// <summary>
        /// Compared by isProtocolSIP and isProtocolH323 with string.Compare, which is
        /// case-sensitive.
        /// </summary>
        string m_hStrOneXSignalProtocol = null;
        string m_hStrHookSwitchReqID = null;
        #endregion //Local Variables

        #region Native functions
        /// <summary>
        /// IsWindow checks that the handle still names a window before PostMessageW queues a
        /// message and returns without waiting for it to be handled.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int IsWindow(IntPtr f_hWnd);

        [DllImport("user32.dll")]
        private static extern int PostMessageW(IntPtr f_hWnd, uint f_uMsg, UIntPtr f_wParam, IntPtr f_lParam);
        #endregion //Native functions

        #region ISFINTERFACE_IMPLEMENTATION
        /// <summary>
        /// Returns the shared instance, building a new one when there is none or the previous one
        /// has been disposed. When an instance already exists, the listener and ID passed here are
        /// not used.
        /// </summary>
        public static CGaldeviaOneXImpl getInstance(object f_hSFEventListener, String f_hStrSFID)
        {
            if(null == ms_hActiveInstance || ms_hActiveInstance.IsDisposed)
            {
                ms_hActiveInstance = new CGaldeviaOneXImpl(f_hSFEventListener, f_hStrSFID);
            }
            return ms_hActiveInstance;
        }
        //ignore
        public virtual bool dial()
        {
            return false;
        }
        /// <summary>
        /// Returns false and leaves f_StrRedialUser untouched when no destination is recorded (null
        /// or empty). Otherwise it hands the destination back through the ref parameter, calls
        /// placeACall with it and returns true.
        /// </summary>
        public virtual bool redial(ref string f_StrRedialUser)
        {
            writeToLog("redial()", "");
            bool boRetValue = false;

            if(string.IsNullOrEmpty(m_hStrLastCallPlacedTo))
            {
                boRetValue = false;
            }
            else
            {
                f_StrRedialUser = m_hStrLastCallPlacedTo;
                placeACall(m_hStrLastCallPlacedTo);
                boRetValue = true;
            }
            return boRetValue;
        }
        /// <summary>
        /// Order matters: the unregister request is sent while the socket is still open, then the
        /// socket is disconnected and disposed, the listener is stopped, and each call is taken out
        /// of the list before being disposed. Always returns true.
        /// </summary>
        public virtual bool disconnect()
        {
            M5NS.CGaldeviaOneXCallImpl hOneXCall = null;
            writeToLog("disconnect()", "Start");

            unregisterHeadSetup();
            
            if(null != m_hListenerSocket)
            {
                if(m_hListenerSocket.Connected)
                {
                    // Disconnect(false) means the socket cannot be reused, so it is disposed and
                    // nulled and the next connection attempt creates a new one.
                    m_hListenerSocket.Disconnect(false);
                }
                m_hListenerSocket.Dispose();
                m_hListenerSocket = null;
            }
            stopListening();

            if(null != m_hlstCallList)
            {
                writeToLog("disconnect()", String.Format("List Count: {0}", m_hlstCallList.Count));
                // Taking index 0 on each pass empties the list without changing it in the middle
                // of a foreach.
                while(m_hlstCallList.Count > 0)
                {
                    hOneXCall = m_hlstCallList[0];
                    m_hlstCallList.Remove(hOneXCall);
                    hOneXCall.Dispose();
                }
            }

            writeToLog("disconnect()", "End");
            return true;

        }
        /// <summary>
        /// Returns false only when one-X is not installed. Otherwise it returns true, whether the
        /// socket is already open or polling was started, so true does not mean connected.
        /// </summary>
        public virtual bool connect()
        {
            writeToLog("connect()", "Start");
            if(!m_boOneXInstalled)
            {
                writeToLog("connect()", "One-X has not been installed.");
                return false;
            }

            writeToLog("connect()", "One-X has been installed, now check if it is running.");
            checkIfOneXIsRunning();

            // checkIfOneXIsRunning never sets this flag to true; it is set only when WndProc later
            // handles the posted ONEX_RUNNING message.
            if(!ms_boOneXRunning)
            {
                writeToLog("connect()", "One-X is not running. Poll for it to start.");
                startPollForOneX();
                return true;
            }
                
            if(null != m_hListenerSocket)
            {
                writeToLog("connect()", "Already connected to one-X.");
                return true;
            }

            writeToLog("connect()", "Connected to One-X");
            writeToLog("connect()", "End");
            return true;
        }
        //ignore 
        public virtual bool muteCall(bool f_bMuteStatus)
        {
            return false;
        }
        //Returns ms_hStrSoftPhoneID
        public virtual string getID()
        {
            return ms_hStrSoftPhoneID;
        }
        //ignore
        public virtual bool setAudioInOut(string f_hStrAudioIn, string f_hStrAudioOut)
        {
            return false;
        }

        /// <summary>
        /// Places a call to an empty destination and always returns true.
        /// </summary>
        public virtual bool offHook()
        {
            writeToLog("offHook()", "");
            placeACall(string.Empty);
            bool boRetValue = true;

            return boRetValue;
        }
        public virtual bool onHook()
        {
            return true;
        }
        //returns m_boMuteState
        public virtual bool getMuteStatus()
        {
            return m_boMuteState;
        }
        //Returns TRUE(1)
        public virtual bool isSupportedSoftphone()
        {
            return true;
        }
        //Returns 0
        public virtual int getVendorSoftphoneID()
        {
            int nRetValue = 0;
            return (nRetValue);
        }
        //Write to logFile
        public virtual void writeToLogFile(String f_hStrFuncnName, String f_hStrMessage, String f_hStrConnecnID)
        {
            string hStrCompleteMessage = null;
            // Nothing is written once releaseResources() has disposed the log manager, or when the function name
            // or message is null.
            if(null == m_hLogManager)
            {
                return;
            }


            if((null == f_hStrFuncnName) || (null == f_hStrMessage))
            {
                return;
            }

            // Example: connection "12" with message "Held" is logged as "Call - 12: Held" under
            // the given function name.
            hStrCompleteMessage = String.Format("Call - {0}: {1}", f_hStrConnecnID, f_hStrMessage);
            writeToLog(f_hStrFuncnName, hStrCompleteMessage);
        }

        /// <summary>
        /// Looks the call up by connection ID and removes it from the list without disposing it. An
        /// unknown ID is only logged.
        /// </summary>
        public virtual void callEnded(string f_hStrConnecnID)
        {
            M5NS.CGaldeviaOneXCallImpl hOneXCall = null;

            hOneXCall = getCallOfThisConnecnID(f_hStrConnecnID);
            writeToLog("callEnded()", String.Format("Remove Call: {0}", f_hStrConnecnID));

            if(null == hOneXCall)
            {
                writeToLog("callEnded()", String.Format("Cant remove Call: {0} as not in list.", f_hStrConnecnID));
                return;
            }
            
            writeToLog("callEnded()", String.Format("Call Count Before: {0}", m_hlstCallList.Count));
            m_hlstCallList.Remove(hOneXCall);
            writeToLog("callEnded()", String.Format("Call Count After: {0}", m_hlstCallList.Count));
        }
        #endregion //ISFINTERFACE_IMPLEMENTATION
        #region ONE_X_CALL_INTERFACE_FUNCTN_IMPLMTN
        public virtual string getNextRequestID()
        {
            // Each request takes the current number and moves it on, so no two requests share an ID.
            return (ms_ulRequestID++).ToString();

        }
        #endregion //#region ONE_X_CALL_INTERFACE_FUNCTN_IMPLMTN

        #region Housekeeping functions
        /// <summary>
        /// disconnect() runs first while the call list and the log manager still exist, because it
        /// uses both. The log manager is disposed last because every step before it writes to the
        /// log. stopListening and stopPollForOneX return quietly once their thread field is null,
        /// so repeating stopListening after disconnect() does no harm.
        /// </summary>
        private void releaseResources()
        {
            disconnect();
            stopListening();
            stopPollForOneX();
            if(null != m_hStrLastCallPlacedTo)
            {
                m_hStrLastCallPlacedTo = null;
            }
            if(null != ms_pReceiveBuffer)
            {
                ms_pReceiveBuffer = null;
            }
            
            if(null != m_hlstElementNames)
            {
                m_hlstElementNames = null;
            }

            if(null != ms_hlstSharedMessages)
            {
                ms_hlstSharedMessages = null;
            }

            if(null != m_hlstCallList)
            {
                m_hlstCallList = null;
            }

            if(null != m_hLogManager)
            {
                m_hLogManager.Dispose();
                m_hLogManager = null;
            }
        }

        /// <summary>
        /// Runs on the form's UI thread, so the handlers reached from here and processMessage never
        /// run at the same time as each other. Worker threads reach this code only by posting
        /// messages to the window queue.
        /// </summary>
        protected override void WndProc(ref Message f_mMsg)
        {
            switch(f_mMsg.Msg)
            {
                // One-X has gone: mark it not running, report the logout and start polling for it
                // to come back.
                case ONEX_CONN_REMOVED:
                    writeToLog("WndProc()", String.Format("List Count: {0}", m_hlstCallList.Count));
                    ms_boOneXRunning = false;                   
                    informAMOneXLoggedOut();
                    startPollForOneX();
                    break;

                case ONEX_DATA_RECEIVED:
                    processMessage();
                    break;

                // Posted by establishTCPConnection after a successful connect. The listener is
                // started before registration so that the reply to the register request is read.
                case ONEX_RUNNING:
                    ms_boOneXRunning = true;
                    startListening();
                    registerApplication();
                    break;

                default:
                    base.WndProc(ref f_mMsg);
                    break;
            }
        }

        /// <summary>
        /// Loops while the socket exists and is connected, decoding each Receive as UTF-8 and
        /// queuing it for the UI thread. The loop ends only through an exception: a socket error, a
        /// thread abort or the zero-byte read turned into a SocketException. The catch then stops
        /// listening if the socket is gone, and posts ONEX_CONN_REMOVED in every case.
        /// </summary>
        private static void listenThreadStart()
        {
            int nDataRcvd = 0;
            Exception hException = null;
            string hReceivedData = null;

            hException = null;
            try
            {
                while((null != m_hListenerSocket) && (m_hListenerSocket.Connected))
                {

                    // Receive blocks until there is 1 byte of data in the
                    // device's message queue, and then reads as much data
                    // as is available up until the size of the byte buffer
                    nDataRcvd = m_hListenerSocket.Receive(ms_pReceiveBuffer);

                    if(nDataRcvd > 0)
                    {
                        // Create a string from the received data
                        hReceivedData = System.Text.Encoding.UTF8.GetString(ms_pReceiveBuffer, 0, nDataRcvd);

                        writeToLog("listenThreadStart()", "Lock message list");
                        // Same lock object that processMessage takes, so adding here never
                        // overlaps a removal there.
                        Monitor.Enter(ms_hlstSharedMessages);
                        if(null != ms_hlstSharedMessages)
                        {
                            ms_hlstSharedMessages.Add(hReceivedData);
                        }
                        Monitor.Exit(ms_hlstSharedMessages);
                        writeToLog("listenThreadStart()", "Remove lock from message list");

                        // Broadcast to MainForm thread to start processing received data.  Cant use Invoke() as m_hListeningThread is not created through Invoke
                        sendMessageToAdapter(ONEX_DATA_RECEIVED);
                    }
                    else
                    {
                        // A read of zero bytes means one-X closed its end. It is handled as a lost
                        // connection instead of being read again, at once, for ever.
                        throw new SocketException((int)SocketError.ConnectionReset);
                    }
                }
            }
            catch(Exception hExcep)
            {
                hException = hExcep;
                //handle abnormal termination of one-X
                if((null == m_hListenerSocket) || (!m_hListenerSocket.Connected))
                {
                    writeToLog("listenThreadStart()", String.Format("Stop listening as {0}", hException.Message));
                    stopListening();
                }

                writeToLog("listenThreadStart()", "Inform adapter that oneX has disconnected");
                // Posted from the catch, so an abort raised inside the loop also reports the lost
                // connection.
                sendMessageToAdapter(ONEX_CONN_REMOVED);

            }

        }

        /// <summary>
        /// Returns at once while a listener thread field is set, so a repeated ONEX_RUNNING does
        /// not start a second reader. Only stopListening clears that field.
        /// </summary>
        private static void startListening()
        {
            writeToLog("startListening()", "Start");
            if(null != m_hListeningThread)
            {
                writeToLog("startListening()", "Ending as listening thread already started");
                return;
            }

            // The thread runs the static listenThreadStart, which reads only static fields.
            m_hListeningThread = new Thread(CGaldeviaOneXImpl.listenThreadStart);
            // Nothing disposes the built-in adapters at exit: the thread must not keep the program alive.
            m_hListeningThread.IsBackground = true;

            m_hListeningThread.Start();
            writeToLog("startListening()", "End");
        }

        /// <summary>
        /// Aborts a live listener running on another thread and always clears the field. If Abort
        /// throws, the catch logs it and still clears the field, so startListening can create a
        /// fresh thread later.
        /// </summary>
        private static void stopListening()
        {
            Exception hException = null;


            writeToLog("stopListening()", "Start");
            try
            {
                if(null != m_hListeningThread)
                {
                    // The listener calls this itself when its socket is lost; it is leaving anyway and
                    // is not aborted, so it still posts ONEX_CONN_REMOVED.
                    if(m_hListeningThread.IsAlive && (Thread.CurrentThread != m_hListeningThread))
                    {
                        m_hListeningThread.Abort();
                    }
                    m_hListeningThread = null;
                }
            }
            catch(Exception hExcep)
            {
                hException = hExcep;
                writeToLog("stopListening()", String.Format("Error: {0}", hException.Message));
                if(null != m_hListeningThread)
                {
                    m_hListeningThread = null;
                }
            }

        }

        /// <summary>
        /// Starts at most one polling thread; while the field is set, further calls only log and
        /// return.
        /// </summary>
        private void startPollForOneX()
        {
            writeToLog("startPollForOneX()", "Start");
            if(null != m_hPollingForOneXThread)
            {
                writeToLog("startPollForOneX()", "Already polling");
                return;
            }

            m_hPollingForOneXThread = new Thread(pollForOneXThreadFuncn);
            m_hPollingForOneXThread.IsBackground = true;
            
            m_hPollingForOneXThread.Start();
            writeToLog("startPollForOneX()", "End");
        }

        /// <summary>
        /// Only ThreadAbortException is caught here. That happens when the polling thread calls
        /// this on itself: Abort raises it at once, the field is cleared in the catch, and the
        /// runtime raises it again when the catch ends, so "End" is not logged in that case.
        /// </summary>
        private static void stopPollForOneX()
        {
            ThreadAbortException hThreadAbortException = null;

            writeToLog("stopPollForOneX()", "Start");
            try
            {
                if(null != m_hPollingForOneXThread)
                {
                    if(m_hPollingForOneXThread.IsAlive)
                    {
                        m_hPollingForOneXThread.Abort();
                    }
                    m_hPollingForOneXThread = null;
                }

            }
            catch(ThreadAbortException hExcep)
            {
                hThreadAbortException = hExcep;
                writeToLog("stopPollForOneX()", String.Format("Error: {0}", hThreadAbortException.Message));
                writeToLog("stopPollForOneX()", "Delete thread");
                if(null != m_hPollingForOneXThread)
                {
                    m_hPollingForOneXThread = null;
                }
            }
            writeToLog("stopPollForOneX()", "End");
        }
        /// <summary>
        /// Create and initialize one-X adapter instance.
        /// </summary>
        /// <param name="f_hSFEventListener">
        /// SFEventListener is an object. this object is supplied to this method
        /// as well as getInstance function.
        /// This object when type cast to ISFEventListener on SigDesk side provides the implementation of this
        /// interface. 
        /// </param>
        private CGaldeviaOneXImpl(object f_hSFEventListener, string f_hStrSFID)
        {
            // Set true only after every step, including connect(), has finished; the finally block
            // treats false as a failed construction.
            bool boDispose = false;

            try
            {
                // Created first so every later step can log. The field is static, so a new
                // instance replaces the shared log manager.
                m_hLogManager = new SNApplogManager.CLogManager("GaldeviaOneX");

                writeToLog("CGaldeviaOneXImpl()", "Start");
                ms_hSFEventListener = f_hSFEventListener;
                ms_hStrSoftPhoneID = f_hStrSFID;
                checkIfOneXIsInstalled();
            
                ms_boOneXRunning = false;

                // Reading Handle creates the window now, so messages that connect() posts a few
                // lines below have a target. sendMessageToAdapter drops messages while this is
                // zero.
                ms_hWndThis = this.Handle;
                ms_pReceiveBuffer = new byte[8096];
                m_hlstElementNames = new List<string>();
                ms_hlstSharedMessages = new List<string>();
                m_hStrLastCallPlacedTo = String.Empty;
                // Request IDs start at 1 for each new instance.
                ms_ulRequestID = 1;
                m_hStrHookSwitchReqID = String.Empty;
                m_hlstCallList = new List<M5NS.CGaldeviaOneXCallImpl>();
                m_boMuteState = false;

                // connect() comes last because it may post ONEX_RUNNING or start polling, and both
                // rely on the handle, buffer and lists set above.
                connect();
                writeToLog("CGaldeviaOneXImpl()", "End");
                boDispose = true;
            }
            finally
            {
                // If the constructor fails before it finishes, only the Form base is disposed.
                // releaseResources() is not run for the partly built instance.
                if(!boDispose)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Linear search that returns the first call whose connection ID compares equal, or null.
        /// string.Compare treats two nulls as equal, so a null ID matches a call whose connection
        /// ID is null.
        /// </summary>
        private M5NS.CGaldeviaOneXCallImpl getCallOfThisConnecnID(string f_hStrConnecnID)
        {
            int nCallIndex = 0;
            M5NS.CGaldeviaOneXCallImpl hCallObject = null;
            M5NS.CGaldeviaOneXCallImpl hCallObjPointed = null;

            hCallObject = null;
            hCallObjPointed = null;

            for(nCallIndex = 0; nCallIndex < m_hlstCallList.Count; nCallIndex++)
            {
                hCallObject = m_hlstCallList[nCallIndex];
                if(string.Compare(f_hStrConnecnID, hCallObject.getConnectionID()) == 0)
                {
                    hCallObjPointed = hCallObject;
                    break;
                }
            }
            return hCallObjPointed;
        }

        /// <summary>
        /// Like getCallOfThisConnecnID, but only conference calls are considered and they are
        /// matched on their conference ID.
        /// </summary>
        private M5NS.CGaldeviaOneXCallImpl getConfCallOfThisConfID(string f_hStrConfID)
        {
            int nCallIndex = 0;
            M5NS.CGaldeviaOneXCallImpl hCallObject = null;
            M5NS.CGaldeviaOneXCallImpl hCallObjPointed = null;

            hCallObject = null;
            hCallObjPointed = null;

            for(nCallIndex = 0; nCallIndex < m_hlstCallList.Count; nCallIndex++)
            {
                hCallObject = m_hlstCallList[nCallIndex];
                if(!hCallObject.isConferenceCall())
                {
                    continue;
                }

                if(string.Compare(f_hStrConfID, hCallObject.getConferenceID()) == 0)
                {
                    hCallObjPointed = hCallObject;
                    break;
                }

            }
            return hCallObjPointed;
        }

        /// <summary>
        /// Can be called from any thread because it only posts and returns. The message is dropped
        /// without notice when no handle was captured or the window has been destroyed.
        /// </summary>
        private static void sendMessageToAdapter(int f_nMessageToBeSent)
        {
            if(IntPtr.Zero == ms_hWndThis)
            {
                return;
            }

            if(0 == IsWindow(ms_hWndThis))
            {
                return;
            }

            PostMessageW(ms_hWndThis, (uint)f_nMessageToBeSent, UIntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// True only for an exact, case-sensitive match with the SIP constant; isProtocolH323 does
        /// the same with the H323 constant.
        /// </summary>
        private bool isProtocolSIP()
        {
            bool boRetValue = false;

            if(0 == string.Compare(m_hStrOneXSignalProtocol, COneXAdapterDefines.SIGNAL_PROTOCOL_SIP))
            {
                boRetValue = true;
            }
            else
            {
                boRetValue = false;
            }
            return (boRetValue);
        }

        private bool isProtocolH323()
        {
            bool boRetValue = false;
            if(0 == string.Compare(m_hStrOneXSignalProtocol, COneXAdapterDefines.SIGNAL_PROTOCOL_H323))
            {
                boRetValue = true;
            }
            else
            {
                boRetValue = false;
            }
            return (boRetValue);
        }

        /// <summary>
        /// Removes every call with this conference ID whose connection ID is null or empty. Calls
        /// that carry a connection ID stay in the list.
        /// </summary>
        private void conferenceCallEnded(string f_hStrConferenceId)
        {
            int nCallIndex = 0;
            M5NS.CGaldeviaOneXCallImpl hCallObj = null;

            writeToLog("conferenceCallEnded()", String.Format("Remove Conference Call: {0}", f_hStrConferenceId));

            writeToLog("conferenceCallEnded()", String.Format("Call Count before: {0}", m_hlstCallList.Count));
            for(nCallIndex = 0; nCallIndex < m_hlstCallList.Count; nCallIndex++)
            {
                hCallObj = m_hlstCallList[nCallIndex];
                if((f_hStrConferenceId == hCallObj.getConferenceID()) && (string.IsNullOrEmpty(hCallObj.getConnectionID())))
                {
                    m_hlstCallList.Remove(hCallObj);
                    // Stepping back keeps the element that shifted into this slot from being
                    // skipped. Example: in [A, B, C] with A and B matching, removing A at index 0
                    // sets the index to -1, the loop increments it to 0, and B is checked there.
                    nCallIndex--;
                }
            }
            writeToLog("conferenceCallEnded()", String.Format("Call Count after: {0}", m_hlstCallList.Count));
        }

        /// <summary>
        /// Works once per connection ID: if a call with that ID exists, it is returned as is and
        /// the other arguments are not used. Otherwise a new call is built on the shared socket and
        /// soft phone ID, and is added to the list.
        /// </summary>
        private M5NS.CGaldeviaOneXCallImpl createCallObject(string f_hStrConnecnID, string f_hStrClientID, bool f_boIncomingCall, bool f_boConferenceCall, string f_hStrConferenceID)
        {
            M5NS.CGaldeviaOneXCallImpl hOneXCall = null;
            M5NS.CGaldeviaOneXCallImpl hExistingCall = null;

            hOneXCall = null;
            hExistingCall = null;

            hExistingCall = getCallOfThisConnecnID(f_hStrConnecnID);

            if(null != hExistingCall)
            {
                return hExistingCall;
            }

            // Call not already existing so we need to create a new Call object for it
            hOneXCall = new M5NS.CGaldeviaOneXCallImpl(this, m_hListenerSocket, ms_hStrSoftPhoneID, f_hStrConnecnID, f_hStrClientID, f_boIncomingCall, f_boConferenceCall, f_hStrConferenceID);

            m_hlstCallList.Add(hOneXCall);
            writeToLog("createCallObject()", String.Format("Call count: {0}", m_hlstCallList.Count));

            return hOneXCall;
        }

        /// <summary>
        /// A null listener makes this do nothing. A listener that does not implement
        /// ISFEventListener makes the cast throw InvalidCastException.
        /// </summary>
        private void informAMOfCallEvent(SFCallEvents f_eCallEvent, SeldeTo.ICall f_hCallObj)
        {
            ISFEventListener hSFEventListener = null;

            hSFEventListener = (ISFEventListener)ms_hSFEventListener;

            if(null != hSFEventListener)
            {
                hSFEventListener.handleCallEvents(f_eCallEvent, f_hCallObj);
            }
        }

        private void checkIfOneXIsRunning()
        {
            writeToLog("checkIfOneXIsRunning()", "");
            establishTCPConnection();

        }
        /// <summary>
        /// Opens a TCP connection to the local address constant on port 6225 and posts ONEX_RUNNING
        /// when it succeeds. On any exception it clears the running flag, stops the listener,
        /// closes and nulls the socket, and logs the error. Nothing is rethrown, so callers learn
        /// the result only from m_hListenerSocket and the later window message.
        /// </summary>
        private static void establishTCPConnection()
        {
            bool boConnectFailed = false;
            Exception hException = null;
            SocketException hSockExcep = null;
            Exception hConnectException = null;
            IPAddress hIPAdd = null;
            IPEndPoint hIPEndPoint = null;

            hIPAdd = null;
            hIPEndPoint = null;
            hException = null;
            hSockExcep = null;
            hConnectException = null;

            writeToLog("establishTCPConnection()", "Start");
            boConnectFailed = false;
            try
            {

                writeToLog("establishTCPConnection()", "Start connecting");

                hIPAdd = IPAddress.Parse(COneXAdapterDefines.ONEX_LOCALHOST_IP_ADDRESS);
                hIPEndPoint = new IPEndPoint(hIPAdd, 6225);
                m_hListenerSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                // With linger on for 10 seconds, closing the socket waits up to 10 seconds for
                // unsent data to be delivered.
                m_hListenerSocket.LingerState = new LingerOption(true, 10);
                m_hListenerSocket.Connect(hIPEndPoint);

                writeToLog("establishTCPConnection()", String.Format("Socket connected to {0}", m_hListenerSocket.RemoteEndPoint.ToString()));

                // Posted so that starting the listener and registering run in WndProc on the UI
                // thread, whichever thread made the connection.
                sendMessageToAdapter(ONEX_RUNNING);
            }

            catch(SocketException hExcep)
            {
                hSockExcep = hExcep;
                boConnectFailed = true;
                hConnectException = hSockExcep;
            }
            catch(Exception hExcep)
            {
                hException = hExcep;
                boConnectFailed = true;
                hConnectException = hException;
            }

            if(boConnectFailed)
            {
                ms_boOneXRunning = false;
                stopListening();
                if(null != m_hListenerSocket)
                {
                    m_hListenerSocket.Close();
                    m_hListenerSocket.Dispose();
                    m_hListenerSocket = null;
                }
                writeToLog("establishTCPConnection()", String.Format("Error: {0}", hConnectException.Message));
            }
            writeToLog("establishTCPConnection()", "End");
        }

        /// <summary>
        /// Encodes the text as ASCII, so any character outside ASCII becomes '?'. The caller owns
        /// the returned stream.
        /// </summary>
        private MemoryStream prepareForDeserialization(string f_hStrMessage)
        {
            MemoryStream hMemStream = null;
            Byte[] hbyMessage = null;

            hbyMessage = null;
            hMemStream = null;

            System.Text.ASCIIEncoding hEncoding = new System.Text.ASCIIEncoding();

            hbyMessage = hEncoding.GetBytes(f_hStrMessage);
            hMemStream = new MemoryStream(hbyMessage);
            return hMemStream;
        }

        /// <summary>
        /// Drains the shared list one string at a time and holds the lock only while taking each
        /// one, so the listener can keep queuing during parsing. Each string is split into
        /// elements, and each element goes to the handler for its root element name; names not
        /// listed are ignored. A shutdown request is posted as ONEX_CONN_REMOVED, so teardown runs
        /// from the window queue after this batch instead of in the middle of it.
        /// </summary>
        private void processMessage()
        {
            string hElementName = null;
            string hStrParsedStr = null;
            string hMsgToBeParsed = null;

            hStrParsedStr = null;
            hElementName = null;

            m_hlstElementNames.Clear();

            // Count is read outside the lock; the listener only adds entries, so a non-zero count
            // stays non-zero until this thread removes one.
            while(ms_hlstSharedMessages.Count > 0)
            {
                writeToLog("processMessage()", "Lock message list");
                Monitor.Enter(ms_hlstSharedMessages);
                hMsgToBeParsed = ms_hlstSharedMessages[0];
                ms_hlstSharedMessages.RemoveAt(0);
                Monitor.Exit(ms_hlstSharedMessages);
                writeToLog("processMessage()", "Release lock message list");

                parseReceivedData(hMsgToBeParsed);

                while(m_hlstElementNames.Count > 0)
                {
                    hStrParsedStr = m_hlstElementNames[0];
                    hElementName = getMessageElementName(hStrParsedStr);
                    m_hlstElementNames.RemoveAt(0);
                    writeToLog("processMessage()", hElementName);

                    if(0 == string.Compare(hElementName, CGaldeviaOneXMessageDefines.ONEX_REGISTER_RESPONSE))
                    {
                        handleRegistrnResponse(hStrParsedStr);
                    }

                    else if(0 == string.Compare(hElementName, CGaldeviaOneXMessageDefines.ONEX_SHUTDOWN_REQUEST))
                    {
                        sendMessageToAdapter(ONEX_CONN_REMOVED);
                    }
                    else if(0 == string.Compare(hElementName, CGaldeviaOneXMessageDefines.ONEX_INCOMING_SESSION_EVENT))
                    {
                        handleIncomingCall(hStrParsedStr);
                    }
                    else if(0 == string.Compare(hElementName, CGaldeviaOneXMessageDefines.ONEX_ACCEPTSESSION_RESPONSE))
                    {
                        handleAcceptCallResp(hStrParsedStr);
                    }
                    else if(0 == string.Compare(hElementName, CGaldeviaOneXMessageDefines.ONEX_SESSION_ENDED_EVENT))
                    {
                        handleCallEndedEvent(hStrParsedStr);
                    }
                    else if(0 == string.Compare(hElementName, CGaldeviaOneXMessageDefines.ONEX_ENDSESSION_RESPONSE))
                    {
                        handleEndSessionResp(hStrParsedStr);
                    }
                    else if(0 == string.Compare(hElementName, CGaldeviaOneXMessageDefines.ONEX_SESSION_CREATED_EVENT))
                    {
                        handleSessionCreatedEvent(hStrParsedStr);
                    }

                    else if(0 == string.Compare(hElementName, CGaldeviaOneXMessageDefines.ONEX_ESTABLISHED_EVENT))
                    {
                        handleCallEstablished(hStrParsedStr);
                    }
                    else if(0 == string.Compare(hElementName, CGaldeviaOneXMessageDefines.ONEX_HELD_EVENT))
                    {
                        handleHeldEvent(hStrParsedStr);
                    }
                    else if(0 == string.Compare(hElementName, CGaldeviaOneXMessageDefines.ONEX_UNHELD_EVENT))
                    {
                        handleUnheldEvent(hStrParsedStr);
                    }
                    else if(0 == string.Compare(hElementName, CGaldeviaOneXMessageDefines.ONEX_CREATESESSION_RESPONSE))
                    {
                        handleCreateSessionResponse(hStrParsedStr);
                    }
                    else if(0 == string.Compare(hElementName, CGaldeviaOneXMessageDefines.ONEX_FAILED_EVENT))
                    {
                        handleFailedEvent(hStrParsedStr);
                    }
                    else if(0 == string.Compare(hElementName, CGaldeviaOneXMessageDefines.ONEX_SESSION_DENIED_EVENT))
                    {
                        handleSessionDeniedEvent(hStrParsedStr);
                    }
                    else if(0 == string.Compare(hElementName, CGaldeviaOneXMessageDefines.ONEX_SESSION_UPDATED_EVENT))
                    {
                        handleSessionUpdatedEvent(hStrParsedStr);
                    }
                    else if(0 == string.Compare(hElementName, CGaldeviaOneXMessageDefines.ONEX_CONFERENCE_CREATED_EVENT))
                    {
                        handleConfCreatedEvent(hStrParsedStr);
                    }
                    else if(0 == string.Compare(hElementName, CGaldeviaOneXMessageDefines.ONEX_CONFERENCE_ENDED_EVENT))
                    {
                        handleConfEndedEvent(hStrParsedStr);
                    }
                    else if(0 == string.Compare(hElementName, CGaldeviaOneXMessageDefines.ONEX_CONFERENCE_HELD_EVENT))
                    {
                        handleConfHeldEvent(hStrParsedStr);
                    }
                    else if(0 == string.Compare(hElementName, CGaldeviaOneXMessageDefines.ONEX_CONFERENCE_UNHELD_EVENT))
                    {
                        handleConfUnheldEvent(hStrParsedStr);
                    }
                    else if(0 == string.Compare(hElementName, CGaldeviaOneXMessageDefines.ONEX_END_CONFERENCE_RESPONSE))
                    {
                        handleEndConfResponse(hStrParsedStr);
                    }

                }
            }
        }
        /// <summary>
        /// Cuts the trimmed string into top-level elements, adds each one to m_hlstElementNames,
        /// and recurses on what follows. A string without '&lt;', without "xmlns" or without the
        /// matching end tag adds nothing, and the text after that point is not examined.
        /// </summary>
        private void parseReceivedData(string f_hReceivedData)
        {
            int nStartIndex = 0;
            string hString = null;
            string hEndElement = null;
            int nEndElementIndex = 0, nElementEnd = 0, nXmlnsIndex = 0;
            string hStrParsedString = null;

            hString = null;

            if(string.IsNullOrEmpty(f_hReceivedData))
            {
                return;
            }

            f_hReceivedData = f_hReceivedData.Trim();

            nStartIndex = f_hReceivedData.IndexOf('<');

            if(nStartIndex < 0)
            {
                return;
            }

            nXmlnsIndex = f_hReceivedData.IndexOf("xmlns");
            if(nXmlnsIndex < 0)
            {
                return;
            }

            // The element name is the text between the first '<' and the first "xmlns". Example:
            // for '<Foo xmlns="abcde"></Foo><Bar ...>', '<' is at 0 and "xmlns" at 5, so
            // Substring(1, 4) gives "Foo ", which is trimmed to "Foo", and the end tag searched
            // for is "</Foo>".
            hString = f_hReceivedData.Substring(nStartIndex + 1, (nXmlnsIndex - 1) - nStartIndex);

            hString = hString.Trim();

            hEndElement = String.Format("</{0}>", hString);

            nEndElementIndex = f_hReceivedData.IndexOf(hEndElement);
            if(nEndElementIndex < 0)
            {
                return;
            }

            nElementEnd = nEndElementIndex + hEndElement.Length;

            // In the example, "</Foo>" is found at 19 and is 6 long, so nElementEnd is 25 and the first
            // element is characters 0 to 24. Parsing then recurses on the remaining "<Bar ...>".
            // An empty remainder ends the recursion at the first check.
            hStrParsedString = f_hReceivedData.Substring(nStartIndex, nElementEnd - nStartIndex);
            m_hlstElementNames.Add(hStrParsedString);

            hString = f_hReceivedData.Substring(nElementEnd);
            hString = hString.Trim();

            parseReceivedData(hString);
        }

        /// <summary>
        /// Loads the element as XML with XmlResolver set to null, so no external resources are
        /// fetched, and returns the root element's qualified name. Text that is not well-formed XML
        /// is logged and gives "".
        /// </summary>
        private string getMessageElementName(string f_hStrMessage)
        {
            XmlDocument hXmlDoc = null;
            String hString = null;

            hXmlDoc = null;
            hString = null;

            Exception hErr = null;

            hString = "";

            try
            {
                hXmlDoc = new XmlDocument();
                hXmlDoc.XmlResolver = null;
                hXmlDoc.LoadXml(f_hStrMessage);
                hString = hXmlDoc.DocumentElement.Name;
            }
            catch(Exception hEx)
            {
                hErr = hEx;
                writeToLog("getMessageElementName()", String.Format("Error: {0}", hErr.Message));
            }


            return hString;
        }
        /// <summary>
        /// Sends a register request with a new request ID on the shared socket; whatever sendObject
        /// writes into hString is logged.
        /// </summary>
        private void registerApplication()
        {
            CRegisterApplicationRequest hRegisterAppReq = null;
            string hString = null;

            hString = null;
            hRegisterAppReq = null;

            writeToLog("registerApplication()", "Start");

            hRegisterAppReq = new CRegisterApplicationRequest();
            hRegisterAppReq.setRequestID(getNextRequestID());

            hString = "";
            CGaldeviaOneXUtilities.sendObject(m_hListenerSocket, hRegisterAppReq, typeof(CRegisterApplicationRequest), ref hString);

            writeToLog("registerApplication()", hString);
            writeToLog("registerApplication()", "End");
        }
        /// <summary>
        /// Sends the client ID and a new request ID on the current socket; disconnect() calls this
        /// before closing the socket.
        /// </summary>
        private void unregisterHeadSetup()
        {
            CUnregisterApplicationRequest hUnregisterAppReq = null;
            string hString = null;

            hString = null;
            hUnregisterAppReq = null;

            writeToLog("unregisterHeadSetup()", "Start");

            hUnregisterAppReq = new CUnregisterApplicationRequest();
            hUnregisterAppReq.setClientID(m_hStrClientId);
            hUnregisterAppReq.setRequestID(getNextRequestID());

            hString = "";
            CGaldeviaOneXUtilities.sendObject(m_hListenerSocket, hUnregisterAppReq, typeof(CUnregisterApplicationRequest), ref hString);

            writeToLog("unregisterHeadSetup()", hString);
            writeToLog("unregisterHeadSetup()", "End");
        }
        /// <summary>
        /// releaseResources runs only on explicit disposal; the finalizer path disposes only the
        /// Form base. After disposal, getInstance builds a new instance.
        /// </summary>
        protected override void Dispose(bool f_boDisposing)
        {
            if(f_boDisposing)
            {
                // The finally block disposes the Form base even if releaseResources() throws.
                try
                {
                    releaseResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Sets up a 300 by 300 window titled "GaldeviaOneXAdapter" with zero padding and
        /// font-based auto-scaling.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Size size = new Size(300, 300);
            this.Size = size;
            this.Text = "GaldeviaOneXAdapter";

            Padding padding = new Padding(0);
            this.Padding = padding;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion //Housekeeping functions
    }
}
