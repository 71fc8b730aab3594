using System;
using System.Threading;

/// <summary>
/// Hfp error codes
/// </summary>
public enum HfpErrors {
  HFP_ERROR_DEVICE_NOT_CONNECTED         = -310,
  HFP_ERROR_STACK_NOT_INITIALISED        = -309,
  HFP_ERROR_MODE_UNSUPPORTED             = -308,
  HFP_ERROR_PORT_CLOSE                   = -307,
  HFP_ERROR_PORT_OPEN                    = -306,
  HFP_ERROR_MEMORY                       = -305,
  HFP_ERROR_SDP_RECORD_FAILED            = -304,
  HFP_ERROR_STACK_SERVER_NOT_UP          = -303,
  HFP_ERROR_DEVICE_NOT_READY             = -302,
  HFP_ERROR_INVALID_PARAMETER            = -301,
  /// <summary>
  /// Generic error
  /// </summary>
  HFP_ERROR                              = -300,
  /// <summary>
  /// No error
  /// </summary>
  HFP_NO_ERROR                           =    0,
  /// <summary>
  /// The name the adapter uses for HFP_NO_ERROR
  /// </summary>
  WBTHFP_RESULT_SUCCESS                  = HFP_NO_ERROR,
}

/// <summary>
/// enums of events that have been supported and the interface of the call back function to be
/// implemented if the application wants to set the callback
/// </summary>
public enum HfpEvents {
  /// <summary>
  /// An HS device has gotten connected through the SLC
  /// </summary>
  HFP_EVENT_DEVICE_CONNECTED          =    0,
  HFP_EVENT_DEVICE_DISCONNECTED       =    1,
  HFP_EVENT_DEVICE_DISCONNECT_SUCCESS =    2,
  /// <summary>
  /// Connection attempt to the remote device has failed
  /// </summary>
  HFP_EVENT_CONNECT_FAILED            =    3,
  /// <summary>
  /// SCO has been connected after a successful call to /ref hfAudioConnect
  /// </summary>
  HFP_EVENT_SCO_CONNECTED             =    4,
  /// <summary>
  /// SCO has been disconnected after a successful call to /ref hfAudioDisconnect
  /// </summary>
  HFP_EVENT_SCO_DISCONNECTED          =    5,
  /// <summary>
  /// Rfcomm has been connected successfully and is now open for the service passed into hfInit
  /// </summary>
  HFP_EVENT_RFCOMM_CONNECTED           =    6,
  /// <summary>
  /// Rfcomm has been disconnected and the connection is closed
  /// </summary>
  HFP_EVENT_RFCOMM_DISCONNECTED        =    7,
      /// <summary>
  /// Call has been accepted successfully
  /// </summary>
  HFP_EVENT_CALL_ACCEPT                =    8,
  /// <summary>
  /// Foreground call has been terminated successfully
  /// </summary>
  HFP_EVENT_CALL_END                   =    9,
  /// <summary>
  /// Incoming call has been rejected successfully
  /// </summary>
  HFP_EVENT_CALL_REJECT                =   10,
  /// <summary>
  /// Redial the last number 
  /// </summary>
  HFP_EVENT_REDIAL                     =   11,
  /// <summary>
  /// Microphone gain
  /// </summary>
  HFP_EVENT_MIC_GAIN                   =   12,
  /// <summary>
  /// Speaker gain
  /// </summary>
  HFP_EVENT_SPEAKER_GAIN               =   13,
  HFP_EVENT_LINK_UP                    =   14,
  HFP_EVENT_LINK_DOWN                  =   15,
}
/// <summary>
/// The interface to be implemented by the application if it wants to get the handleHfpEvents events
/// </summary>
public interface IHfpEventListener {
  /// <summary>
  /// f_nGain carries the gain for the gain events. f_hHeadset identifies the headset as raw bytes.
  /// </summary>
  void handleHfpEvents(HfpEvents f_eHSEvent, byte[] f_hHeadset, int f_nGain );
}

namespace WidcommBTHfp {
  public enum SecOptions {
    HFP_ENCRYPT      = 0x3,
    HFP_AUTHENTICATE = 0x2,
    HFP_NONE         = 0x1,
    // The name the adapter uses for HFP_NONE.
    WBTHFP_DISABLE_AUTHENTICATION = HFP_NONE,
  }

