// Stand-in for the ShoreTel STML control (type library STMLCONTROLLib, coclass Ctl), under Mono:
// CreateObject("STMLControl.Ctl") gives this class. It shows the line and calls of the Communicator
// stand-in (ShoreTelCommunicatorStub.cs), carries out the requests on them and queues their events:
// EventReady once an event, raised on the thread that created the control, and GetNextEvent hands
// them out in order.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using STMLCONTROLLib;

namespace STMLControlStub
{
    [ProgId("STMLControl.Ctl")]
    public class CSTMLControlStub : Ctl
    {
        private readonly object m_hLock = new object();
        private readonly Queue<object[]> m_hqEvents = new Queue<object[]>();
        private readonly HashSet<int> m_hsetOpenLines = new HashSet<int>();
        /// <summary>A window of the creating thread: the events are raised there, as an STA control does.</summary>
        private readonly Control m_hInvoker;
        private bool m_boInitialized;

        public event _ICtlEvents_EventReadyEventHandler EventReady;

        public bool LogFile { get; set; }
        public ControlLogLevel LogLevel { get; set; }
        public string LogFileName { get; set; }

        public CSTMLControlStub()
        {
            m_hInvoker = new Control();
            m_hInvoker.CreateControl();
            IntPtr hWindow = m_hInvoker.Handle;
            CShoreTelCommunicatorStub.ensureStarted();
        }

        /// <summary>
        /// Queues an event of the Communicator and tells the control's user, who pulls it with
        /// GetNextEvent.
        /// </summary>
        internal void queueEvent(object[] f_aoEvent)
        {
            lock (m_hLock)
            {
                m_hqEvents.Enqueue(f_aoEvent);
            }
            try
            {
                m_hInvoker.BeginInvoke((MethodInvoker)(() => EventReady?.Invoke()));
            }
            catch (InvalidOperationException)
            {
                // The creating thread's window is gone: nobody is left to tell.
            }
        }

        public TAPIError Initialize()
        {
            return InitializeEx(false);
        }

        public TAPIError InitializeEx(bool bSupportPhoneFeatures)
        {
            lock (m_hLock)
            {
                m_boInitialized = true;
            }
            CShoreTelCommunicatorStub.add(this);
            AppLog(ControlLogLevel.cllLow, "Initialized");
            return TAPIError.errSuccess;
        }

        public void Shutdown()
        {
            CShoreTelCommunicatorStub.remove(this);
            lock (m_hLock)
            {
                m_boInitialized = false;
                m_hqEvents.Clear();
                m_hsetOpenLines.Clear();
            }
        }

        public bool IsInitialized()
        {
            lock (m_hLock)
            {
                return m_boInitialized;
            }
        }

        /// <summary>
        /// The oldest queued event: its type, then its data; cevNone when none is queued.
        /// </summary>
        public object GetNextEvent()
        {
            lock (m_hLock)
            {
                return (0 < m_hqEvents.Count) ? m_hqEvents.Dequeue() : new object[] { (int)ControlEvent.cevNone };
            }
        }

        public int GetLineCount() => IsInitialized() ? 1 : 0;
        public object GetLines() => IsInitialized() ? new int[] { CShoreTelCommunicatorStub.LINE_ID } : new int[0];
        public int FindLineByAddress(string bstrAddress) => (CShoreTelCommunicatorStub.LINE_ADDRESS == bstrAddress) ? CShoreTelCommunicatorStub.LINE_ID : -1;
        public int FindLineByAddressRaw(string bstrAddress) => FindLineByAddress(bstrAddress);
        public int FindLineByPermanentID(int nPermanentID) => (CShoreTelCommunicatorStub.LINE_ID == nPermanentID) ? CShoreTelCommunicatorStub.LINE_ID : -1;
        public int LineGetPermanentID(int nLineID) => (CShoreTelCommunicatorStub.LINE_ID == nLineID) ? nLineID : -1;
        public string LineGetName(int nLineID) => (CShoreTelCommunicatorStub.LINE_ID == nLineID) ? CShoreTelCommunicatorStub.LINE_NAME : string.Empty;
        public string LineGetAddress(int nLineID) => (CShoreTelCommunicatorStub.LINE_ID == nLineID) ? CShoreTelCommunicatorStub.LINE_ADDRESS : string.Empty;

        /// <summary>The line can be opened while it exists, in service or not.</summary>
        public TAPIError LineOpen(int nLineID)
        {
            lock (m_hLock)
            {
                if (!m_boInitialized)
                {
                    return TAPIError.errUninitialized;
                }
                if (CShoreTelCommunicatorStub.LINE_ID != nLineID)
                {
                    return TAPIError.errBadDeviceID;
                }
                m_hsetOpenLines.Add(nLineID);
                return TAPIError.errSuccess;
            }
        }

