using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using HSAdapterInterface;
using HSStackInterface;
using InTheHand.Net.Bluetooth.Widcomm;
using PelteZaHSDefines;
using RenneNex;
using RalteRia;
using WidcommSDP;

namespace WidcommAdapter
{
    /// <summary>
    /// The other half of the Widcomm adapter: its log, the translation of the SDP and HFP events
    /// into headset events for the listener, and the headset and stack interface members.
    /// </summary>
    public partial class CWidcommImpl
    {
        /// <summary>
        /// The headset of the last connect request; the HFP events carry only its address.
        /// </summary>
        private CHeadsetInfo m_hConnectingHeadset;

        private bool m_boIsActiveDevice;

        private void log(string f_hStrMessage)
        {
            if (null != this.m_hLogManager)
            {
                this.m_hLogManager.writeLog(LogTypes.DEVELOPER_LOG, f_hStrMessage);
            }
        }

        private void sendEvent(HSEvents f_eEvent, object f_hHeadset)
        {
            this.log("CWidcommImpl: Event " + f_eEvent.ToString());
            if (null != this.m_hEventListener)
            {
                this.m_hEventListener.handleHSEvents(f_eEvent, f_hHeadset);
            }
        }

        /// <summary>
        /// SDP events: the end of an inquiry, of a pairing and of the service discovery a connect
        /// started.
        /// </summary>
        public virtual void handleSdpEvents(SdpEvents f_eHSEvent)
        {
            CHeadsetInfo hHeadset;

            this.log("CWidcommImpl: SDP event " + f_eHSEvent.ToString());
            switch (f_eHSEvent)
            {
                case SdpEvents.SDP_EVENT_INQUIRY_SUCCESS:
                    {
                        // The inquiry ended (or its timer did): the headsets of supported models
                        // found, if any, are ready in getDiscoveredHeadsetList.
                        List<CHeadsetInfo> hlstFound = new List<CHeadsetInfo>();
                        this.getDiscoveredHeadsetList(hlstFound);
                        this.sendEvent((0 < hlstFound.Count) ? HSEvents.ADAPTER_DISCOVERY_COMPLETE : HSEvents.HANDSET_NOT_DISCOVERED, null);
                        break;
                    }
                case SdpEvents.SDP_EVENT_INQUIRY_FAILED:
                    this.sendEvent(HSEvents.HANDSET_NOT_DISCOVERED, null);
                    break;
                case SdpEvents.SDP_EVENT_PAIR_SUCCESS:
                    this.sendEvent(HSEvents.ADAPTER_PAIRING_DONE, this.m_hSdp.hfGetPairingHeadset());
                    break;
                case SdpEvents.SDP_EVENT_PAIR_FAILED:
                    this.sendEvent(HSEvents.ADAPTER_PAIRING_FAILED, this.m_hSdp.hfGetPairingHeadset());
                    break;
                case SdpEvents.SDP_EVENT_DISCOVERY_SUCCESS:
                    // The Hands-Free channel is now in the headset waiting to be connected, so the
                    // connect goes on to HFP.
                    hHeadset = this.m_hHeadsetToConnect;
                    if ((null != hHeadset) && (0 != hHeadset.m_bSCN) && (0 == this.connectHeadset(hHeadset)))
                    {
                        this.sendEvent(HSEvents.HSINGICATION_CONNECTIONFAILED, hHeadset);
                    }
                    break;
                case SdpEvents.SDP_EVENT_DISCOVERY_FAILED:
                    // The headset did not answer (out of range) or has no Hands-Free service.
                    hHeadset = this.m_hHeadsetToConnect;
                    this.m_hHeadsetToConnect = null;
                    if (null != hHeadset)
                    {
                        this.sendEvent(HSEvents.HSINGICATION_CONNECTIONFAILED, hHeadset);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// HFP events: the link to the headset and its buttons.
        /// </summary>
        public virtual void handleHfpEvents(HfpEvents f_eHSEvent, byte[] f_hHeadset, int f_nGain)
        {
            CHeadsetInfo hHeadset = this.m_hConnectingHeadset;

            this.log("CWidcommImpl: HFP event " + f_eHSEvent.ToString());
            switch (f_eHSEvent)
            {
                case HfpEvents.HFP_EVENT_DEVICE_CONNECTED:
                    // The service level connection is up: the headset's calls go through this
                    // adapter.
                    if ((null != f_hHeadset) && (6 <= f_hHeadset.Length))
                    {
                        Array.Copy(f_hHeadset, this.m_hpConnectedHS, 6);
                    }
                    if (null != hHeadset)
                    {
                        hHeadset.m_hHeadset = this;
                        hHeadset.m_boIsConnected = true;
                    }
                    this.sendEvent(HSEvents.ADAPTER_HFP_CONNECTED, hHeadset);
                    break;
                case HfpEvents.HFP_EVENT_DEVICE_DISCONNECTED:
                case HfpEvents.HFP_EVENT_DEVICE_DISCONNECT_SUCCESS:
                case HfpEvents.HFP_EVENT_LINK_DOWN:
                    if (null != hHeadset)
                    {
                        hHeadset.m_boIsConnected = false;
                    }
                    Array.Clear(this.m_hpConnectedHS, 0, 6);
                    this.sendEvent(HSEvents.ADAPTER_HFP_DISCONNECTED, hHeadset);
                    break;
                case HfpEvents.HFP_EVENT_CONNECT_FAILED:
                    this.sendEvent(HSEvents.HSINGICATION_CONNECTIONFAILED, hHeadset);
                    break;
                case HfpEvents.HFP_EVENT_CALL_ACCEPT:
                    this.sendEvent(HSEvents.HS_EVT_ANSWERCALL, hHeadset);
                    break;
                case HfpEvents.HFP_EVENT_CALL_END:
                    this.sendEvent(HSEvents.HS_EVT_ENDCALL, hHeadset);
                    break;
                case HfpEvents.HFP_EVENT_CALL_REJECT:
                    this.sendEvent(HSEvents.HS_EVT_REJECT_CALL, hHeadset);
                    break;
                case HfpEvents.HFP_EVENT_REDIAL:
                    this.sendEvent(HSEvents.HS_EVT_OUTGOINGCALL, hHeadset);
                    break;
                case HfpEvents.HFP_EVENT_SPEAKER_GAIN:
                case HfpEvents.HFP_EVENT_MIC_GAIN:
                    this.log("CWidcommImpl: Gain " + f_nGain.ToString());
                    break;
                default:
                    // RFCOMM up, audio up or down, link up: nothing for the application.
                    break;
            }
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
            this.log("CWidcommImpl: Hold call");
            int result = 0;
            if (null != m_hHfp
                && HfpErrors.WBTHFP_RESULT_SUCCESS == m_hHfp.hfTerminateCall())
            {
                m_hHfp.hfAudioDisconnect();
                result = 1;
            }
            return result;
        }

        /// <summary>
        /// A call that must not disturb: the headset does not ring.
        /// </summary>
        public virtual int inComingDNDCall()
        {
            this.log("CWidcommImpl: No ring for a do-not-disturb call");
            return 1;
        }

        /// <summary>
        /// The active call ends and the headset rings for the waiting one.
        /// </summary>
        public virtual int endCallWhenAnotherRinging()
        {
            this.endCall();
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
            return 1;
        }

        public virtual int activateHeldCallWhenSwapping()
        {
            return 1;
        }

        public virtual void changeUSBHSstateForConf(int f_nConfState)
        {
        }

        public virtual void setDeviceState(Boolean f_boMuteState, Boolean f_boHoldState, Boolean f_boRingState, Boolean f_boActiveState, Boolean f_boSetToIdleState)
        {
            this.log("CWidcommImpl: The headset's call state follows the call commands");
        }

        public virtual void setThisDeviceAsActive(Boolean f_boActiveStatus)
        {
            this.m_boIsActiveDevice = f_boActiveStatus;
        }

        public virtual Boolean getThisDeviceState()
        {
            return this.m_boIsActiveDevice;
        }

        public virtual Boolean isCapricornDevice()
        {
            return false;
        }

        public virtual Boolean isThisCapricornDevice()
        {
            return false;
        }

        /// <summary>
        /// Idle while no call is on the headset.
        /// </summary>
        public virtual Boolean isHeadsetIdle()
        {
            return (null == m_hHfp) || m_hHfp.hfIsCallIdle();
        }

        public virtual Boolean onHookWhenCallOnHold()
        {
            return false;
        }

        public virtual void setAudioModeSupported()
        {
        }

        public virtual void setPrimaryUsagePageforHeadset(int f_nVendorDefinedSupport)
        {
        }

        public virtual Boolean isDeviceVendorDefinedUsageSupported()
        {
            return false;
        }

        /// <summary>
        /// 0 while the headset is idle, 1 during a call.
        /// </summary>
        public virtual int getDefaultHSCurState()
        {
            return this.isHeadsetIdle() ? 0 : 1;
        }

        public virtual void enableCheckForUSBUsagePages()
        {
        }

        public virtual void setAudioModeSupportedDevices(List<String> f_hlstStrHSModels)
        {
        }
    }
}