  public enum RetransmitEffort {
    ESCO_RETRANS_DONTCARE = 0x04,
    ESCO_RETRANS_QUALITY  = 0x03,
    ESCO_RETRANS_POWER    = 0x02,
    ESCO_RETRANS_OFF      = 0x01,
    // The names the adapter uses: basic-rate links without eSCO retransmission, and
    // retransmission for link quality.
    WBTHFP_RE_BR_EDR_ONLY  = ESCO_RETRANS_OFF,
    WBTHFP_RE_LINK_QUALITY = ESCO_RETRANS_QUALITY,
  }

  /// <summary>
  /// This is a .Net wrapper around the RFCOMM and HFP native calls. This class handles all the .Net to 
  /// native calls mapping and marshalling. 
  /// </summary>
  public partial class HfpClient : RfCommEventListener {
    /// <summary>
    /// Window message numbers that deliver RFCOMM events and received data to WndProc.
    /// </summary>
    private const int WM_RFCOMM_EVENT         = 0x8001;
    private const int WM_RFCOMM_DATA_RECEIVED = 0x8002;

    private unsafe CWidcommHfpImpl* m_pHfpImpl;
    private IHfpEventListener       m_hEventListener;

    // Ring timer delegate and timer
    private TimerCallback           m_hRingTimerDelegate;
    private Timer                   m_hRingTimer;

    /// <summary>
    /// True only between a successful hfIncomingCall and the next answer, reject or cancel. It
    /// guards every stop of the ring timer.
    /// </summary>
    private bool                    m_boRinger;
 
    protected override void WndProc(ref System.Windows.Forms.Message f_mMsg) {
      int nMsg;
      uint nPort;
      int nNbrDataBytes;

      // For both RFCOMM messages, WParam carries the port and LParam carries the number of data
      // bytes.
      nPort         = (uint)f_mMsg.WParam.ToInt64();
      nNbrDataBytes = (int)f_mMsg.LParam.ToInt64();
      nMsg          = f_mMsg.Msg;

      // Only the two RFCOMM messages are handled here. Every other message must reach
      // base.WndProc, or the window stops working normally.
      switch( nMsg ) {
        case WM_RFCOMM_EVENT:
          handleRfCommEvents( nPort, nNbrDataBytes );
 
          break;
        case WM_RFCOMM_DATA_RECEIVED:
          handleDataReceived( nPort, nNbrDataBytes );
 
          break;
        default:
          base.WndProc( ref f_mMsg );
 
          break;
      }
    }

    /// <summary>
    /// This function initiates the BT stack and once it is initialized, requests native call to start the 
    /// process of the service record discovery on the remote device
    /// </summary>
    /// <returns>HfpErrors HFP_NO_ERROR/ HFP_ERROR_DEVICE_NOT_READY if there is not BT device connected/
    ///         HFP_ERROR_STACK_SERVER_NOT_UP This error will be return when there is already a instance of 
    ///         HFP AG running or  HFP_ERROR_SDP_RECORD_FAILED</returns>
    unsafe public HfpErrors hfpInit() {
      // Must succeed before the other calls on this object are used.
      return (HfpErrors)NativeHfpInit(m_pHfpImpl);
    }

    /// <summary>
    /// This function disconnects the connection to a remote HS device. If there is audio connection, 
    /// application first needs to disconnect the SCO connection and then call this function
    /// </summary>
    /// <returns>HfpErrors HFP_NO_ERROR/HFP_ERROR</returns>
    unsafe public HfpErrors hfDisconnect() {
      HfpErrors eRc = (HfpErrors)ReleaseHfBridge(m_pHfpImpl);

      if (HfpErrors.HFP_NO_ERROR != eRc) {
        return eRc;
      }

      // The bridge is destroyed only after a successful release. On failure the error is returned
      // and the bridge is left in place.
      DestroyHfBridge(m_pHfpImpl);

      return HfpErrors.HFP_NO_ERROR;
    }

    /// <summary>
    /// This function should be called by the application after it recieves the HFP_REMOTE_CONNECTED event
    /// </summary>
    /// <returns>HfpErrors HFP_NO_ERROR/ HFP_ERROR_DEVICE_NOT_CONNECT if the application has not received 
    ///         the HFP_REMOTE_CONNECTED event</returns>
    unsafe public HfpErrors hfAudioConnect() {
      return (HfpErrors)ConnectHfAudio(m_pHfpImpl);
    }

