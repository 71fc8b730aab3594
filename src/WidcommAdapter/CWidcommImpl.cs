/*
 * Wraps two Bluetooth stack objects behind the handset interface: an SDP object for inquiry,
 * discovered-device lists, service discovery and pairing, and an HFP client for connecting, call
 * control, speaker gain and the audio link. The constructor creates the log manager, SDP object,
 * HFP client and an empty model list, writes two registry values, and sets a default passkey.
 * isHostDevicePresent then initialises SDP and HFP. The models given to setSupportedModels filter
 * which discovered devices getDiscoveredHeadsetList reports. connectHeadset either starts service
 * discovery, recording the headset in m_hHeadsetToConnect, or connects straight away when a
 * channel number is known. Most public methods return 1 on success and 0 otherwise, but several
 * return fixed values without doing any work.
 */
using System;
using System.Collections.Generic;
using CWidcommHfp = WidcommBTHfp.HfpClient;
using HSAdapterInterface;
using WidcommSDP;
using HSAdapterInterface;
using WidcommBTHfp;
using System.Windows.Forms;
using Microsoft.Win32;
using HSStackInterface;
using RenneNex;
using RalteRia;

namespace WidcommAdapter
{
    public partial class CWidcommImpl : IHSInterface, IEventListener, IHfpEventListener, IStackInterface, IDisposable
    {
        /// <summary>
        /// To access the SDP services.
        /// </summary>
        CWidcommSdp m_hSdp;

        /// <summary>
        /// To receive the events
        /// </summary>
        IHSEventListener m_hEventListener;

        /// <summary>
        /// Logging backend for this adapter; the constructor creates it before its first log call
        /// and disposes it if SDP creation reports failure.
        /// </summary>
        CLogManager m_hLogManager;

        /// <summary>
        /// Interface to Handset Hfp SDK.
        /// </summary>
        CWidcommHfp m_hHfp;

        /// <summary>
        /// List of carkit models which will be attempted to be connected.
        /// </summary>
        List<String> m_hlstModels;

        /// <summary>
        /// Headset object to be connected.
        /// </summary>
        CHeadsetInfo m_hHeadsetToConnect;

       /// <summary>
       /// Allocated in the constructor as six zero bytes, the length of a Bluetooth device address.
       /// </summary>
       private byte[] m_hpConnectedHS;

       /// <summary>
       /// Passed to hfPairHeadset by pairHeadset; starts as "0000" and is replaced by
       /// setBluetoothPasskey unless the new value is null.
       /// </summary>
       private string m_hStrBluetoothPasskey;

        /// <summary>
        /// Constructor which initializes the instances of SDP and HFP.
        /// Disables the Widcomm audio & HID service
        /// </summary>
       public CWidcommImpl()
        {
            String hStrModuleName = null;
            String hStrHFPKey = null;
            CLogManagerOptions hLogMgrOptions;
            hStrModuleName = "WidcommAdapter";
            m_hSdp = null;
            // The log manager is created first so the log calls that follow, including the failure
            // path below, have a destination.
            m_hLogManager = new CLogManager(hStrModuleName);
            this.log("CWidcommImpl: Constructor Start");
            this.m_hSdp = new CWidcommSdp(this);
            // On this path the log manager is disposed before the exception is thrown, so the
            // caller never receives a half-built instance.
            if (null == m_hSdp)
            {
                this.log("CWidcommImpl: SDP initialization failed");
                ((System.IDisposable)this.m_hLogManager)?.Dispose();
                throw new Exception("SDP initialization failed");
            }
            else
            {
                this.log("CWidcommImpl: Widcomm SDP instance created");
            }
        
            hStrHFPKey = "<HFP_SDK_KEY>";
            hLogMgrOptions = CLogManagerOptions.getInstance();
            // The HFP client gets this object as its event listener, the SDK key and the logging
            // switch read from the shared options instance.
            this.m_hHfp = new CWidcommHfp(this, hStrHFPKey, hLogMgrOptions.getLogEnableStatus());
            this.log("CWidcommImpl: Widcomm HFP instance created");

            // Empty until setSupportedModels is called; while empty, getDiscoveredHeadsetList
            // reports no devices.
            this.m_hlstModels = new List<String>();
            this.log("CWidcommImpl: HS Models list created");
            // Runs on every construction and writes the per-user registry values described at
            // disableWidcommAudioService.
            this.disableWidcommAudioService();

            m_hpConnectedHS = new byte[6];
            m_hStrBluetoothPasskey = "0000";
        }

        /// <summary>
        /// Intentionally empty; Dispose(true) calls it, so any cleanup for the SDP or HFP objects
        /// would go here.
        /// </summary>
        private void destructor()
        {
        }

