namespace WidcommSDP
{
    using RenneNex;
    using RalteRia;
    using System;
    using System.Runtime.InteropServices;
    using InTheHand.Net.Bluetooth.Widcomm;

    /// <summary>
    /// The other half of CWidcommSdp: its log and release, the discovery of a headset's services,
    /// and pairing.
    /// </summary>
    public partial class CWidcommSdp
    {
        /// <summary>
        /// The headset whose Hands-Free service is being looked for.
        /// </summary>
        private CHeadsetInfo m_hDiscoveringHeadset;

        private void log(string f_hStrMessage)
        {
            if (null != this.m_hLogManager)
            {
                this.m_hLogManager.writeLog(LogTypes.DEVELOPER_LOG, f_hStrMessage);
            }
        }

        /// <summary>
        /// Stops the inquiry timer and frees the native handler.
        /// </summary>
        private unsafe void releaseResources()
        {
            if (null != this.m_hInquiryTimer)
            {
                this.m_hInquiryTimer.Dispose();
                this.m_hInquiryTimer = null;
            }
            if (null != this.m_pSdpImpl)
            {
                Module1.DestroySdpImpl(this.m_pSdpImpl);
                this.m_pSdpImpl = null;
            }
            if (null != this.m_hLogManager)
            {
                this.m_hLogManager.Dispose();
                this.m_hLogManager = null;
            }
        }

        /// <summary>
        /// The service discovery ended: the channel of the Hands-Free service goes into the headset
        /// and the listener hears SDP_EVENT_DISCOVERY_SUCCESS, or SDP_EVENT_DISCOVERY_FAILED when
        /// the service was not found.
        /// </summary>
        private unsafe void handleDiscoveryComplete()
        {
            CHeadsetInfo hHeadset = this.m_hDiscoveringHeadset;
            byte bScn = 0;
            bool boFound = false;

            this.m_hDiscoveringHeadset = null;
            if ((null == hHeadset) || (null == this.m_pSdpImpl))
            {
                return;
            }
            fixed (byte* pbBDAddress = hHeadset.m_hpBDAddress)
            {
                boFound = Module1.ReadServiceChannel(this.m_pSdpImpl, pbBDAddress, &bScn);
            }
            if (boFound && (0 != bScn))
            {
                hHeadset.m_bSCN = bScn;
                this.log("CWidcommSdp: Hands-Free service on channel " + bScn.ToString());
                this.m_hEventListener.handleSdpEvents(SdpEvents.SDP_EVENT_DISCOVERY_SUCCESS);
            }
            else
            {
                this.log("CWidcommSdp: Hands-Free service not found");
                this.m_hEventListener.handleSdpEvents(SdpEvents.SDP_EVENT_DISCOVERY_FAILED);
            }
        }

        /// <summary>
        /// Looks for the headset's Hands-Free service; the result comes as
        /// SDP_EVENT_DISCOVERY_SUCCESS (with m_bSCN set in the headset) or
        /// SDP_EVENT_DISCOVERY_FAILED.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool hfDiscoverServices(CHeadsetInfo f_hHeadset)
        {
            bool boStarted;

            this.log("CWidcommSdp: hfDiscoverServices start");
            if ((null == this.m_pSdpImpl) || (null == f_hHeadset) || (null == f_hHeadset.m_hpBDAddress))
            {
                return false;
            }
            this.m_hDiscoveringHeadset = f_hHeadset;
            fixed (byte* pbBDAddress = f_hHeadset.m_hpBDAddress)
            {
                boStarted = Module1.StartServiceDiscovery(this.m_pSdpImpl, pbBDAddress);
            }
            if (!boStarted)
            {
                this.m_hDiscoveringHeadset = null;
                this.log("CWidcommSdp: hfDiscoverServices failure");
            }
            return boStarted;
        }

        /// <summary>
        /// Bonds with the headset using the passkey. The result reaches the listener as
        /// SDP_EVENT_PAIR_SUCCESS or SDP_EVENT_PAIR_FAILED through this window; false when no
        /// request could be made.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool hfPairHeadset(CHeadsetInfo f_hHeadset, string f_hStrPasskey)
        {
            CBtIf.BOND_RETURN_CODE eResult;

            this.log("CWidcommSdp: hfPairHeadset start");
            if ((null == this.m_pSdpImpl) || (null == f_hHeadset) || (null == f_hHeadset.m_hpBDAddress) || (null == f_hStrPasskey))
            {
                return false;
            }
            this.m_hPairingHeadset = f_hHeadset;
            IntPtr hPasskey = Marshal.StringToHGlobalAnsi(f_hStrPasskey);
            fixed (byte* pbBDAddress = f_hHeadset.m_hpBDAddress)
            {
                eResult = Module1.BondDevice(this.m_pSdpImpl, pbBDAddress, (sbyte*)hPasskey.ToPointer());
            }
            Marshal.FreeHGlobal(hPasskey);
            this.log("CWidcommSdp: Bond result " + eResult.ToString());
            if (CBtIf.BOND_RETURN_CODE.BAD_PARAMETER == eResult)
            {
                return false;
            }
            if ((CBtIf.BOND_RETURN_CODE.SUCCESS == eResult) || (CBtIf.BOND_RETURN_CODE.ALREADY_BONDED == eResult))
            {
                f_hHeadset.m_boHSPaired = true;
                Module1.PostMessageW(this.m_hWnd, 0x8001, (uint)SdpEvents.SDP_EVENT_PAIR_SUCCESS, 0);
            }
            else
            {
                Module1.PostMessageW(this.m_hWnd, 0x8001, (uint)SdpEvents.SDP_EVENT_PAIR_FAILED, 0);
            }
            return true;
        }

        /// <summary>
        /// Removes the bond with the headset.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool hfUnpairHeadset(CHeadsetInfo f_hHeadset)
        {
            bool boDone;

            this.log("CWidcommSdp: hfUnpairHeadset");
            if ((null == this.m_pSdpImpl) || (null == f_hHeadset) || (null == f_hHeadset.m_hpBDAddress))
            {
                return false;
            }
            fixed (byte* pbBDAddress = f_hHeadset.m_hpBDAddress)
            {
                boDone = Module1.UnbondDevice(this.m_pSdpImpl, pbBDAddress);
            }
            if (boDone)
            {
                f_hHeadset.m_boHSPaired = false;
            }
            return boDone;
        }

        /// <summary>
        /// The headset of the last pairing request.
        /// </summary>
        public CHeadsetInfo hfGetPairingHeadset()
        {
            return this.m_hPairingHeadset;
        }
    }
}