    /// <summary>
    /// This function initiates initial sco connection with remote HS device and enforces the create
    /// connection sending flags(BTM_SCO_LINK_ONLY,0,eSco,latency) to the remote device. 
    /// </summary>
    /// <param name="f_boESco"> should HFP use eSCO or SCO. eSCO will be default if TRUE.</param>
    /// <param name="f_eEffort">retransmission effort for eSCO.</param>
    /// <param name="f_nLatency"> maximum latency, from 4 to 65534 </param>
    /// <returns>HFP_ERROR_INVALID_PARAMETER</returns>
    unsafe public HfpErrors hfConfigESco(bool            f_boESco,
                                         RetransmitEffort f_eEffort,
                                         ushort          f_nLatency) {
      byte nEffort;
      CWidcommHfpImpl* pImpl = m_pHfpImpl;

      // In headset mode (2, no eSCO) the call fails with the generic HFP_ERROR before any
      // parameter is checked.
      if (2 == pImpl->m_nMode) {
        return HfpErrors.HFP_ERROR;
      }

      if (f_boESco) {
        // Latency is checked only for eSCO. Both 4 and 65534 are accepted, while 0 to 3 and 65535
        // are rejected.
        if ((f_nLatency < 4) || (f_nLatency > 65534)) {
          return HfpErrors.HFP_ERROR_INVALID_PARAMETER;
        }

        // Each effort maps to the same byte as its enum value. Any other integer cast to
        // RetransmitEffort is rejected instead of being passed to the native side.
        switch (f_eEffort) {
          case RetransmitEffort.ESCO_RETRANS_OFF:
            nEffort = 1;
            break;
          case RetransmitEffort.ESCO_RETRANS_POWER:
            nEffort = 2;
            break;
          case RetransmitEffort.ESCO_RETRANS_QUALITY:
            nEffort = 3;
            break;
          case RetransmitEffort.ESCO_RETRANS_DONTCARE:
            nEffort = 4;
            break;
          default:
            return HfpErrors.HFP_ERROR_INVALID_PARAMETER;
        }
      } else {
        // For plain SCO the caller's latency and effort are ignored, and a fixed latency of 0 with
        // effort 1 is sent.
        f_nLatency = 0;
        nEffort    = 1;
      }
      return (HfpErrors)ConfigEn_eSco(pImpl, f_boESco, (RETRANS_EFFORT_T)nEffort, f_nLatency);
    }

    /// <summary>
    /// This function should be called by the application after it recieves the HFP_SCO_DISCONNECTED event
    /// </summary>
    /// <returns>HfpErrors HFP_NO_ERROR/ HFP_ERROR</returns>
    unsafe public HfpErrors hfAudioDisconnect() {
      return (HfpErrors)DisconnectHfAudio(m_pHfpImpl);
    }

    /// <summary>
    /// This function sends a string containing the number to which a call should be placed to the HS device
    /// </summary>
    /// <param name="f_boInband">whether the ring tone is sent in-band</param>
    /// <param name="f_strClip">string containing a phone number to be send </param>
    /// <param name="f_nRing">interval in seconds between rings</param>
    /// <returns>HfpErrors HFP_NO_ERROR/ HFP_ERROR</returns>
    unsafe public HfpErrors hfIncomingCall(bool f_boInband, string f_strClip, uint f_nRing) {
      HfpErrors eRc = HfpErrors.HFP_ERROR;

      // With a null number no native call is made. eRc stays HFP_ERROR, so the ring timer is not
      // started and m_boRinger stays false.
      if (null != f_strClip) {
        IntPtr hPtr = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(f_strClip);
        sbyte* pClip = (sbyte*)hPtr.ToPointer();

        eRc = (HfpErrors)RingHf(m_pHfpImpl, f_boInband, pClip);

        // The ANSI copy is freed as soon as RingHf returns, so the pointer is valid only for the
        // duration of that call.
        System.Runtime.InteropServices.Marshal.FreeHGlobal(hPtr);
      }

      if (HfpErrors.HFP_NO_ERROR == eRc) {
        // The first ring fires 1000 ms after the call, then repeats every f_nRing seconds. For
        // example, f_nRing = 5 gives a ring at 1 s, 6 s, 11 s and so on. With f_nRing = 0 the
        // period is 0, so the timer fires only once.
        m_hRingTimer.Change(1000, (int)f_nRing * 1000);
        m_boRinger = true;
      }

      return eRc;
    }

    /// <summary>
    /// This function sends a string containing call status OK 
    /// </summary>
    /// <returns>HfpErrors HFP_NO_ERROR/ HFP_ERROR</returns>
    unsafe public HfpErrors hfAnswerIncomingCall() {
      // The timer is only changed while ringing, so answering a call that was never rung goes
      // straight to the native accept.
      if (m_boRinger) {
        // A due time of -1 stops the timer, and the period value is then ignored. Clearing
        // m_boRinger keeps a later answer, reject or cancel from touching the timer again.
        m_hRingTimer.Change(-1, 3000);
        m_boRinger = false;
      }
      return (HfpErrors)AcceptIncomingCall(m_pHfpImpl);
    }