        /// <summary>
        /// To get discovered headset list
        /// </summary>
        /// <param name="f_hlstHSList"></param>
        /// <returns></returns>
        public virtual int getDiscoveredHeadsetList(List<CHeadsetInfo> f_hlstHSList)
        {
            CHeadsetInfo hHeadsetInfo = null;
            CHSInfo hHeadsetSdpInfo = null;
            int result = 0;
            List<CHSInfo> hHSSdpList = new List<CHSInfo>();
            String hStrHSModel = null;
            Boolean boRetStatus = false;

            this.log("CWidcommImpl: Get Discovered headset list");
            // A null list returns 0 straight away, and SDP is not queried.
            if (null == f_hlstHSList)
            {
                return 0;
            }
            // Cleared first so the list holds only this call's results; it stays empty if SDP is
            // missing or the SDP query fails.
            f_hlstHSList.Clear();

            if (null != m_hSdp)
            {
                if (!m_hSdp.hfGetDiscoveredHSList(hHSSdpList))
                {
                    result = 0;
                    return result;
                }
                // Each discovered device is kept only if its name starts with one of the supported
                // models, compared case-sensitively over the model's length.
                foreach (CHSInfo HSSdpItemInfo in hHSSdpList)
                {
                    foreach (String strModel in this.m_hlstModels)
                    {
                        hStrHSModel = strModel;
                        // Compares the first model-length characters of the name against the whole
                        // model: model "HF" matches name "HF-200" but not "H", and an empty model
                        // matches every name.
                        if (0 == String.Compare(HSSdpItemInfo.m_hStrHSName, 0,
                            hStrHSModel, 0, hStrHSModel.Length))
                        {
                            boRetStatus = true;
                            break;
                        }
                    }
                    // The flag is reset below only after a match, so it is false again at the
                    // start of the next device.
                    if (false == boRetStatus)
                        continue;

                    boRetStatus = false;
                    hHeadsetInfo = new CHeadsetInfo();
                    hHeadsetInfo.m_hpBDAddress = HSSdpItemInfo.m_hpBDAddress;
                    hHeadsetInfo.m_hStrHSName = HSSdpItemInfo.m_hStrHSName;
                    // The model field holds the trimmed device name, while the name field keeps it
                    // exactly as SDP reported it.
                    hHeadsetInfo.m_hStrModel = HSSdpItemInfo.m_hStrHSName.Trim();
                    f_hlstHSList.Add(hHeadsetInfo);
                }
            }
            // Returns 0 on every path, so callers must read the list to see whether anything was
            // found.
            return result;
        }

        /// <summary>
        /// To mute and unmute the phone. Currently ignored.
        /// </summary>
        /// <param name="f_bMuteStatus"></param>
        /// <returns></returns>
      
        public virtual int mute(Boolean f_bMuteStatus)
        {
            this.log("CWidcommImpl: Mute");
            // Mute is not forwarded to HFP; the method logs and returns 0.
            return 0;
        }

        /// <summary>
        /// To initiate outgoing call.
        /// </summary>
        /// <returns></returns>
        public virtual int outGoingCall()
        {
            this.log("CWidcommImpl: Outgoing call");

            int result = 0;
            // Short-circuit order: audio is connected only after the outgoing call succeeds, and
            // the audio connect result does not affect the return value.
            if (null != m_hHfp
                && HfpErrors.WBTHFP_RESULT_SUCCESS == m_hHfp.hfOutgoingCall())
            {
                m_hHfp.hfAudioConnect();
                result = 1;
            }
            return result;
        }

        /// <summary>
        /// To initiate unhold call
        /// </summary>
        /// <returns></returns>
        public virtual int unHoldCall()
        {
            this.log("CWidcommImpl: Unhold call");

            int result = 0;
            // Unhold is carried out as a call transfer, followed by connecting audio.
            if (null != m_hHfp
                && HfpErrors.WBTHFP_RESULT_SUCCESS == m_hHfp.hfTransferCall())
            {
                m_hHfp.hfAudioConnect();
                result = 1;
            }
            return result;
        }

        /// <summary>
        /// To initiate incoming call .
        /// </summary>
        /// <returns></returns>
      
        public virtual int inComingCall()
        {
            int result = 0;
            String hStrPhoneNumber = null;
            hStrPhoneNumber = "+15555550123";
            this.log("CWidcommImpl: Incoming call");
            if (null != m_hHfp)
            {
                // Unlike the other call methods, audio is connected before the incoming call is
                // signalled, and its result is ignored.
                m_hHfp.hfAudioConnect();
                if (HfpErrors.WBTHFP_RESULT_SUCCESS
                    == m_hHfp.hfIncomingCall(true, hStrPhoneNumber, 3))
                {
                    result = 1;
                }
            }
            return result;
        }