        public TAPIError LineClose(int nLineID)
        {
            lock (m_hLock)
            {
                return m_hsetOpenLines.Remove(nLineID) ? TAPIError.errSuccess : TAPIError.errInvalLineHandle;
            }
        }

        public bool LineIsOpen(int nLineID)
        {
            lock (m_hLock)
            {
                return m_hsetOpenLines.Contains(nLineID);
            }
        }

        public bool LineIsConnected(int nLineID) => LineIsOpen(nLineID) && CShoreTelCommunicatorStub.isRunning;
        public bool LineIsInService(int nLineID) => (CShoreTelCommunicatorStub.LINE_ID == nLineID) && CShoreTelCommunicatorStub.isInService;
        public bool LineIsConnectedInService(int nLineID) => LineIsConnected(nLineID) && LineIsInService(nLineID);

        /// <summary>A call on an open line; the call ID, or a negative error.</summary>
        public int LineMakeCall(int nLineID, string bstrNumber, string bstrCallerID, string bstrCallerIDName, int nFlags)
        {
            if (!LineIsOpen(nLineID))
            {
                return (int)TAPIError.errInvalLineHandle;
            }
            return CShoreTelCommunicatorStub.dial(nLineID, bstrNumber);
        }

        public int CallAnswer(int nCallID) => CShoreTelCommunicatorStub.answer(nCallID);
        public int CallHold(int nCallID) => CShoreTelCommunicatorStub.hold(nCallID);
        public int CallUnhold(int nCallID) => CShoreTelCommunicatorStub.unhold(nCallID);
        public int CallDrop(int nCallID) => CShoreTelCommunicatorStub.drop(nCallID);
        public int CallMute(int nCallID, bool bMute) => CShoreTelCommunicatorStub.mute(nCallID, bMute);

        public bool CallIsInbound(int nCallID) => CShoreTelCommunicatorStub.find(nCallID)?.m_boInbound ?? false;
        public TAPICallState CallGetState(int nCallID) => CShoreTelCommunicatorStub.find(nCallID)?.m_eState ?? TAPICallState.tcsIdle;
        public string CallGetCallerID(int nCallID) => CShoreTelCommunicatorStub.find(nCallID)?.m_hStrCallerID ?? string.Empty;
        public string CallGetCallerIDName(int nCallID) => CShoreTelCommunicatorStub.find(nCallID)?.m_hStrCallerIDName ?? string.Empty;
        public string CallGetCalledID(int nCallID) => CShoreTelCommunicatorStub.find(nCallID)?.m_hStrCalledID ?? string.Empty;
        public string CallGetCalledIDName(int nCallID) => CShoreTelCommunicatorStub.find(nCallID)?.m_hStrCalledIDName ?? string.Empty;

        public string GetVersion() => "STML control stand-in 1.0";