    /// <summary>
    /// This function sends a BLDN at command to HS device
    /// </summary>
    /// <returns>HfpErrors HFP_NO_ERROR/ HFP_ERROR</returns>
    unsafe public HfpErrors hfTransferCall() {
      return (HfpErrors)BLDN(m_pHfpImpl);
    }

    /// <summary>
    /// This function sends a string containing call status OK 
    /// </summary>
    /// <returns>HfpErrors HFP_NO_ERROR/ HFP_ERROR</returns>
    unsafe public HfpErrors hfAnswerOutgoingCall() {
      return (HfpErrors)AnswerOutgoingCall(m_pHfpImpl);
    }

    /// <summary>
    /// This function sends a string containing call status OK. This gets called when the user initiates
    /// a outgoing call from the HS device to the AG device
    /// </summary>
    /// <returns>HfpErrors HFP_NO_ERROR/ HFP_ERROR</returns>
    unsafe public HfpErrors hfOutgoingCall() {
      return (HfpErrors)StartOutgoingCall(m_pHfpImpl);
    }

    /// <summary>
    /// This function sends a string containing call status ERROR. This gets called when the user initiates
    /// rejecting a call from the HS device to the AG device
    /// </summary>
    /// <returns>HfpErrors HFP_NO_ERROR/ HFP_ERROR</returns>
    unsafe public HfpErrors hfRejectCall() {
      if (m_boRinger) {
        m_hRingTimer.Change(-1, 3000);
        m_boRinger = false;
      }
      return (HfpErrors)RejectIncomingCall(m_pHfpImpl);
    }

    /// <summary>
    /// Maps to the hfTerminateCall native function call
    /// This gets called when user initiates termination of the call. 
    /// </summary>
    /// <returns>HfpErrors HFP_NO_ERROR/ HFP_ERROR</returns>
    unsafe public HfpErrors hfTerminateCall() {
      return (HfpErrors)TerminateCall(m_pHfpImpl);
    }

    /// <summary>
    /// Maps to the hfConfigVoiceGain native function call
    /// The function is used by App to implement AT+VGS to toggle audio path between the HS and AG.
    /// BTW, configure the value of speaker gain
    /// </summary>
    /// <param name="f_nGain">Any number from 0 to 15 indicating the speaker gain</param>
    /// <returns>HfpErrors HFP_NO_ERROR/ HFP_ERROR</returns>
    unsafe public HfpErrors hfSetSpeakerGain(uint f_nGain) {
      // Gain must be 0 to 15 inclusive, so 16 or more returns HFP_ERROR_INVALID_PARAMETER without
      // a native call. Being unsigned, it can never be negative.
      if (15u >= f_nGain) {
        return (HfpErrors)SetSpeakerGain(m_pHfpImpl, f_nGain);
      }

      return HfpErrors.HFP_ERROR_INVALID_PARAMETER;
    }

    /// <summary>
    /// Maps to the hfConfigVoiceGain native function call
    /// Update the mic gain settings from the remote device and sends CKPD command
    /// </summary>
    /// <param name="f_nGain">Any number from 0 to 15 indicating the mic gain on the remote device</param>
    /// <returns>HfpErrors HFP_NO_ERROR/ HFP_ERROR</returns>
    unsafe public HfpErrors hfSetMicGain(uint f_nGain) {
      // Uses the same 0 to 15 inclusive range as the speaker gain, and out-of-range values never
      // reach the native side.
      if (15u >= f_nGain) {
        return (HfpErrors)SetMicGain(m_pHfpImpl, f_nGain);
      }

      return HfpErrors.HFP_ERROR_INVALID_PARAMETER;
    }

    /// <summary>
    /// The timer runs this callback on a thread-pool thread, not on the window thread that handles
    /// WndProc.
    /// </summary>
    unsafe private void sendRing(Object stateInfo) {
      SendRing(m_pHfpImpl);
    }

    private void cancelRing() {
      if (m_boRinger) {
        m_hRingTimer.Change(-1, 3000);
        m_boRinger = false;
      }
    }

    protected override void Dispose(bool f_boDisposing) {
      if (f_boDisposing) {
        // The finally block makes base.Dispose run even if internalDispose throws.
        try {
          internalDispose();
        } finally {
          base.Dispose(f_boDisposing);
        }
      } else {
        base.Dispose(f_boDisposing);
      }
    }
  }
}