        /// <summary>
        /// To End the call
        /// </summary>
        /// <returns></returns>

      public virtual int endCall()
        {
            this.log("End Call");
            int result = 0;
            // Returns 1 only if the HFP client exists and terminating the call succeeds; audio is
            // left as it is.
            if (null != m_hHfp
                && HfpErrors.WBTHFP_RESULT_SUCCESS == m_hHfp.hfTerminateCall())
            {
                result = 1;
            }
            return result;
        }

        /// <summary>
        /// To Reject the call.
        /// </summary>
        /// <returns></returns>
        public virtual int rejectCall()
        {
            this.log("Reject call");

            int result = 0;
            // Same pattern as endCall, using hfRejectCall.
            if (null != m_hHfp
                && HfpErrors.WBTHFP_RESULT_SUCCESS == m_hHfp.hfRejectCall())
            {
                result = 1;
            }
            return result;
        }

        /// <summary>
        /// To accept the incoming call.
        /// </summary>
        /// <returns></returns>
        public virtual int acceptIncomingCall()
        {
            this.log("CWidcommImpl: Accept Incoming Call");
             int result = 0;
            // Audio is connected only after the answer succeeds; a failed audio connect still
            // returns 1.
            if (null != m_hHfp
                && HfpErrors.WBTHFP_RESULT_SUCCESS == m_hHfp.hfAnswerIncomingCall())
            {
                m_hHfp.hfAudioConnect();
                result = 1;
            }
            return result;
        }

        /// <summary>
        /// To accept the outgoing call.
        /// </summary>
        /// <returns></returns>
        public virtual int acceptOutgoingCall()
        {
            this.log("CWidcommImpl: Accept Outgoing Call");
            int result = 0;
            // Mirrors acceptIncomingCall, using hfAnswerOutgoingCall.
            if (null != m_hHfp
                && HfpErrors.WBTHFP_RESULT_SUCCESS == m_hHfp.hfAnswerOutgoingCall())
            {
                m_hHfp.hfAudioConnect();
                result = 1;
            }
            return result;
        }

