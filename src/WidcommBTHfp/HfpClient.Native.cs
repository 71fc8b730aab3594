using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace WidcommBTHfp {
  /// <summary>
  /// The other half of HfpClient: its construction and release, the connect call, the RFCOMM
  /// messages of its window, and the native handler's functions (the audio gateway side of the
  /// Hands-Free profile over the Widcomm SDK's RFCOMM port).
  /// </summary>
  public partial class HfpClient {
    // Service classes of the audio gateway's SDP record and the profile version it offers.
    private const ushort UUID_HANDSFREE       = 0x111E;
    private const ushort UUID_HANDSFREE_AG    = 0x111F;
    private const ushort UUID_GENERIC_AUDIO   = 0x1203;
    private const ushort HFP_PROFILE_VERSION  = 0x0105;
    private const string AG_SERVICE_NAME      = "Voice Gateway";

    // Call states of the native handler.
    private const int CALL_IDLE     = 0;
    private const int CALL_RINGING  = 1;
    private const int CALL_OUTGOING = 2;
    private const int CALL_ACTIVE   = 3;

    private const ushort NO_AUDIO_HANDLE = 0xFFFF;

    private GCHandle m_hSelf;

    /// <summary>
    /// AT text received from the headset and not yet ended by a carriage return.
    /// </summary>
    private string m_hStrReceived = "";

    /// <summary>
    /// Creates the window the RFCOMM port talks to and the native handler bound to it.
    /// f_hStrKey is the licence key the wrapper is given; f_boEnableLog turns the HFP trace on.
    /// </summary>
    public unsafe HfpClient(IHfpEventListener f_hEventListener, string f_hStrKey, bool f_boEnableLog) {
      bool boConstructed = false;

      try {
        m_hEventListener     = f_hEventListener;
        m_hRingTimerDelegate = new TimerCallback(sendRing);
        // Created stopped; hfIncomingCall starts it.
        m_hRingTimer         = new Timer(m_hRingTimerDelegate, null, -1, 3000);

        // The handle must exist before the native side is created, because the port posts its
        // messages to it.
        IntPtr hHandle = this.Handle;
        m_pHfpImpl = Module1.GetOrCreateHfpImpl((HWND__*)hHandle.ToPointer(), f_boEnableLog);
        if (null == m_pHfpImpl) {
          throw new Exception("HFP not initialised");
        }
        m_hSelf = GCHandle.Alloc(this);
        m_pHfpImpl->m_hClient = GCHandle.ToIntPtr(m_hSelf);
        boConstructed = true;
      } finally {
        if (!boConstructed) {
          base.Dispose(true);
        }
      }
    }

    /// <summary>
    /// Opens the RFCOMM link to the headset's Hands-Free service on channel f_bScn. The service
    /// level connection follows as the headset's AT commands arrive; HFP_EVENT_DEVICE_CONNECTED
    /// tells when it is up, HFP_EVENT_CONNECT_FAILED when the link could not be made. The audio
    /// gateway service is set up here when hfpInit has not run.
    /// </summary>
    /// <returns>HfpErrors HFP_NO_ERROR/ HFP_ERROR_PORT_OPEN/ HFP_ERROR_INVALID_PARAMETER</returns>
    unsafe public HfpErrors hfConnect(byte[] f_hbBDAddress, byte f_bScn, SecOptions f_eSecurity) {
      CWidcommHfpImpl* pImpl = m_pHfpImpl;
      CRfCommPort.PORT_RETURN_CODE eRc;

      if ((null == f_hbBDAddress) || (6 > f_hbBDAddress.Length) || (0 == f_bScn)) {
        return HfpErrors.HFP_ERROR_INVALID_PARAMETER;
      }
      if (0 == pImpl->m_boInitialised) {
        HfpErrors eInit = (HfpErrors)NativeHfpInit(pImpl);
        if (HfpErrors.HFP_NO_ERROR != eInit) {
          return eInit;
        }
      }
      if (0 != pImpl->m_nSlcState) {
        return HfpErrors.HFP_ERROR;
      }

      IntPtr hName = Marshal.StringToHGlobalAnsi(AG_SERVICE_NAME);
      Module1.ConfigureService(pImpl->m_pRfCommIf, (sbyte*)hName.ToPointer(), (byte)f_eSecurity, 0);
      Marshal.FreeHGlobal(hName);

      Marshal.Copy(f_hbBDAddress, 0, (IntPtr)pImpl->m_abBDAddress, 6);
      pImpl->m_nMode      = 0;
      pImpl->m_nCallState = CALL_IDLE;
      m_hStrReceived      = "";
      eRc = Module1.PortOpenClient(pImpl->m_pPort, f_bScn, pImpl->m_abBDAddress, pImpl->m_hWnd);
      if (CRfCommPort.PORT_RETURN_CODE.SUCCESS != eRc) {
        return HfpErrors.HFP_ERROR_PORT_OPEN;
      }
      return HfpErrors.HFP_NO_ERROR;
    }

    /// <summary>
    /// True while no call is on the headset.
    /// </summary>
    unsafe public bool hfIsCallIdle() {
      return (CALL_IDLE == m_pHfpImpl->m_nCallState);
    }

    /// <summary>
    /// An event of the native handler goes to the listener with the headset's address and, for
    /// the gain events, the gain. An answer, reject, end or lost link stops the ringing.
    /// </summary>
    internal unsafe void raiseHfpEvent(HfpEvents f_eEvent) {
      byte[] hbAddress = new byte[6];
      int    nGain;

      Marshal.Copy((IntPtr)m_pHfpImpl->m_abBDAddress, hbAddress, 0, 6);
      nGain = (HfpEvents.HFP_EVENT_MIC_GAIN == f_eEvent) ? m_pHfpImpl->m_nMicGain : m_pHfpImpl->m_nSpeakerGain;
      if (CALL_RINGING != m_pHfpImpl->m_nCallState) {
        cancelRing();
      }
      if (null != m_hEventListener) {
        m_hEventListener.handleHfpEvents(f_eEvent, hbAddress, nGain);
      }
    }

    /// <summary>
    /// Stops the ring, drops the link and the audio gateway service, and frees the native handler.
    /// </summary>
    private unsafe void internalDispose() {
      cancelRing();
      if (null != m_hRingTimer) {
        m_hRingTimer.Dispose();
      }
      if (null != m_pHfpImpl) {
        m_pHfpImpl->m_hClient = IntPtr.Zero;
        if (0 != m_pHfpImpl->m_nSlcState) {
          Module1.PortClose(m_pHfpImpl->m_pPort);
          DestroyHfBridge(m_pHfpImpl);
        }
        ReleaseHfService(m_pHfpImpl);
        if (Module1.SharedHfpImpl == m_pHfpImpl) {
          Module1.SharedHfpImpl = null;
        }
        Module1.delete((void*)m_pHfpImpl);
        m_pHfpImpl = null;
      }
      if (m_hSelf.IsAllocated) {
        m_hSelf.Free();
      }
    }

    /// <summary>
    /// An event of the RFCOMM port: f_nPort is the port, f_nEvent its PORT_EV_ bits.
    /// </summary>
    private unsafe void handleRfCommEvents(uint f_nPort, int f_nEvent) {
      CWidcommHfpImpl* pImpl  = m_pHfpImpl;
      uint             unBits = (uint)f_nEvent;

      if (null == pImpl) {
        return;
      }
      WriteLog(pImpl, string.Format("Port {0} event 0x{1:X}", f_nPort, unBits));
      if (0 != (unBits & CRfCommPort.PORT_EV_CONNECT_ERR)) {
        // The link failed to come up, or went down: a link that was up is reported
        // disconnected, one that never came up as a failed connect.
        bool boWasConnected = (0 != pImpl->m_nSlcState);
        Module1.PortClose(pImpl->m_pPort);
        DestroyHfBridge(pImpl);
        Module1.HandleHfpEvent(pImpl, (uint)(boWasConnected ? HfpEvents.HFP_EVENT_DEVICE_DISCONNECTED : HfpEvents.HFP_EVENT_CONNECT_FAILED));
        return;
      }
      if (0 != (unBits & CRfCommPort.PORT_EV_CONNECTED)) {
        pImpl->m_nSlcState = 1;
        pImpl->m_nPortId   = (int)f_nPort;
        Module1.HandleHfpEvent(pImpl, (uint)HfpEvents.HFP_EVENT_RFCOMM_CONNECTED);
      }
      if (0 != (unBits & CRfCommPort.PORT_EV_AUDIO_CONNECTED)) {
        Module1.HandleHfpEvent(pImpl, (uint)HfpEvents.HFP_EVENT_SCO_CONNECTED);
      }
      if (0 != (unBits & CRfCommPort.PORT_EV_AUDIO_DISCONNECTED)) {
        pImpl->m_unAudioHandle = NO_AUDIO_HANDLE;
        Module1.HandleHfpEvent(pImpl, (uint)HfpEvents.HFP_EVENT_SCO_DISCONNECTED);
      }
    }

    /// <summary>
    /// Data arrived on the port: f_nBytes bytes of AT commands from the headset, read here and
    /// answered command by command.
    /// </summary>
    private unsafe void handleDataReceived(uint f_nPort, int f_nBytes) {
      CWidcommHfpImpl* pImpl = m_pHfpImpl;
      byte[]           hbData;
      ushort           unRead = 0;
      int              nEnd;

      if ((null == pImpl) || (0 >= f_nBytes)) {
        return;
      }
      hbData = new byte[f_nBytes];
      fixed (byte* pbData = hbData) {
        Module1.PortReadData(pImpl->m_pPort, pbData, (ushort)f_nBytes, &unRead);
      }
      m_hStrReceived += Encoding.ASCII.GetString(hbData, 0, unRead);
      while (0 <= (nEnd = m_hStrReceived.IndexOf('\r'))) {
        string hStrCommand = m_hStrReceived.Substring(0, nEnd).Trim();
        m_hStrReceived = m_hStrReceived.Substring(nEnd + 1);
        if (0 < hStrCommand.Length) {
          ProcessCommand(pImpl, hStrCommand);
        }
      }
      if (CALL_RINGING != pImpl->m_nCallState) {
        cancelRing();
      }
    }

    #region Native handler

    private static unsafe void WriteLog(CWidcommHfpImpl* f_pImpl, string f_hStrText) {
      IntPtr hText = Marshal.StringToHGlobalAnsi(f_hStrText);
      Module1.WriteHfpLogString(f_pImpl, (sbyte*)hText.ToPointer());
      Marshal.FreeHGlobal(hText);
    }

    /// <summary>
    /// Sends a result code or an unsolicited result to the headset.
    /// </summary>
    private static unsafe bool WriteResult(CWidcommHfpImpl* f_pImpl, string f_hStrResult) {
      byte[] hbData = Encoding.ASCII.GetBytes("\r\n" + f_hStrResult + "\r\n");
      CRfCommPort.PORT_RETURN_CODE eRc;

      fixed (byte* pbData = hbData) {
        eRc = Module1.PortWriteData(f_pImpl->m_pPort, 0, pbData, (ushort)hbData.Length);
      }
      WriteLog(f_pImpl, "AG: " + f_hStrResult);
      return (CRfCommPort.PORT_RETURN_CODE.SUCCESS == eRc);
    }

    /// <summary>
    /// Answers one AT command of the headset. The service level connection is up after
    /// AT+CMER; the buttons (ATA, AT+CHUP, AT+BLDN, and AT+CKPD of a headset-profile device)
    /// change the call state and raise their events.
    /// </summary>
    private static unsafe void ProcessCommand(CWidcommHfpImpl* f_pImpl, string f_hStrCommand) {
      string    hStrReply      = "OK";
      HfpEvents eEvent         = (HfpEvents)(-1);
      bool      boSlcUp        = false;
      string    hStrIndicators = null;
      int       nValue;

      WriteLog(f_pImpl, "HS: " + f_hStrCommand);
      if (f_hStrCommand.StartsWith("AT+BRSF=")) {
        int.TryParse(f_hStrCommand.Substring(8), out f_pImpl->m_nHSFeatures);
        f_pImpl->m_nMode = 1;
        WriteResult(f_pImpl, "+BRSF: 0");
      } else if ("AT+CIND=?" == f_hStrCommand) {
        WriteResult(f_pImpl, "+CIND: (\"call\",(0,1)),(\"callsetup\",(0-3)),(\"service\",(0,1))");
      } else if ("AT+CIND?" == f_hStrCommand) {
        int nCall  = (CALL_ACTIVE == f_pImpl->m_nCallState) ? 1 : 0;
        int nSetup = (CALL_RINGING == f_pImpl->m_nCallState) ? 1 : ((CALL_OUTGOING == f_pImpl->m_nCallState) ? 3 : 0);
        WriteResult(f_pImpl, string.Format("+CIND: {0},{1},1", nCall, nSetup));
      } else if (f_hStrCommand.StartsWith("AT+CMER=")) {
        boSlcUp = (2 != f_pImpl->m_nSlcState);
      } else if ("AT+CHLD=?" == f_hStrCommand) {
        WriteResult(f_pImpl, "+CHLD: (0,1,2)");
      } else if (f_hStrCommand.StartsWith("AT+CLIP=") || f_hStrCommand.StartsWith("AT+CCWA=") ||
                 f_hStrCommand.StartsWith("AT+NREC=") || f_hStrCommand.StartsWith("AT+CMEE=")) {
        // Accepted as they are.
      } else if (f_hStrCommand.StartsWith("AT+VGS=") && int.TryParse(f_hStrCommand.Substring(7), out nValue)) {
        f_pImpl->m_nSpeakerGain = nValue;
        eEvent = HfpEvents.HFP_EVENT_SPEAKER_GAIN;
      } else if (f_hStrCommand.StartsWith("AT+VGM=") && int.TryParse(f_hStrCommand.Substring(7), out nValue)) {
        f_pImpl->m_nMicGain = nValue;
        eEvent = HfpEvents.HFP_EVENT_MIC_GAIN;
      } else if ("ATA" == f_hStrCommand) {
        if (CALL_RINGING == f_pImpl->m_nCallState) {
          f_pImpl->m_nCallState = CALL_ACTIVE;
          hStrIndicators = "+CIEV: 1,1|+CIEV: 2,0";
          eEvent = HfpEvents.HFP_EVENT_CALL_ACCEPT;
        } else {
          hStrReply = "ERROR";
        }
      } else if ("AT+CHUP" == f_hStrCommand) {
        switch (f_pImpl->m_nCallState) {
          case CALL_RINGING:
            hStrIndicators = "+CIEV: 2,0";
            eEvent = HfpEvents.HFP_EVENT_CALL_REJECT;
            break;
          case CALL_OUTGOING:
            hStrIndicators = "+CIEV: 2,0";
            eEvent = HfpEvents.HFP_EVENT_CALL_END;
            break;
          case CALL_ACTIVE:
            hStrIndicators = "+CIEV: 1,0";
            eEvent = HfpEvents.HFP_EVENT_CALL_END;
            break;
          default:
            hStrReply = "ERROR";
            break;
        }
        f_pImpl->m_nCallState = CALL_IDLE;
      } else if ("AT+BLDN" == f_hStrCommand) {
        eEvent = HfpEvents.HFP_EVENT_REDIAL;
      } else if (f_hStrCommand.StartsWith("AT+CKPD=")) {
        // A headset-profile device has one button and no service level negotiation.
        if (0 == f_pImpl->m_nMode) {
          f_pImpl->m_nMode = 2;
        }
        boSlcUp = (2 != f_pImpl->m_nSlcState);
        if (CALL_RINGING == f_pImpl->m_nCallState) {
          f_pImpl->m_nCallState = CALL_ACTIVE;
          eEvent = HfpEvents.HFP_EVENT_CALL_ACCEPT;
        } else if (CALL_IDLE != f_pImpl->m_nCallState) {
          f_pImpl->m_nCallState = CALL_IDLE;
          eEvent = HfpEvents.HFP_EVENT_CALL_END;
        } else {
          eEvent = HfpEvents.HFP_EVENT_REDIAL;
        }
      } else {
        hStrReply = "ERROR";
      }

      WriteResult(f_pImpl, hStrReply);
      if (null != hStrIndicators) {
        foreach (string hStrIndicator in hStrIndicators.Split('|')) {
          WriteResult(f_pImpl, hStrIndicator);
        }
      }
      if (boSlcUp) {
        f_pImpl->m_nSlcState = 2;
        Module1.HandleHfpEvent(f_pImpl, (uint)HfpEvents.HFP_EVENT_DEVICE_CONNECTED);
      }
      if (0 <= (int)eEvent) {
        Module1.HandleHfpEvent(f_pImpl, (uint)eEvent);
      }
    }

    /// <summary>
    /// Sets up the audio gateway: the Bluetooth interface, the RFCOMM server channel, the SDP
    /// record (audio gateway, generic audio, Hands-Free profile) and the port.
    /// </summary>
    private static unsafe int NativeHfpInit(CWidcommHfpImpl* f_pImpl) {
      _GUID*      pClasses = stackalloc _GUID[2];
      _GUID       hGateway;
      _GUID       hProfile;
      IntPtr      hName;
      int         nScn;
      int         nRet     = (int)HfpErrors.HFP_NO_ERROR;

      if (0 != f_pImpl->m_boInitialised) {
        return (int)HfpErrors.HFP_NO_ERROR;
      }
      if (null == f_pImpl->m_pBtIf) {
        f_pImpl->m_pBtIf = Module1.GetBtInterface((CBtIf*)Module1.AllocateBlock((uint)sizeof(CBtIf)));
        f_pImpl->m_pRfCommIf = Module1.GetPortInterface((CRfCommIf*)Module1.AllocateBlock((uint)sizeof(CRfCommIf)));
        f_pImpl->m_pSdpService = Module1.CreateSdpService((CSdpService*)Module1.AllocateBlock((uint)sizeof(CSdpService)));
        f_pImpl->m_pPort = Module1.CreatePort((CRfCommPort*)Module1.AllocateBlock((uint)sizeof(CRfCommPort)));
      }
      if ((null == f_pImpl->m_pBtIf) || (null == f_pImpl->m_pRfCommIf) || (null == f_pImpl->m_pSdpService) || (null == f_pImpl->m_pPort)) {
        return (int)HfpErrors.HFP_ERROR_MEMORY;
      }
      if (0 == Module1.BtInit(f_pImpl->m_pBtIf)) {
        return (int)HfpErrors.HFP_ERROR_DEVICE_NOT_READY;
      }

      hGateway = _GUID.fromUuid16(UUID_HANDSFREE_AG);
      hProfile = _GUID.fromUuid16(UUID_HANDSFREE);
      pClasses[0] = hGateway;
      pClasses[1] = _GUID.fromUuid16(UUID_GENERIC_AUDIO);
      hName = Marshal.StringToHGlobalAnsi(AG_SERVICE_NAME);
      // The SDK gives the server channel it assigned, 0 when another audio gateway holds the
      // service.
      nScn = Module1.RegisterService(f_pImpl->m_pRfCommIf, &hGateway, 0, (sbyte*)hName.ToPointer());
      if (0 >= nScn) {
        nRet = (int)HfpErrors.HFP_ERROR_STACK_SERVER_NOT_UP;
      } else {
        f_pImpl->m_bServerChannel = (byte)nScn;
        Module1.ConfigureService(f_pImpl->m_pRfCommIf, (sbyte*)hName.ToPointer(), (byte)SecOptions.HFP_NONE, 1);
        if ((SDP_RETURN_CODE.SDP_OK != Module1.SdpSelectRecord(f_pImpl->m_pSdpService, 2, pClasses)) ||
            (SDP_RETURN_CODE.SDP_OK != Module1.SdpSetServiceName(f_pImpl->m_pSdpService, (sbyte*)hName.ToPointer())) ||
            (SDP_RETURN_CODE.SDP_OK != Module1.SdpSetSlot(f_pImpl->m_pSdpService, (byte)nScn)) ||
            (SDP_RETURN_CODE.SDP_OK != Module1.SdpSetProtocol(f_pImpl->m_pSdpService, &hProfile, HFP_PROFILE_VERSION)) ||
            (SDP_RETURN_CODE.SDP_OK != Module1.SdpInit(f_pImpl->m_pSdpService))) {
          nRet = (int)HfpErrors.HFP_ERROR_SDP_RECORD_FAILED;
        } else if (CRfCommPort.PORT_RETURN_CODE.SUCCESS != Module1.InitPort(f_pImpl->m_pPort)) {
          nRet = (int)HfpErrors.HFP_ERROR_PORT_OPEN;
        } else {
          f_pImpl->m_boInitialised = 1;
        }
      }
      Marshal.FreeHGlobal(hName);
      WriteLog(f_pImpl, "hfpInit: " + ((HfpErrors)nRet).ToString());
      return nRet;
    }

    /// <summary>
    /// Releases the SDK objects of the audio gateway.
    /// </summary>
    private static unsafe void ReleaseHfService(CWidcommHfpImpl* f_pImpl) {
      if (null != f_pImpl->m_pSdpService) {
        Module1.SdpClose(f_pImpl->m_pSdpService);
        Module1.delete((void*)f_pImpl->m_pSdpService);
        f_pImpl->m_pSdpService = null;
      }
      if (null != f_pImpl->m_pRfCommIf) {
        Module1.ReleasePortInterface(f_pImpl->m_pRfCommIf);
        Module1.delete((void*)f_pImpl->m_pRfCommIf);
        f_pImpl->m_pRfCommIf = null;
      }
      if (null != f_pImpl->m_pPort) {
        Module1.DestroyPort(f_pImpl->m_pPort);
        Module1.delete((void*)f_pImpl->m_pPort);
        f_pImpl->m_pPort = null;
      }
      if (null != f_pImpl->m_pBtIf) {
        Module1.BtShutdown(f_pImpl->m_pBtIf);
        Module1.delete((void*)f_pImpl->m_pBtIf);
        f_pImpl->m_pBtIf = null;
      }
      f_pImpl->m_boInitialised = 0;
    }

    /// <summary>
    /// Closes the link to the headset and reports HFP_EVENT_DEVICE_DISCONNECT_SUCCESS.
    /// </summary>
    private static unsafe int ReleaseHfBridge(CWidcommHfpImpl* f_pImpl) {
      if ((null == f_pImpl->m_pPort) || (CRfCommPort.PORT_RETURN_CODE.SUCCESS != Module1.PortClose(f_pImpl->m_pPort))) {
        return (int)HfpErrors.HFP_ERROR_DEVICE_NOT_CONNECTED;
      }
      f_pImpl->m_nSlcState = 0;
      Module1.HandleHfpEvent(f_pImpl, (uint)HfpEvents.HFP_EVENT_DEVICE_DISCONNECT_SUCCESS);
      return (int)HfpErrors.HFP_NO_ERROR;
    }

    /// <summary>
    /// Forgets the link: no service level connection, no call, no audio.
    /// </summary>
    private static unsafe void DestroyHfBridge(CWidcommHfpImpl* f_pImpl) {
      f_pImpl->m_nSlcState     = 0;
      f_pImpl->m_nCallState    = CALL_IDLE;
      f_pImpl->m_unAudioHandle = NO_AUDIO_HANDLE;
      f_pImpl->m_nMode         = 0;
      f_pImpl->m_nPortId       = 0;
    }

    private static unsafe int ConnectHfAudio(CWidcommHfpImpl* f_pImpl) {
      ushort unHandle = NO_AUDIO_HANDLE;

      if (0 == f_pImpl->m_nSlcState) {
        return (int)HfpErrors.HFP_ERROR_DEVICE_NOT_CONNECTED;
      }
      if (NO_AUDIO_HANDLE != f_pImpl->m_unAudioHandle) {
        return (int)HfpErrors.HFP_NO_ERROR;
      }
      if (AUDIO_RETURN_CODE.AUDIO_SUCCESS != Module1.PortCreateAudioConnection(f_pImpl->m_pPort, 0, &unHandle)) {
        return (int)HfpErrors.HFP_ERROR;
      }
      f_pImpl->m_unAudioHandle = unHandle;
      return (int)HfpErrors.HFP_NO_ERROR;
    }

    private static unsafe int DisconnectHfAudio(CWidcommHfpImpl* f_pImpl) {
      ushort unHandle = f_pImpl->m_unAudioHandle;

      if (NO_AUDIO_HANDLE == unHandle) {
        return (int)HfpErrors.HFP_ERROR;
      }
      f_pImpl->m_unAudioHandle = NO_AUDIO_HANDLE;
      if (AUDIO_RETURN_CODE.AUDIO_SUCCESS != Module1.PortRemoveAudioConnection(f_pImpl->m_pPort, unHandle)) {
        return (int)HfpErrors.HFP_ERROR;
      }
      return (int)HfpErrors.HFP_NO_ERROR;
    }

    /// <summary>
    /// Sets the SCO or eSCO parameters of the audio links to come.
    /// </summary>
    private static unsafe int ConfigEn_eSco(CWidcommHfpImpl* f_pImpl, bool f_boESco, RETRANS_EFFORT_T f_eEffort, ushort f_nLatency) {
      tBTM_ESCO_PARAMS hParams = new tBTM_ESCO_PARAMS();

      if (null == f_pImpl->m_pPort) {
        return (int)HfpErrors.HFP_ERROR_STACK_NOT_INITIALISED;
      }
      hParams.tx_bw          = 8000;
      hParams.rx_bw          = 8000;
      hParams.max_latency    = f_nLatency;
      hParams.voice_contfmt  = 0x0060;
      hParams.packet_types   = (ushort)(f_boESco ? 0x0038 : 0x0007);
      hParams.retrans_effort = (byte)f_eEffort;
      if (AUDIO_RETURN_CODE.AUDIO_SUCCESS != Module1.PortSetEscoParams(f_pImpl->m_pPort, (byte)(f_boESco ? 1 : 0), &hParams)) {
        return (int)HfpErrors.HFP_ERROR;
      }
      return (int)HfpErrors.HFP_NO_ERROR;
    }

    /// <summary>
    /// An incoming call: the call setup indicator goes up and the caller id is kept for the rings
    /// that SendRing sends.
    /// </summary>
    private static unsafe int RingHf(CWidcommHfpImpl* f_pImpl, bool f_boInband, sbyte* f_pClip) {
      if (2 != f_pImpl->m_nSlcState) {
        return (int)HfpErrors.HFP_ERROR_DEVICE_NOT_CONNECTED;
      }
      if (0 != Module1.CopyToBuffer(&f_pImpl->m_hClip, f_pClip)) {
        return (int)HfpErrors.HFP_ERROR_INVALID_PARAMETER;
      }
      f_pImpl->m_boInband = (byte)(f_boInband ? 1 : 0);
      if (CALL_RINGING != f_pImpl->m_nCallState) {
        f_pImpl->m_nCallState = CALL_RINGING;
        WriteResult(f_pImpl, "+CIEV: 2,1");
      }
      return (int)HfpErrors.HFP_NO_ERROR;
    }

    /// <summary>
    /// One ring, with the caller id, while the call is still ringing.
    /// </summary>
    private static unsafe int SendRing(CWidcommHfpImpl* f_pImpl) {
      if ((null == f_pImpl) || (CALL_RINGING != f_pImpl->m_nCallState)) {
        return (int)HfpErrors.HFP_ERROR;
      }
      WriteResult(f_pImpl, "RING");
      string hStrClip = new string(f_pImpl->m_hClip.m_acData);
      if (0 < hStrClip.Length) {
        WriteResult(f_pImpl, "+CLIP: \"" + hStrClip + "\",145");
      }
      return (int)HfpErrors.HFP_NO_ERROR;
    }

    private static unsafe int AcceptIncomingCall(CWidcommHfpImpl* f_pImpl) {
      if (CALL_RINGING != f_pImpl->m_nCallState) {
        return (int)HfpErrors.HFP_ERROR;
      }
      f_pImpl->m_nCallState = CALL_ACTIVE;
      WriteResult(f_pImpl, "+CIEV: 1,1");
      WriteResult(f_pImpl, "+CIEV: 2,0");
      return (int)HfpErrors.HFP_NO_ERROR;
    }

    private static unsafe int AnswerOutgoingCall(CWidcommHfpImpl* f_pImpl) {
      if (CALL_OUTGOING != f_pImpl->m_nCallState) {
        return (int)HfpErrors.HFP_ERROR;
      }
      f_pImpl->m_nCallState = CALL_ACTIVE;
      WriteResult(f_pImpl, "+CIEV: 1,1");
      WriteResult(f_pImpl, "+CIEV: 2,0");
      return (int)HfpErrors.HFP_NO_ERROR;
    }

    private static unsafe int StartOutgoingCall(CWidcommHfpImpl* f_pImpl) {
      if (2 != f_pImpl->m_nSlcState) {
        return (int)HfpErrors.HFP_ERROR_DEVICE_NOT_CONNECTED;
      }
      if (CALL_IDLE != f_pImpl->m_nCallState) {
        return (int)HfpErrors.HFP_ERROR;
      }
      f_pImpl->m_nCallState = CALL_OUTGOING;
      WriteResult(f_pImpl, "+CIEV: 2,2");
      WriteResult(f_pImpl, "+CIEV: 2,3");
      return (int)HfpErrors.HFP_NO_ERROR;
    }

    /// <summary>
    /// Takes a call to the headset: it becomes active there (a held call resumed).
    /// </summary>
    private static unsafe int BLDN(CWidcommHfpImpl* f_pImpl) {
      if (2 != f_pImpl->m_nSlcState) {
        return (int)HfpErrors.HFP_ERROR_DEVICE_NOT_CONNECTED;
      }
      if (CALL_ACTIVE != f_pImpl->m_nCallState) {
        f_pImpl->m_nCallState = CALL_ACTIVE;
        WriteResult(f_pImpl, "+CIEV: 1,1");
      }
      return (int)HfpErrors.HFP_NO_ERROR;
    }

    private static unsafe int RejectIncomingCall(CWidcommHfpImpl* f_pImpl) {
      if (CALL_RINGING != f_pImpl->m_nCallState) {
        return (int)HfpErrors.HFP_ERROR;
      }
      f_pImpl->m_nCallState = CALL_IDLE;
      WriteResult(f_pImpl, "+CIEV: 2,0");
      return (int)HfpErrors.HFP_NO_ERROR;
    }

    private static unsafe int TerminateCall(CWidcommHfpImpl* f_pImpl) {
      switch (f_pImpl->m_nCallState) {
        case CALL_ACTIVE:
          WriteResult(f_pImpl, "+CIEV: 1,0");
          break;
        case CALL_RINGING:
        case CALL_OUTGOING:
          WriteResult(f_pImpl, "+CIEV: 2,0");
          break;
        default:
          return (int)HfpErrors.HFP_ERROR;
      }
      f_pImpl->m_nCallState = CALL_IDLE;
      return (int)HfpErrors.HFP_NO_ERROR;
    }

    private static unsafe int SetSpeakerGain(CWidcommHfpImpl* f_pImpl, uint f_nGain) {
      if (0 == f_pImpl->m_nSlcState) {
        return (int)HfpErrors.HFP_ERROR_DEVICE_NOT_CONNECTED;
      }
      f_pImpl->m_nSpeakerGain = (int)f_nGain;
      WriteResult(f_pImpl, "+VGS: " + f_nGain);
      return (int)HfpErrors.HFP_NO_ERROR;
    }

    private static unsafe int SetMicGain(CWidcommHfpImpl* f_pImpl, uint f_nGain) {
      if (0 == f_pImpl->m_nSlcState) {
        return (int)HfpErrors.HFP_ERROR_DEVICE_NOT_CONNECTED;
      }
      f_pImpl->m_nMicGain = (int)f_nGain;
      WriteResult(f_pImpl, "+VGM: " + f_nGain);
      return (int)HfpErrors.HFP_NO_ERROR;
    }

    #endregion
  }
}