        /// <summary>The control's own log, when LogFile is set, in LogFileName.</summary>
        public void AppLog(ControlLogLevel cll, string bstrLogMsg)
        {
            if (!LogFile || string.IsNullOrEmpty(LogFileName) || cll > LogLevel)
            {
                return;
            }
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(LogFileName));
                File.AppendAllText(LogFileName, string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}{2}", DateTime.Now, bstrLogMsg, Environment.NewLine));
            }
            catch (Exception hException)
            {
                Console.Error.WriteLine("STMLControlStub: " + hException.Message);
            }
        }

        // The Communicator stand-in has no forwarding, transfer, conference, park, recording, wave,
        // data or phone-device features: these requests fail as the control fails an operation
        // that is not available, and the questions get empty answers.
        public ShoreTelLineType LineGetType(int nLineID) => default(ShoreTelLineType);
        public int LineSetStatus(int nLineID, ShoreTelLineStatusCmd sls) => (int)TAPIError.errOperationUnavail;
        public int LineForward(int nLineID, bool bDND, string bstrUncond, string bstrBusy, string bstrNoAnswer, string bstrBusyNoAnswer) => (int)TAPIError.errOperationUnavail;
        public bool LineIsFWDDND(int nLineID) => false;
        public bool LineIsDND(int nLineID) => false;
        public string LineGetFWDUNCOND(int nLineID) => string.Empty;
        public string LineGetFWDBUSY(int nLineID) => string.Empty;
        public string LineGetFWDNOANSW(int nLineID) => string.Empty;
        public string LineGetFWDBUSYNA(int nLineID) => string.Empty;
        public int LineSetMWI(int nLineID, bool bMWI) => (int)TAPIError.errOperationUnavail;
        public bool LineIsMWI(int nLineID) => false;
        public int LineSetStationMWI(int nLineID, string bstrStationExtension, bool bMWI) => (int)TAPIError.errOperationUnavail;
        public int LinePickup(int nLineID, string bstrNumber) => (int)TAPIError.errOperationUnavail;
        public int LineUnpark(int nLineID, string bstrNumber) => (int)TAPIError.errOperationUnavail;
        public int LineBargeIn(int nLineID, string bstrNumber) => (int)TAPIError.errOperationUnavail;
        public int LineSilentMonitor(int nLineID, string bstrNumber) => (int)TAPIError.errOperationUnavail;
        public int CallConvertMonitorToBargeIn(int nCallID) => (int)TAPIError.errOperationUnavail;
        public int CallBlindTransfer(int nCallID, string bstrNumber) => (int)TAPIError.errOperationUnavail;
        public int CallTransfer(int nConsultCallID, int nHeldCallID) => (int)TAPIError.errOperationUnavail;
        public int CallConference(int nConsultCallID, int nHeldCallID) => (int)TAPIError.errOperationUnavail;
        public int CallPark(int nCallID, string bstrNumber) => (int)TAPIError.errOperationUnavail;
        public int CallSendToMailBox(int nCallID, string bstrNumber) => (int)TAPIError.errOperationUnavail;
        public int CallRecord(int nCallID, string bstrNumber, string bstrContext) => (int)TAPIError.errOperationUnavail;
        public TAPIError CallGenerateDigits(int nCallID, string bstrDigits) => TAPIError.errOperationUnavail;
        public int CallGetTAPIID(int nCallID) => (int)TAPIError.errOperationUnavail;
        public TAPICallReason CallGetReason(int nCallID) => default(TAPICallReason);
        public bool CallIsExternal(int nCallID) => false;
        public int CallGetStateDetail(int nCallID) => (int)TAPIError.errOperationUnavail;
        public string CallGetConnectedID(int nCallID) => string.Empty;
        public string CallGetConnectedIDName(int nCallID) => string.Empty;
        public string CallGetRedirectingID(int nCallID) => string.Empty;
        public string CallGetRedirectingIDName(int nCallID) => string.Empty;
        public string CallGetRedirectionID(int nCallID) => string.Empty;
        public string CallGetRedirectionIDName(int nCallID) => string.Empty;
        public string CallGetData(int nCallID) => string.Empty;
        public string CallGetGUID(int nCallID) => string.Empty;
        public ShoreTelPartyType CallGetPartyType(int nCallID, int nParty) => default(ShoreTelPartyType);
        public ShoreTelTrunkType CallGetPartyTrunkType(int nCallID, int nParty) => default(ShoreTelTrunkType);
        public int CallGetPartyCCOID(int nCallID, int nParty) => (int)TAPIError.errOperationUnavail;
        public int CallGetPartyTrunkSwitch(int nCallID, int nParty) => (int)TAPIError.errOperationUnavail;
        public int CallGetPartyTrunkPort(int nCallID, int nParty) => (int)TAPIError.errOperationUnavail;
        public string CallGetPartyTrunkPortName(int nCallID, int nParty) => string.Empty;
        public string CallGetParty(int nCallID, int nParty) => string.Empty;
        public string CallGetDNISID(int nCallID) => string.Empty;
        public string CallGetDNISIDName(int nCallID) => string.Empty;
        public string CallGetAllProperties(int nCallID) => string.Empty;
        public string CallGetProperty(int nCallID, string bstrName) => string.Empty;
        public int CallSetData(int nCallID, string bstrData) => (int)TAPIError.errOperationUnavail;
        public int CallSetProperty(int nCallID, string bstrName, string bstrValue) => (int)TAPIError.errOperationUnavail;
        public ShoreTelCallTypeGroup CallGetType(int nCallID) => default(ShoreTelCallTypeGroup);
        public int WavePlayGetID(int nCallID) => (int)TAPIError.errOperationUnavail;
        public string WavePlayGetName(int nCallID) => string.Empty;
        public ControlWaveResult WavePlayStart(int nCallID, string bstrFileName, int nMillisecondsOffset, bool bPaused) => ControlWaveResult.cwrNoWaveDevice;
        public ControlWaveResult WavePlayStartEx(int nCallID, string bstrFileName, int nMillisecondsOffset, bool bPaused, int nTimeout, int nInterDigitTimeout, bool bClearDigits, int nMaxDigits, string bstrExitDigits, string bstrEscapeDigits, string bstrAcceptDigits, int nRewindDigit, int nForwardDigit) => ControlWaveResult.cwrNoWaveDevice;
        public ControlWaveResult WavePlayStartMultiple(int nCallID, ref System.Array pArrayBstrFileNames, bool bPaused) => ControlWaveResult.cwrNoWaveDevice;
        public ControlWaveResult WavePlayStartMultipleEx(int nCallID, ref System.Array pArrayBstrFileNames, bool bPaused, int nTimeout, int nInterDigitTimeout, bool bClearDigits, int nMaxDigits, string bstrExitDigits, string bstrEscapeDigits, string bstrAcceptDigits, int nRewindDigit, int nForwardDigit) => ControlWaveResult.cwrNoWaveDevice;
        public ControlWaveResult WavePlayStop(int nCallID) => ControlWaveResult.cwrNoWaveDevice;
        public ControlWaveResult WavePlaySkip(int nCallID, int nMillisecondsSkip) => ControlWaveResult.cwrNoWaveDevice;
        public ControlWaveResult WavePlayPause(int nCallID) => ControlWaveResult.cwrNoWaveDevice;
        public ControlWaveResult WavePlayResume(int nCallID) => ControlWaveResult.cwrNoWaveDevice;
        public bool WavePlayIsActive(int nCallID) => false;
        public bool WavePlayIsPaused(int nCallID) => false;
        public int WavePlayGetPosition(int nCallID) => (int)TAPIError.errOperationUnavail;
        public int WavePlayGetLength(int nCallID) => (int)TAPIError.errOperationUnavail;
        public string WavePlayGetCurrentFileName(int nCallID) => string.Empty;
        public int WavePlayGetCurrentFile(int nCallID) => (int)TAPIError.errOperationUnavail;
        public int WavePlayGetTotalFiles(int nCallID) => (int)TAPIError.errOperationUnavail;
        public int WaveRecordGetID(int nCallID) => (int)TAPIError.errOperationUnavail;
        public string WaveRecordGetName(int nCallID) => string.Empty;
        public ControlWaveResult WaveRecordStart(int nCallID, string bstrFileName, bool bAppend) => ControlWaveResult.cwrNoWaveDevice;
        public ControlWaveResult WaveRecordStartEx(int nCallID, string bstrFileName, bool bAppend, int nTimeout, bool bClearDigits, string bstrExitDigits, string bstrEscapeDigits) => ControlWaveResult.cwrNoWaveDevice;
        public ControlWaveResult WaveRecordStop(int nCallID) => ControlWaveResult.cwrNoWaveDevice;
        public bool WaveRecordIsActive(int nCallID) => false;
        public int WaveRecordGetPosition(int nCallID) => (int)TAPIError.errOperationUnavail;
        public int PhoneGetID(int nLineID) => (int)TAPIError.errOperationUnavail;
        public TAPIPhoneHookSwitchMode PhoneGetHookSwitchMode(int nLineID, TAPIPhoneHookSwitchDev p_tpd) => default(TAPIPhoneHookSwitchMode);
        public ShoreTelPhoneDevState PhoneGetDevState(int nLineID) => default(ShoreTelPhoneDevState);
        public string PhoneGetDigits(int nLineID) => string.Empty;
        public int CallSTBlindTransfer(int nCallID, string bstrNumber, int nUserGroupID, int nRestriction, int nFlags) => (int)TAPIError.errOperationUnavail;
        public int CallSetTreatment(int nCallID, TAPICallTreatment tct) => (int)TAPIError.errOperationUnavail;
        public int CallSTHoldSilent(int nCallID) => (int)TAPIError.errOperationUnavail;
        public int CallRecordStop(int nCallID, string bstrNumber) => (int)TAPIError.errOperationUnavail;
        public int LineRecord(int nLineID, int nCallID, string bstrExtensionToCall, string bstrContext) => (int)TAPIError.errOperationUnavail;
        public int CallRecordPersistent(int nCallID, string bstrNumber, string bstrContext) => (int)TAPIError.errOperationUnavail;
        public int LineRecordPersistent(int nLineID, int nCallID, string bstrExtensionToCall, string bstrContext) => (int)TAPIError.errOperationUnavail;
        public ControlWaveResult WaveRecordStartEx2(int nCallID, string bstrFileName, bool bAppend, int nTimeout, bool bClearDigits, string bstrExitDigits, string bstrEscapeDigits, int nSilenceThreshold, int nSilenceTimeout, bool bSilenceDoNotSave) => ControlWaveResult.cwrNoWaveDevice;
        public int WaveRecordGetSilenceTime(int nCallID) => (int)TAPIError.errOperationUnavail;
        public int WaveRecordGetSilenceLevel(int nCallID) => (int)TAPIError.errOperationUnavail;
        public void WaveFileAppend(string bstrFile, string bstrFileToAppend) { }
    }
}