        /// <summary>
        /// To connect headset
        /// </summary>
        /// <param name="f_hBDAddress"></param>
        /// <returns></returns>
        public virtual int connectHeadset(CHeadsetInfo f_hBDAddress)
        {
            Boolean hResult = true;
            this.log("CWidcommImpl: Connect Headset");
            // Kept for the connect events, which carry only the address.
            this.m_hConnectingHeadset = f_hBDAddress;
            // With no SDP object this returns 0, although the connecting headset has already been
            // recorded above.
            if (null != m_hSdp)
            {
                // A zero channel number means the headset's channel is unknown, so service
                // discovery is started and the headset is kept as pending; a 1 here means
                // discovery started, not that the headset is connected.
                if (0 == f_hBDAddress.m_bSCN)
                {
                    this.m_hHeadsetToConnect = f_hBDAddress;
                    // hResult is always true, so this tests for hfDiscoverServices returning true.
                    if (hResult == m_hSdp.hfDiscoverServices(f_hBDAddress))
                    {
                        return 1;
                    }
                }
                else
                {
                    // A known channel clears any pending headset and connects HFP directly with
                    // authentication disabled.
                    this.m_hHeadsetToConnect = null;
                    if (null != m_hHfp
                        && HfpErrors.WBTHFP_RESULT_SUCCESS == m_hHfp.hfConnect(f_hBDAddress.m_hpBDAddress, f_hBDAddress.m_bSCN, SecOptions.WBTHFP_DISABLE_AUTHENTICATION))
                    {
                        return 1;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// To disconnect headset
        /// </summary>
        /// <returns></returns>
        public virtual int disconnectHeadset()
        {
            this.log("CWidcommImpl: Disconnect Headset");
            // Clears the pending headset even if the HFP client is missing.
            this.m_hHeadsetToConnect = null;
            int result = 0;
            if (null != m_hHfp)
            {
                // Call end, reject and audio disconnect are issued regardless of call state, and
                // their results are ignored; only hfDisconnect decides the return value.
                m_hHfp.hfTerminateCall();
                m_hHfp.hfRejectCall();
                m_hHfp.hfAudioDisconnect();
                if (HfpErrors.WBTHFP_RESULT_SUCCESS == m_hHfp.hfDisconnect())
                {
                    result = 1;
                }
            }
            return result;
        }

        /// <summary>
        /// To discover handset
        /// </summary>
        /// <returns></returns>
        public virtual int discoverHeadset()
        {
            this.log("CWidcommImpl: Discover Headset");

            int result = 0;
            // Returns 1 when the inquiry starts; discovered devices are read later through
            // getDiscoveredHeadsetList.
            if (null != m_hSdp && m_hSdp.hfStartInquiry())
            {
                result = 1;
            }
            return result;
        }

        /// <summary>
        /// To get BD Name .
        /// </summary>
        /// <param name="f_hbBDAddress"></param>
        /// <returns></returns>
        public virtual int getName(Byte[] f_hbBDAddress)
        {
            // Performs no lookup and always returns 1.
            return 1;
        }

        /// <summary>
        /// To pair headset
        /// </summary>
        /// <param name="f_hBDAddress"></param>
        /// <returns></returns>
        public virtual int pairHeadset(CHeadsetInfo f_hBDAddress)
        {
            this.log("CWidcommImpl: Pair Headset");

            int result = 0;
            // Pairs using the current passkey, "0000" unless setBluetoothPasskey changed it.
            if (null != m_hSdp
                && m_hSdp.hfPairHeadset(f_hBDAddress,m_hStrBluetoothPasskey))
            {
                result = 1;
            }
            return result;
        }

        public virtual int unpairHeadset(CHeadsetInfo f_hHeadset)
        {
            this.log("CWidcommImpl: Unpair Headset");
            int result = 0;
            // Returns 1 only if an SDP object exists and reports the unpair as successful.
            if (null != m_hSdp
                && m_hSdp.hfUnpairHeadset(f_hHeadset))
            {
                result = 1;
            }
            return result;
        }


        /// <summary>
        /// To get paired headset list.
        /// </summary>
        /// <param name="f_hlstHSList"></param>
        /// <returns></returns>
        public virtual int getPairedHeadsetList(List<CHeadsetInfo> f_hlstHSList)
        {
            // Always returns 1 and leaves the caller's list untouched.
            return 1;
        }

        /// <summary>
        /// To set the volume of phone.
        /// </summary>
        /// <param name="f_bLevel"></param>
        /// <returns></returns>
        public virtual int setVolume(Byte f_bLevel)
        {
            int result = 0;
            // The byte level is widened unchanged to UInt32; this method applies no range check or
            // scaling.
            if (null != m_hHfp
                && HfpErrors.WBTHFP_RESULT_SUCCESS == m_hHfp.hfSetSpeakerGain((UInt32)f_bLevel))
            {
                result = 1;
            }
            return result;
        }

        /// <summary>
        /// To get the volume of phone.
        /// </summary>
        /// <param name="f_hbLevel"></param>
        /// <returns></returns>
        public virtual int getVolume(ValueType f_hbLevel)
        {
            // Always returns 1 without writing a level.
            return 1;
        }

        /// <summary>
        /// To initialize the SDP and HFP.
        /// </summary>
        /// <returns></returns>
        public virtual int isHostDevicePresent()
        {
            // SDP is initialised first; its failure returns 0 before HFP is tried, and a missing
            // SDP object skips straight to HFP.
            if(null!=m_hSdp && false==m_hSdp.hfInitSdp())
            {
                return  0;
            }
            else if(null!= m_hHfp && HfpErrors.WBTHFP_RESULT_SUCCESS == m_hHfp.hfpInit())
            {
               // eSCO is configured with BR/EDR-only retransmit effort first, and with
               // link-quality effort only if that fails.
               if (HfpErrors.WBTHFP_RESULT_SUCCESS != this.m_hHfp.hfConfigESco(true, RetransmitEffort.WBTHFP_RE_BR_EDR_ONLY, 0x0007))
                {
                    // The fallback result is ignored; once hfpInit succeeds the method returns 1.
                    this.m_hHfp.hfConfigESco(true, RetransmitEffort.WBTHFP_RE_LINK_QUALITY, 0x0007);
                }
              
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// To set the Hands free Event listener
        /// </summary>
        /// <param name="f_hEventListener"></param>
        public virtual void setEventListener(IHSEventListener f_hEventListener)
        {
            // Replaces any previous listener; null is accepted.
            this.m_hEventListener = f_hEventListener;
        }

        /// <summary>
        /// To set the Handse Free Models.
        /// </summary>
        /// <param name="f_hlstModels"></param>
        public virtual void setSupportedModels(List<String> f_hlstModels)
        {
            String hStrModel = null;
            String hStrModels = null;
            // Models are appended without clearing, so repeated calls accumulate entries,
            // including duplicates, and a null list throws here.
            foreach (String strModel in f_hlstModels)
            {
                hStrModels = strModel;
                hStrModel = hStrModels;
                this.m_hlstModels.Add(hStrModel);
            }
        }
        /// <summary>
        /// To set link (SCO).Initiates the audio connection.
        /// </summary>
        /// <returns></returns>
        public virtual bool createAudioLink()
        {
            this.log("CWidcommImpl: CreateAudioLink Start");
            // Returns true only when the HFP audio connect succeeds; every outcome is logged.
            if (HfpErrors.WBTHFP_RESULT_SUCCESS == m_hHfp.hfAudioConnect())
            {
                this.log("CWidcommImpl: CreateAudioLink success");
                return true;
            }
            else
            {
                this.log("CWidcommImpl: CreateAudioLink failed");
                    return false;
            }
        }

        /// <summary>
        /// To Remove Audio Link i.e. Disconnect the audio connection.
        /// </summary>
        /// <returns></returns>
        public virtual bool removeAudioLink()
        {
            this.log("CWidcommImpl: RemoveAudioLink start");
            // Counterpart of createAudioLink, using hfAudioDisconnect.
            if (HfpErrors.WBTHFP_RESULT_SUCCESS == m_hHfp.hfAudioDisconnect())
            {

                this.log("CWidcommImpl: RemoveAudioLink success");
                return true;
            }
            else
            {
                this.log("CWidcommImpl: RemoveAudioLink failed");
                return false;
            }
        }

        /// <summary>
        /// To toggle the on hook
        /// </summary>
        /// <returns></returns>
        public virtual Boolean onHook()
        {
            // Always returns false.
            return false;
        }

        /// <summary>
        /// To toggle the call control state.
        /// </summary>
        /// <param name="f_boCallControlState"></param>
        public virtual void setCallControlState(Boolean f_boCallControlState)
        {
        }

        /// <summary>
        /// To Set the Bluetooth Passkey
        /// </summary>
        /// <param name="f_hStrBTPasskey"></param>
      
        public virtual void setBluetoothPasskey(String f_hStrBTPasskey)
        {
            // A null passkey is ignored and the previous one kept; an empty string is stored as
            // given.
            if (null == f_hStrBTPasskey)
                return;
            m_hStrBluetoothPasskey = f_hStrBTPasskey;
        }

        /// <summary>
        /// To toggle the ignore report state. Currently ignored.
        /// </summary>
        /// <param name="f_boIgnoreState"></param>
        public virtual void setIgnoreInputReportState(Boolean f_boIgnoreState)
        {
        }

        /// <summary>
        /// To set the handset
        /// </summary>
        /// <param name="f_hlstStrVIDSupportedHS"></param>
        public virtual void setSupportedHSVID(List<String> f_hlstStrVIDSupportedHS)
        {
        }

        /// <summary>
        /// To disable Widcomm audio service and browse group service
        /// </summary>
        private void disableWidcommAudioService()
        {
            String hStrAudioServiceRegKey = null;

            // Both paths are opened under the current user's hive; CreateSubKey opens a key if it
            // exists and creates it otherwise.
            hStrAudioServiceRegKey = "SOFTWARE\\Widcomm\\BTConfig\\Services\\0008";
            String hStrBrowseGroupServiceRegKey = "SOFTWARE\\Widcomm\\BTConfig\\Services\\0009";

            RegistryKey winRegistry = Registry.CurrentUser;
            this.log("CWidcommImpl: Disable Widcomm Audio Service");

           
            RegistryKey audioRegKey = winRegistry.CreateSubKey(hStrAudioServiceRegKey);
            // The same DWORD 0 is written as "Auto" under both service subkeys.
            UInt32 reg2Value = 0x00000000;
            audioRegKey.SetValue("Auto", reg2Value, RegistryValueKind.DWord);
            audioRegKey.Close();

            RegistryKey browseGroupRegKey = winRegistry.CreateSubKey(hStrBrowseGroupServiceRegKey);
            browseGroupRegKey.SetValue("Auto", reg2Value, RegistryValueKind.DWord);
            browseGroupRegKey.Close();

            // The hive root handle is closed after both subkeys are closed.
            winRegistry.Close();
            return;
        }

        // Destructor
        protected virtual void Dispose(Boolean f_boDisposing)
        {
            // With disposing false nothing runs.
            if (f_boDisposing)
            {
                destructor();
            }
        }

        public  void Dispose()
        {
            Dispose(true);

            // Called after cleanup so the finalizer does not run for an object that is already
            // disposed.
            GC.SuppressFinalize(this);
        }
    }
}
