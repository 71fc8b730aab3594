namespace ToshibaAdapterImpl
{
    using HSAdapterInterface;
    using HSStackInterface;
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using ToshibaAdapter;
    using RenneNex;
    using RalteRia;
    using PelteZaHSDefines;

    /// <summary>
    /// The other half of the Toshiba adapter: its log and events, the stack requests (SDP, service
    /// and attribute search, HFP connect, SCO, sound), the stack's answers, and the headset and
    /// stack interface members.
    /// </summary>
    public partial class CToshibaImpl
    {
        // Window messages of the stack's answers, WM_APP_NOTIFYEVENT plus the offsets WndProc
        // handles.
        private const uint WM_APP_CONNECT = 0x8002;
        private const uint WM_APP_INCOMING = 0x8004;
        private const uint WM_APP_LISTEN = 0x8006;
        private const uint WM_APP_CONNECTSDP = 0x8008;
        private const uint WM_APP_SS2 = 0x8009;
        private const uint WM_APP_SA2 = 0x800A;

        // Stack event notifications.
        private const uint TOSBTAPI_NM_NOTIFYEVENT_ERROR = 0x100000;
        private const uint TOSBTAPI_NM_NOTIFYEVENT_START = 0x100001;
        private const uint TOSBTAPI_NM_NOTIFYEVENT_LINKLOST = 0x100010;
        private const uint TOSBTAPI_NM_NOTIFYEVENT_END = 0x1000FF;

        // Service search notifications.
        private const uint TOSBTAPI_NM_SS2_ERROR = 0x800000;
        private const uint TOSBTAPI_NM_SS2_START = 0x800001;
        private const uint TOSBTAPI_NM_SS2_END = 0x8000FF;

        // Attribute search notifications.
        private const uint TOSBTAPI_NM_SA2_ERROR = 0x900000;
        private const uint TOSBTAPI_NM_SA2_START = 0x900001;
        private const uint TOSBTAPI_NM_SA2_END = 0x9000FF;

        // Stack events asked for: the links to remote devices.
        private const uint TOSBTAPI_EVENT_LINK = 0x1;

        // SDP: the Handsfree service class, the protocol descriptor list attribute and RFCOMM.
        private const uint SDP_SERVICECLASS_HANDSFREE = 0x111E;
        private const uint SDP_ATTRID_PROTOCOLDESCRIPTORLIST = 0x0004;
        private const ushort SDP_PROTOCOL_RFCOMM = 0x0003;

        // What HfIncomingCall starts: a ringing incoming call, an outgoing call, a held call
        // taken back.
        private const int HF_CALLTYPE_INCOMING = 0;
        private const int HF_CALLTYPE_OUTGOING = 1;
        private const int HF_CALLTYPE_RESUME = 2;

        private uint m_ulSDPHandle;
        private bool m_boAPIOpened;
        private bool m_boInitialized;
        private bool m_boIsActiveDevice;

        /// <summary>
        /// Factory the application's stack loader calls: the shared instance, created on first use.
        /// </summary>
        public static CToshibaImpl getInstance()
        {
            if (null == m_hActiveInstance)
            {
                m_hActiveInstance = new CToshibaImpl();
            }
            return m_hActiveInstance;
        }

        /// <summary>
        /// The base form makes the window while it is constructed; from then on the stack's answers
        /// can reach it, and no call is in progress.
        /// </summary>
        protected override unsafe void OnHandleCreated(EventArgs f_hEventArgs)
        {
            base.OnHandleCreated(f_hEventArgs);
            this.m_hWnd = (HWND__*)this.Handle.ToPointer();
            if (!this.m_boInitialized)
            {
                this.m_boInitialized = true;
                this.m_hLogManager = new CLogManager("ToshibaAdapter");
                this.m_boCanProcess = 1;
                this.setState(1);
            }
        }

        private void log(string f_hStrFunction, string f_hStrMessage)
        {
            if (null != this.m_hLogManager)
            {
                this.m_hLogManager.writeLog(LogTypes.DEVELOPER_LOG, f_hStrFunction + f_hStrMessage);
            }
        }

        /// <summary>
        /// Reports the event to the listener with the headset it concerns: the one being paired for
        /// pairing and discovery results, otherwise the linked one.
        /// </summary>
        private void sendEvent(HSEvents f_eEvent)
        {
            object hHeadset = this.m_hstConnectedHS;
            if ((HSEvents.ADAPTER_PAIRING_FAILED == f_eEvent) || (HSEvents.ADAPTER_PAIRING_DONE == f_eEvent))
            {
                hHeadset = this.m_hstPairingHS;
            }
            else if ((HSEvents.ADAPTER_DISCOVERY_COMPLETE == f_eEvent) || (HSEvents.HANDSET_NOT_DISCOVERED == f_eEvent))
            {
                hHeadset = null;
            }
            this.log("ToshibaAdapterImpl::CToshibaImpl::sendEvent", " : " + f_eEvent.ToString());
            if (null != this.m_hEventListener)
            {
                this.m_hEventListener.handleHSEvents(f_eEvent, hHeadset);
            }
        }

        #region Stack requests

        /// <summary>
        /// Opens the SDP link to the headset being paired, with the passkey given for it. The
        /// answer comes as WM_APP_CONNECTSDP; a refused request posts the ERROR and END the stack
        /// would have sent, so the pairing ends the same way.
        /// </summary>
        private unsafe int connectSDP()
        {
            int lStatus = 0;
            uint ulHandle = 0;

            this.log("ToshibaAdapterImpl::CToshibaImpl::connectSDP", " : connectSDP() start.");
            if ((null == this.m_hstPairingHS) || (null == this.m_hstPairingHS.m_hpBDAddress))
            {
                return 0;
            }
            this.m_bSDPStatus = 0;
            fixed (byte* pbBDAddress = this.m_hstPairingHS.m_hpBDAddress)
            {
                if (null != this.m_hStrBluetoothPasskey)
                {
                    IntPtr hPin = Marshal.StringToHGlobalAnsi(this.m_hStrBluetoothPasskey);
                    if (0 == Module1.BtSetPINCode(pbBDAddress, (sbyte*)hPin.ToPointer(), this.m_hStrBluetoothPasskey.Length, Module1.g_plStatus))
                    {
                        this.dispBtError(Module1.g_lStatus);
                    }
                    Marshal.FreeHGlobal(hPin);
                }
                lStatus = Module1.BtConnectSDP(pbBDAddress, &ulHandle, Module1.g_plStatus, m_hWnd, WM_APP_CONNECTSDP, null);
            }
            this.m_ulSDPHandle = ulHandle;
            if (0 == lStatus)
            {
                this.log("ToshibaAdapterImpl::CToshibaImpl::connectSDP", " : connectSDP() failure.");
                Module1.PostMessageW(m_hWnd, WM_APP_CONNECTSDP, TOSBTAPI_NM_CONNECTSDP_ERROR, null);
                Module1.PostMessageW(m_hWnd, WM_APP_CONNECTSDP, TOSBTAPI_NM_CONNECTSDP_END, null);
                return 0;
            }
            this.log("ToshibaAdapterImpl::CToshibaImpl::connectSDP", " : connectSDP() end.");
            return 1;
        }

        /// <summary>
        /// Closes the SDP link of the pairing, if one is open.
        /// </summary>
        private unsafe void disconnectSDP()
        {
            if (0 != this.m_ulSDPHandle)
            {
                if (0 == Module1.BtDisconnectSDP(this.m_ulSDPHandle, Module1.g_plStatus))
                {
                    this.dispBtError(Module1.g_lStatus);
                }
                this.m_ulSDPHandle = 0;
            }
        }

        /// <summary>
        /// Looks for the Handsfree service on the headset being paired. The handle list is the
        /// lParam of the WM_APP_SS2 answers, which free it.
        /// </summary>
        private unsafe void serviceSearch()
        {
            this.log("ToshibaAdapterImpl::CToshibaImpl::serviceSearch", " : serviceSearch() start.");
            BTSERVICEHANDLELIST* pHandleList = (BTSERVICEHANDLELIST*)Module1.BtMemAlloc((uint)sizeof(BTSERVICEHANDLELIST), 1);
            if (null == pHandleList)
            {
                this.log("ToshibaAdapterImpl::CToshibaImpl::serviceSearch", " : serviceSearch() failure.");
                this.disconnectSDP();
                this.sendEvent(HSEvents.ADAPTER_PAIRING_FAILED);
                return;
            }
            this.m_bSSStatus = 0;
            if (0 == Module1.BtServiceSearch2(this.m_ulSDPHandle, SDP_SERVICECLASS_HANDSFREE, pHandleList, Module1.g_plStatus, m_hWnd, WM_APP_SS2, pHandleList))
            {
                this.log("ToshibaAdapterImpl::CToshibaImpl::serviceSearch", " : serviceSearch() failure.");
                Module1.PostMessageW(m_hWnd, WM_APP_SS2, TOSBTAPI_NM_SS2_ERROR, pHandleList);
                Module1.PostMessageW(m_hWnd, WM_APP_SS2, TOSBTAPI_NM_SS2_END, pHandleList);
            }
        }

        /// <summary>
        /// Reads the protocol descriptor list of the Handsfree record found. The 8-byte block is the
        /// lParam of the WM_APP_SA2 answers: the int at offset 0 receives the status, the pointer at
        /// offset 4 the attribute list.
        /// </summary>
        private unsafe void attributeSearch()
        {
            this.log("ToshibaAdapterImpl::CToshibaImpl::attributeSearch", " : attributeSearch() start.");
            int* pBlock = (int*)Module1.BtMemAlloc(8, 1);
            if (null == pBlock)
            {
                this.log("ToshibaAdapterImpl::CToshibaImpl::attributeSearch", " : attributeSearch() failure.");
                this.disconnectSDP();
                this.sendEvent(HSEvents.ADAPTER_PAIRING_FAILED);
                return;
            }
            if (0 == Module1.BtAttributeSearch2(this.m_ulSDPHandle,
                                                this.m_ulServiceRecordHandle,
                                                SDP_ATTRID_PROTOCOLDESCRIPTORLIST,
                                                (BTATTRIBUTELIST2**)(((int)pBlock) + 4),
                                                pBlock,
                                                m_hWnd,
                                                WM_APP_SA2,
                                                pBlock))
            {
                this.log("ToshibaAdapterImpl::CToshibaImpl::attributeSearch", " : attributeSearch() failure.");
                Module1.PostMessageW(m_hWnd, WM_APP_SA2, TOSBTAPI_NM_SA2_ERROR, pBlock);
                Module1.PostMessageW(m_hWnd, WM_APP_SA2, TOSBTAPI_NM_SA2_END, pBlock);
            }
        }

        /// <summary>
        /// Takes the RFCOMM channel of the Handsfree service from a protocol descriptor list into
        /// the headset being paired. Returns 1 when the list has one, 0 otherwise.
        /// </summary>
        private unsafe int getSCN(BTPROTOCOLLISTALT2* f_pProtocolList)
        {
            BTPROTOCOL2* pProtocol;

            if (null == f_pProtocolList)
            {
                return 0;
            }
            for (int i = 0; i < f_pProtocolList->dwProtocolNum; i++)
            {
                pProtocol = &f_pProtocolList->Protocol + i;
                if ((SDP_PROTOCOL_RFCOMM == pProtocol->wUUID16) && (0 < pProtocol->wParamNum))
                {
                    if (null != this.m_hstPairingHS)
                    {
                        this.m_hstPairingHS.m_bSCN = (byte)pProtocol->wParam[0];
                    }
                    this.log("ToshibaAdapterImpl::CToshibaImpl::getSCN", " : SCN " + pProtocol->wParam[0].ToString());
                    return 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// A hands-free function of the stack that takes a headset's address and gives a status.
        /// </summary>
        private unsafe delegate int HfHeadsetCall(byte* f_pbBDAddress, int* f_plStatus);

        /// <summary>
        /// Calls the stack's hands-free function with the linked headset's address; a failure's
        /// status is logged. The function's result: 0 on failure.
        /// </summary>
        private unsafe int callLinkedHeadset(HfHeadsetCall f_hCall)
        {
            int lStatus = 0;
            int nRet;

            fixed (byte* pbBDAddress = this.m_hpHeadsetToConnect)
            {
                nRet = f_hCall(pbBDAddress, &lStatus);
            }
            if (0 == nRet)
            {
                this.dispBtHFPError(lStatus);
            }
            return nRet;
        }

        /// <summary>
        /// Opens the audio (SCO) link to the linked headset. 1 on success.
        /// </summary>
        private unsafe int connectSCO()
        {
            return this.switchSCO(Module1.HfConnectSCO, "connectSCO");
        }

        /// <summary>
        /// Closes the audio (SCO) link. 1 on success.
        /// </summary>
        private unsafe int disconnectSCO()
        {
            return this.switchSCO(Module1.HfDisConnectSCO, "disconnectSCO");
        }

        private int switchSCO(HfHeadsetCall f_hCall, string f_hStrName)
        {
            string hStrFunction = "ToshibaAdapterImpl::CToshibaImpl::" + f_hStrName;

            if (null == this.m_hpHeadsetToConnect)
            {
                this.log(hStrFunction, " : No headset linked.");
                return 0;
            }
            if (0 == this.callLinkedHeadset(f_hCall))
            {
                this.log(hStrFunction, " : " + f_hStrName + "() failure.");
                return 0;
            }
            this.log(hStrFunction, " : " + f_hStrName + "() success.");
            return 1;
        }

        /// <summary>
        /// Routes the computer's voice sound to the linked headset.
        /// </summary>
        private unsafe void soundSet()
        {
            if (null == this.m_hpHeadsetToConnect)
            {
                return;
            }
            if (0 == this.callLinkedHeadset(Module1.HfPluginVoice))
            {
                this.log("ToshibaAdapterImpl::CToshibaImpl::soundSet", " : soundSet() failure.");
            }
            else
            {
                this.log("ToshibaAdapterImpl::CToshibaImpl::soundSet", " : soundSet() success.");
            }
        }

        /// <summary>
        /// Stops the notifications, takes the sound back, drops the link and closes the stack API.
        /// </summary>
        private unsafe void releaseResources()
        {
            int lStatus = 0;

            this.log("ToshibaAdapterImpl::CToshibaImpl::releaseResources", " : releaseResources() start.");
            Module1.HfCancelNotify(&lStatus);
            if (null != this.m_hpHeadsetToConnect)
            {
                fixed (byte* pbBDAddress = this.m_hpHeadsetToConnect)
                {
                    Module1.HfUnPluginVoice(pbBDAddress, &lStatus);
                    Module1.HfDisConnect(pbBDAddress, &lStatus);
                }
                this.m_hpHeadsetToConnect = null;
            }
            this.disconnectSDP();
            if (this.m_boAPIOpened)
            {
                Module1.BtCloseAPI();
                this.m_boAPIOpened = false;
            }
            if (this == m_hActiveInstance)
            {
                m_hActiveInstance = null;
            }
            if (null != this.m_hLogManager)
            {
                this.m_hLogManager.Dispose();
                this.m_hLogManager = null;
            }
        }

        /// <summary>
        /// Starts a call on the headset through HfIncomingCall: a ringing incoming call, an outgoing
        /// call or a held call taken back. While an earlier call command waits for the headset, the
        /// command is queued for processNextCommand.
        /// </summary>
        private unsafe int startCall(int f_nCommand, int f_nState, int f_nCallType)
        {
            int* pErrorCode;
            int nRet;

            if (null == this.m_hpHeadsetToConnect)
            {
                this.log("ToshibaAdapterImpl::CToshibaImpl::startCall", " : No headset linked.");
                return 0;
            }
            if (0 == this.m_boCanProcess)
            {
                this.log("ToshibaAdapterImpl::CToshibaImpl::startCall", " : Command queued.");
                this.m_hCommandList.Add(f_nCommand);
                return 1;
            }
            // The error word is the lParam of the WM_APP_INCOMING answers; END releases it.
            pErrorCode = (int*)Module1.@new(4);
            if (null == pErrorCode)
            {
                return 0;
            }
            *pErrorCode = 0;
            this.m_boCanProcess = 0;
            this.setState(f_nState);
            fixed (byte* pbBDAddress = this.m_hpHeadsetToConnect)
            {
                nRet = Module1.HfIncomingCall(pbBDAddress, null, f_nCallType, pErrorCode, m_hWnd, WM_APP_INCOMING, pErrorCode);
            }
            if (0 == nRet)
            {
                this.log("ToshibaAdapterImpl::CToshibaImpl::startCall", " : HfIncomingCall() failure.");
                this.dispBtHFPError(*pErrorCode);
                Module1.delete((void*)pErrorCode);
                this.setState(2);
                this.m_boCanProcess = 1;
                return 0;
            }
            return 1;
        }

        #endregion

        #region Stack answers

        /// <summary>
        /// Stack events asked for in isHostDevicePresent. A lost link to the headset leaves the
        /// adapter not connected and is reported once.
        /// </summary>
        private void btNotifyEventAnswer(uint f_nWParam, int f_nLParam)
        {
            switch (f_nWParam)
            {
                case TOSBTAPI_NM_NOTIFYEVENT_ERROR:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::btNotifyEventAnswer", " : TOSBTAPI_NM_NOTIFYEVENT_ERROR received.");
                    this.dispBtError(Module1.g_lStatus);
                    break;
                case TOSBTAPI_NM_NOTIFYEVENT_START:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::btNotifyEventAnswer", " : TOSBTAPI_NM_NOTIFYEVENT_START received.");
                    break;
                case TOSBTAPI_NM_NOTIFYEVENT_END:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::btNotifyEventAnswer", " : TOSBTAPI_NM_NOTIFYEVENT_END received.");
                    break;
                case TOSBTAPI_NM_NOTIFYEVENT_LINKLOST:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::btNotifyEventAnswer", " : Link to the headset lost.");
                    if (1 != this.getState())
                    {
                        this.m_hpHeadsetToConnect = null;
                        this.m_hCommandList.Clear();
                        this.m_boCanProcess = 1;
                        this.setState(1);
                        this.sendEvent(HSEvents.ADAPTER_HFP_DISCONNECTED);
                    }
                    break;
                default:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::btNotifyEventAnswer", " : Unknown message received.");
                    break;
            }
        }

        /// <summary>
        /// Collects the headsets a discovery found: hands-free or headset devices whose name starts
        /// with a supported model. END frees the stack's device list and the request block and
        /// reports whether any headset was found.
        /// </summary>
        private unsafe void discoverRemoteDeviceAnswer(uint f_nWParam, int f_nLParam)
        {
            DEVINFO* pDevInfo = (DEVINFO*)f_nLParam;

            switch (f_nWParam)
            {
                case TOSBTAPI_NM_DISCOVERDEVICE2_START:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::discoverRemoteDeviceAnswer", " : TOSBTAPI_NM_DISCOVERDEVICE2_START received.");
                    this.m_hlstDiscoveredHSList.Clear();
                    break;
                case TOSBTAPI_NM_DISCOVERDEVICE2_ERROR:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::discoverRemoteDeviceAnswer", " : TOSBTAPI_NM_DISCOVERDEVICE2_ERROR received.");
                    if (null != pDevInfo)
                    {
                        // On error the stack leaves its status where the count goes.
                        this.dispBtError(pDevInfo->lDevCount);
                        pDevInfo->lDevCount = 0;
                    }
                    break;
                case TOSBTAPI_NM_DISCOVERDEVICE2_END:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::discoverRemoteDeviceAnswer", " : TOSBTAPI_NM_DISCOVERDEVICE2_END received.");
                        if (null != pDevInfo)
                        {
                            BTDEVINFOLIST* pDevList = (BTDEVINFOLIST*)pDevInfo->pDevInfoList;
                            if ((0 < pDevInfo->lDevCount) && (null != pDevList))
                            {
                                for (int i = 0; (i < pDevInfo->lDevCount) && (i < pDevList->dwDevListNum); i++)
                                {
                                    this.addDiscoveredDevice(&pDevList->DevInfo + i);
                                }
                            }
                            if (null != pDevList)
                            {
                                Module1.BtMemFree((void*)pDevList);
                            }
                            Module1.BtMemFree((void*)pDevInfo);
                        }
                        this.sendEvent((0 < this.m_hlstDiscoveredHSList.Count) ? HSEvents.ADAPTER_DISCOVERY_COMPLETE : HSEvents.HANDSET_NOT_DISCOVERED);
                        break;
                    }
                default:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::discoverRemoteDeviceAnswer", " : Unknown message received.");
                    break;
            }
        }

        /// <summary>
        /// Adds one found device to the discovered list when it is a headset of a supported model
        /// (its name starts with the model, case-sensitive).
        /// </summary>
        private unsafe void addDiscoveredDevice(BTDEVINFO* f_pDevice)
        {
            CHeadsetInfo hHeadset;
            string hStrName;

            if (1 != this.isHandsFreeDevice(f_pDevice->dwClassOfDevice))
            {
                return;
            }
            hStrName = new string(f_pDevice->szFriendlyName);
            foreach (string hStrModel in this.m_hlstModels)
            {
                if (0 == String.Compare(hStrName, 0, hStrModel, 0, hStrModel.Length))
                {
                    hHeadset = new CHeadsetInfo();
                    this.convertNatToCli(hHeadset.m_hpBDAddress, f_pDevice->BdAddr);
                    hHeadset.m_hStrHSName = hStrName;
                    hHeadset.m_hStrModel = hStrName.Trim();
                    hHeadset.m_hHeadset = this;
                    this.m_hlstDiscoveredHSList.Add(hHeadset);
                    this.log("ToshibaAdapterImpl::CToshibaImpl::addDiscoveredDevice", " : " + hStrName);
                    return;
                }
            }
        }

        /// <summary>
        /// Service search answer. END goes on to the attribute search with the first record found,
        /// or ends the pairing as failed.
        /// </summary>
        private unsafe void serviceSearchAnswer(uint f_nWParam, int f_nLParam)
        {
            BTSERVICEHANDLELIST* pHandleList = (BTSERVICEHANDLELIST*)f_nLParam;

            switch (f_nWParam)
            {
                case TOSBTAPI_NM_SS2_ERROR:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::serviceSearchAnswer", " : TOSBTAPI_NM_SS2_ERROR received.");
                    this.dispBtError(Module1.g_lStatus);
                    this.m_bSSStatus = 0;
                    break;
                case TOSBTAPI_NM_SS2_START:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::serviceSearchAnswer", " : TOSBTAPI_NM_SS2_START received.");
                    this.m_bSSStatus = 1;
                    break;
                case TOSBTAPI_NM_SS2_END:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::serviceSearchAnswer", " : TOSBTAPI_NM_SS2_END received.");
                    if ((1 == this.m_bSSStatus) && (null != pHandleList) && (0 < pHandleList->dwHandleNum))
                    {
                        this.m_ulServiceRecordHandle = pHandleList->dwHandle[0];
                        Module1.BtMemFree((void*)pHandleList);
                        this.attributeSearch();
                    }
                    else
                    {
                        if (null != pHandleList)
                        {
                            Module1.BtMemFree((void*)pHandleList);
                        }
                        this.disconnectSDP();
                        this.sendEvent(HSEvents.ADAPTER_PAIRING_FAILED);
                    }
                    break;
                default:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::serviceSearchAnswer", " : Unknown message received.");
                    break;
            }
        }

        /// <summary>
        /// Attribute search answer. END analyzes the protocol descriptor list; a Handsfree service
        /// reached over RFCOMM completes the pairing with its channel.
        /// </summary>
        private unsafe void attributeSearchAnswer(uint f_nWParam, int f_nLParam)
        {
            int* pBlock = (int*)f_nLParam;
            int nRet = 0;

            switch (f_nWParam)
            {
                case TOSBTAPI_NM_SA2_ERROR:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::attributeSearchAnswer", " : TOSBTAPI_NM_SA2_ERROR received.");
                    if (null != pBlock)
                    {
                        this.dispBtError(*pBlock);
                    }
                    this.m_bSSStatus = 0;
                    break;
                case TOSBTAPI_NM_SA2_START:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::attributeSearchAnswer", " : TOSBTAPI_NM_SA2_START received.");
                    break;
                case TOSBTAPI_NM_SA2_END:
                    {
                        this.log("ToshibaAdapterImpl::CToshibaImpl::attributeSearchAnswer", " : TOSBTAPI_NM_SA2_END received.");
                        if (null != pBlock)
                        {
                            BTATTRIBUTELIST2* pAttrList = (BTATTRIBUTELIST2*)(*(int*)(((int)pBlock) + 4));
                            if ((1 == this.m_bSSStatus) && (null != pAttrList))
                            {
                                BTANALYZEDATTRLIST2* pAnalyzed = null;
                                if (0 != Module1.BtAnalyzeAttribute2(pAttrList, &pAnalyzed, Module1.g_plStatus))
                                {
                                    nRet = this.analyzeAttribute(pAnalyzed);
                                    Module1.BtMemFree((void*)pAnalyzed);
                                }
                                else
                                {
                                    this.dispBtError(Module1.g_lStatus);
                                }
                            }
                            if (null != pAttrList)
                            {
                                Module1.BtMemFree((void*)pAttrList);
                            }
                            Module1.BtMemFree((void*)pBlock);
                        }
                        this.disconnectSDP();
                        if ((1 == nRet) && (null != this.m_hstPairingHS))
                        {
                            this.m_hstPairingHS.m_boHSPaired = true;
                            this.sendEvent(HSEvents.ADAPTER_PAIRING_DONE);
                        }
                        else
                        {
                            this.sendEvent(HSEvents.ADAPTER_PAIRING_FAILED);
                        }
                        break;
                    }
                default:
                    this.log("ToshibaAdapterImpl::CToshibaImpl::attributeSearchAnswer", " : Unknown message received.");
                    break;
            }
        }

        #endregion

        #region IStackInterface

        /// <summary>
        /// Starts the HFP link to the headset. The result arrives as WM_APP_CONNECT and is reported
        /// at CONNECT_END (ADAPTER_HFP_CONNECTED or ADAPTER_HFP_DISCONNECTED); 1 means the request
        /// was taken.
        /// </summary>
        public virtual unsafe int connectHeadset(CHeadsetInfo f_hHeadset)
        {
            int* pErrorCode;
            int nRet;

            this.log("ToshibaAdapterImpl::CToshibaImpl::connectHeadset", " : connectHeadset() start.");
            if ((null == f_hHeadset) || (null == f_hHeadset.m_hpBDAddress))
            {
                this.log("ToshibaAdapterImpl::CToshibaImpl::connectHeadset", " : connectHeadset() failure.");
                return 0;
            }
            if ((1 != this.getState()) && (null != this.m_hpHeadsetToConnect))
            {
                // One headset is linked at a time: the same one is already there, another one is
                // let go first.
                if (this.isSameAddress(this.m_hpHeadsetToConnect, f_hHeadset.m_hpBDAddress))
                {
                    this.log("ToshibaAdapterImpl::CToshibaImpl::connectHeadset", " : Headset already connected.");
                    return 1;
                }
                this.disconnectHeadset();
            }
            pErrorCode = (int*)Module1.@new(4);
            if (null == pErrorCode)
            {
                return 0;
            }
            *pErrorCode = 0;
            // The headset's calls are made through this adapter from now on.
            f_hHeadset.m_hHeadset = this;
            this.m_hstConnectedHS = f_hHeadset;
            this.m_hpHeadsetToConnect = (byte[])f_hHeadset.m_hpBDAddress.Clone();
            fixed (byte* pbBDAddress = this.m_hpHeadsetToConnect)
            {
                // The error word is the lParam of the WM_APP_CONNECT answers; CONNECT_END releases
                // it.
                nRet = Module1.HfConnect(pbBDAddress, f_hHeadset.m_bSCN, pErrorCode, m_hWnd, WM_APP_CONNECT, pErrorCode);
            }
            if (0 == nRet)
            {
                this.log("ToshibaAdapterImpl::CToshibaImpl::connectHeadset", " : HfConnect() failure.");
                this.dispBtHFPError(*pErrorCode);
                Module1.delete((void*)pErrorCode);
                this.m_hpHeadsetToConnect = null;
                return 0;
            }
            this.log("ToshibaAdapterImpl::CToshibaImpl::connectHeadset", " : connectHeadset() end.");
            return 1;
        }

        /// <summary>
        /// Drops the HFP link and reports ADAPTER_HFP_DISCONNECTED. 0 when no headset is linked.
        /// </summary>
        public virtual unsafe int disconnectHeadset()
        {
            int lStatus = 0;
            int nRet;

            this.log("ToshibaAdapterImpl::CToshibaImpl::disconnectHeadset", " : disconnectHeadset() start.");
            if (null == this.m_hpHeadsetToConnect)
            {
                return 0;
            }
            fixed (byte* pbBDAddress = this.m_hpHeadsetToConnect)
            {
                Module1.HfUnPluginVoice(pbBDAddress, &lStatus);
                nRet = Module1.HfDisConnect(pbBDAddress, &lStatus);
            }
            if (0 == nRet)
            {
                this.dispBtHFPError(lStatus);
                return 0;
            }
            // The state is not connected before the stack's ServiceReleased arrives, so that
            // notification reports nothing more.
            this.m_hpHeadsetToConnect = null;
            this.m_hCommandList.Clear();
            this.m_boCanProcess = 1;
            this.setState(1);
            this.sendEvent(HSEvents.ADAPTER_HFP_DISCONNECTED);
            return 1;
        }

        /// <summary>
        /// The headsets paired through this adapter are kept by the application (its PDS file);
        /// the list is left as it is.
        /// </summary>
        public virtual int getPairedHeadsetList(List<CHeadsetInfo> f_hlstHSList)
        {
            this.log("ToshibaAdapterImpl::CToshibaImpl::getPairedHeadsetList", " : getPairedHeadsetList().");
            return 1;
        }

        /// <summary>
        /// Opens the stack API and asks for its link events. 0 when the stack is not running.
        /// </summary>
        public virtual unsafe int isHostDevicePresent()
        {
            if (!this.m_boAPIOpened)
            {
                IntPtr hName = Marshal.StringToHGlobalAnsi("ToshibaAdapter");
                int nRet = Module1.BtOpenAPI(m_hWnd, (sbyte*)hName.ToPointer(), Module1.g_plStatus);
                Marshal.FreeHGlobal(hName);
                if (0 == nRet)
                {
                    this.log("ToshibaAdapterImpl::CToshibaImpl::isHostDevicePresent", " : Stack not available.");
                    this.dispBtError(Module1.g_lStatus);
                    return 0;
                }
                this.m_boAPIOpened = true;
                if (0 == Module1.BtNotifyEvent(TOSBTAPI_EVENT_LINK, Module1.g_plStatus, m_hWnd, (uint)WM_APP_NOTIFYEVENT, null))
                {
                    this.dispBtError(Module1.g_lStatus);
                }
            }
            this.log("ToshibaAdapterImpl::CToshibaImpl::isHostDevicePresent", " : Stack available.");
            return 1;
        }

        public virtual void enableCheckForUSBUsagePages()
        {
        }

        public virtual void setAudioModeSupportedDevices(List<string> f_hlstStrHSModels)
        {
        }

        #endregion

        #region IHSInterface

        public virtual int inComingCall()
        {
            this.log("ToshibaAdapterImpl::CToshibaImpl::inComingCall", " : inComingCall().");
            return this.startCall(AdapterState.STATE_INCOMING_CALL, 3, HF_CALLTYPE_INCOMING);
        }

        /// <summary>
        /// A call that must not disturb: the headset does not ring.
        /// </summary>
        public virtual int inComingDNDCall()
        {
            this.log("ToshibaAdapterImpl::CToshibaImpl::inComingDNDCall", " : No ring for a do-not-disturb call.");
            return 1;
        }

        public virtual int outGoingCall()
        {
            this.log("ToshibaAdapterImpl::CToshibaImpl::outGoingCall", " : outGoingCall().");
            return this.startCall(AdapterState.STATE_OUTGOING_CALL, 4, HF_CALLTYPE_OUTGOING);
        }

        private int unHoldCall()
        {
            this.log("ToshibaAdapterImpl::CToshibaImpl::unHoldCall", " : unHoldCall().");
            return this.startCall(AdapterState.STATE_UNHOLD_CALL, 7, HF_CALLTYPE_RESUME);
        }

        /// <summary>
        /// Only one call lives on the headset, so the held count does not matter.
        /// </summary>
        public virtual int unHoldCall(int f_nHoldCallCount)
        {
            return this.unHoldCall();
        }

        /// <summary>
        /// A held call leaves the headset; unHoldCall brings it back.
        /// </summary>
        public virtual int holdCall()
        {
            this.log("ToshibaAdapterImpl::CToshibaImpl::holdCall", " : holdCall().");
            return this.endCall();
        }

        /// <summary>
        /// Ends whatever call the headset shows and returns to idle. While an earlier call command
        /// waits for the headset, the command is queued.
        /// </summary>
        public virtual unsafe int endCall()
        {
            return this.endOnHeadset("endCall", AdapterState.STATE_END_CALL, Module1.HfTerminalCall);
        }

        /// <summary>
        /// Ends the headset's call with the given function and returns to idle; queued while an
        /// earlier call command waits for the headset.
        /// </summary>
        private int endOnHeadset(string f_hStrName, int f_nCommand, HfHeadsetCall f_hCall)
        {
            int nRet;

            this.log("ToshibaAdapterImpl::CToshibaImpl::" + f_hStrName, " : " + f_hStrName + "().");
            if (null == this.m_hpHeadsetToConnect)
            {
                return 0;
            }
            if (0 == this.m_boCanProcess)
            {
                this.m_hCommandList.Add(f_nCommand);
                return 1;
            }
            this.m_boCanProcess = 0;
            nRet = this.callLinkedHeadset(f_hCall);
            this.setState(2);
            if (0 == nRet)
            {
                this.m_boCanProcess = 1;
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// The active call ends and the headset rings for the waiting one.
        /// </summary>
        public virtual int endCallWhenAnotherRinging()
        {
            if (1 == this.endCall())
            {
                this.m_hCommandList.Add(AdapterState.STATE_INCOMING_CALL);
                return 1;
            }
            return this.inComingCall();
        }

        public virtual int endActiveWhenCallOnHold()
        {
            return this.endCall();
        }

        /// <summary>
        /// A held call is not on the headset; nothing changes there.
        /// </summary>
        public virtual int callOnHoldEnded()
        {
            this.log("ToshibaAdapterImpl::CToshibaImpl::callOnHoldEnded", " : callOnHoldEnded().");
            return 1;
        }

        public virtual int acceptIncomingButEndActive()
        {
            return this.acceptIncomingCall();
        }

        public virtual int acceptIncomingAndHoldActive()
        {
            return this.acceptIncomingCall();
        }

        /// <summary>
        /// The headset carries one call at a time; the swap happens on the softphone.
        /// </summary>
        public virtual int swapActiveAndHeldCall()
        {
            this.log("ToshibaAdapterImpl::CToshibaImpl::swapActiveAndHeldCall", " : swapActiveAndHeldCall().");
            return 1;
        }

        public virtual int activateHeldCallWhenSwapping()
        {
            this.log("ToshibaAdapterImpl::CToshibaImpl::activateHeldCallWhenSwapping", " : activateHeldCallWhenSwapping().");
            return 1;
        }

        /// <summary>
        /// The softphone rejected the ringing call: the headset stops ringing.
        /// </summary>
        public virtual unsafe int rejectCall()
        {
            return this.endOnHeadset("rejectCall", AdapterState.STATE_REJECT_CALL, Module1.HfRejectCall);
        }

        /// <summary>
        /// The call was answered on the computer: it becomes active on the headset. The state is
        /// active before the headset reports the call, so that report sends no answer event back.
        /// </summary>
        public virtual unsafe int acceptIncomingCall()
        {
            return this.answerOnHeadset("acceptIncomingCall", AdapterState.STATE_ACCEPT_INCOMING_CALL);
        }

        /// <summary>
        /// Makes the headset's call active; queued while an earlier call command waits for the
        /// headset.
        /// </summary>
        private unsafe int answerOnHeadset(string f_hStrName, int f_nCommand)
        {
            this.log("ToshibaAdapterImpl::CToshibaImpl::" + f_hStrName, " : " + f_hStrName + "().");
            if (null == this.m_hpHeadsetToConnect)
            {
                return 0;
            }
            if (0 == this.m_boCanProcess)
            {
                this.m_hCommandList.Add(f_nCommand);
                return 1;
            }
            this.setState(6);
            return (0 == this.callLinkedHeadset(Module1.HfAnswerIncomingCall)) ? 0 : 1;
        }

        /// <summary>
        /// The far end answered the outgoing call: it becomes active on the headset.
        /// </summary>
        public virtual unsafe int acceptOutgoingCall()
        {
            return this.answerOnHeadset("acceptOutgoingCall", AdapterState.STATE_ACCEPT_OUTGOING_CALL);
        }

        public virtual void changeUSBHSstateForConf(int f_nConfState)
        {
        }

        public virtual void setDeviceState([MarshalAs(UnmanagedType.U1)] bool f_boMuteState, [MarshalAs(UnmanagedType.U1)] bool f_boHoldState,
                                           [MarshalAs(UnmanagedType.U1)] bool f_boRingState, [MarshalAs(UnmanagedType.U1)] bool f_boActiveState,
                                           [MarshalAs(UnmanagedType.U1)] bool f_boSetToIdleState)
        {
            this.log("ToshibaAdapterImpl::CToshibaImpl::setDeviceState", " : The headset's call state follows the call commands.");
        }

        public virtual void setThisDeviceAsActive([MarshalAs(UnmanagedType.U1)] bool f_boActiveStatus)
        {
            this.m_boIsActiveDevice = f_boActiveStatus;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool getThisDeviceState()
        {
            return this.m_boIsActiveDevice;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool isCapricornDevice()
        {
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool isThisCapricornDevice()
        {
            return false;
        }

        /// <summary>
        /// The stack gives no volume control, as it gives no mute.
        /// </summary>
        public virtual int setVolume(byte f_bLevel)
        {
            return 0;
        }

        public virtual int getVolume(ValueType f_hbLevel)
        {
            return 0;
        }

        /// <summary>
        /// Idle while no call is on the headset (not connected or connected without a call).
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool isHeadsetIdle()
        {
            return (2 >= this.m_nAdapterState);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool onHookWhenCallOnHold()
        {
            return false;
        }

        public virtual void setAudioModeSupported()
        {
        }

        public virtual void setPrimaryUsagePageforHeadset(int f_nVendorDefinedSupport)
        {
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool isDeviceVendorDefinedUsageSupported()
        {
            return false;
        }

        /// <summary>
        /// The call state kept by setState (1 not connected ... 7 unhold).
        /// </summary>
        public virtual int getDefaultHSCurState()
        {
            return this.m_nAdapterState;
        }

        #endregion

        private bool isSameAddress(byte[] f_hbFirst, byte[] f_hbSecond)
        {
            for (int i = 0; i < 6; ++i)
            {
                if (f_hbFirst[i] != f_hbSecond[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
