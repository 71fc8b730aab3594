/*
 * Puts a window in front of a native SDP object so that native notifications arrive as message
 * 0x8001 and are passed on to an IEventListener. The constructor gets the window handle, hands it
 * to CreateSdpImpl and sets up a disabled inquiry timer. hfInitSdp and hfStartInquiry then drive
 * the native side, and a successful start arms the timer. Each incoming event goes through WndProc
 * into handleSdpEvents. That method disarms the timer on codes 0 and 1, sends code 2 to
 * discovery-complete handling and forwards every other code to the listener. If the timer fires
 * first, stopInquiry stops the inquiry and posts a 0x8001 message with code 0, so the same WndProc
 * path runs.
 */
namespace WidcommSDP
{
    using RenneNex;
    using RalteRia;
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;
    using WidcommSDPEventListener;
    using InTheHand.Net.Bluetooth.Widcomm;

    public partial class CWidcommSdp : SdpEventListener
    {
        /// <summary>
        /// Native object returned by CreateSdpImpl; each public hf* method tests it for null before
        /// calling into Module1 and returns false when it is absent.
        /// </summary>
        private unsafe CWidcommSdpImpl* m_pSdpImpl;
        /// <summary>
        /// The constructor sets this and rejects null, which lets handleSdpEvents call it without a
        /// check.
        /// </summary>
        private IEventListener m_hEventListener = null;
        /// <summary>
        /// Held in a field so the delegate given to the timer stays referenced for the life of this
        /// object.
        /// </summary>
        private TimerCallback m_hInquiryTimerDelegate;
        private System.Threading.Timer m_hInquiryTimer;
        private CLogManager m_hLogManager;
        /// <summary>
        /// Pointer form of this window's handle; CreateSdpImpl receives it, and stopInquiry posts
        /// its timeout message to it.
        /// </summary>
        private unsafe HWND__* m_hWnd;
        private CHeadsetInfo m_hPairingHeadset;

        protected override void WndProc(ref Message f_mMsg)
        {
            IntPtr hWParam = f_mMsg.WParam;
            // Only the low 32 bits of each message parameter are kept.
            int nWParam = (int)hWParam.ToInt64();
            IntPtr hLParam = f_mMsg.LParam;
            int nLParam = (int)hLParam.ToInt64();
            // Only 0x8001 is consumed here; every other message reaches the base class so normal
            // window handling is kept.
            if (f_mMsg.Msg != 0x8001)
            {
                base.WndProc(ref f_mMsg);
            }
            else
            {
                this.handleSdpEvents((uint) nWParam, nLParam);
            }
        }

        /// <summary>
        /// Throws when the listener or the native object is null; in either case the finally block
        /// disposes the base, so a half-built object does not keep its window resources.
        /// </summary>
        public unsafe CWidcommSdp(IEventListener f_hEventListener)
        {
            CLogManagerOptions managerInstance = null;
            string lpFileName = null;
            bool bConstructed = false;
            try
            {
                lpFileName = "WidcommSdp";
                if (null == f_hEventListener)
                {
                    throw new Exception("Invalid parameter");
                }
                this.m_hEventListener = f_hEventListener;
                // The handle is read before CreateSdpImpl so the native side is given this
                // object's window.
                IntPtr handle = base.Handle;
                this.m_hWnd = (HWND__*) handle.ToPointer();
                managerInstance = CLogManagerOptions.getInstance();
                // The log-enable flag from the shared options instance is passed on to the native
                // layer.
                this.m_pSdpImpl = Module1.CreateSdpImpl(this.m_hWnd, managerInstance.getLogEnableStatus());
                if (null == this.m_pSdpImpl)
                {
                    throw new Exception("Sdp not initialised");
                }
                this.m_hLogManager = new CLogManager(lpFileName);
                this.m_hInquiryTimerDelegate = new TimerCallback(this.stopInquiry);
                // The period is 0x895440, which is 9,000,000 ms, but a due time of -1 keeps the
                // timer from firing until hfStartInquiry changes it.
                this.m_hInquiryTimer = new System.Threading.Timer(this.m_hInquiryTimerDelegate, null, -1, 0x895440);
                this.log("CWidcommSdp: Constructor end");
                bConstructed = true;
            }
            finally
            {
                if (false == bConstructed)
                {
                    base.Dispose(true);
                }
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool hfInitSdp()
        {
            this.log("CWidcommSdp: hfInitSdp start");
            if (null != this.m_pSdpImpl)
            {
                return Module1.InitSdp(this.m_pSdpImpl);
            }
            this.log("CWidcommSdp: hfInitSdp failure");
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool hfStartInquiry()
        {
            bool bExpectedResult = true;
            this.log("CWidcommSdp: hfStartInquiry start");
            // The null test short-circuits, so StartInquiry is never called without a native
            // object, and the timer is armed only when StartInquiry returns true.
            if ((null != this.m_pSdpImpl) && (bExpectedResult == Module1.StartInquiry(this.m_pSdpImpl)))
            {
                // Arms the timeout: the first firing comes after 0x9c40 = 40,000 ms, then every
                // 9,000,000 ms, unless an event or stopInquiry disarms it first.
                this.m_hInquiryTimer.Change(0x9c40, 0x895440);
                this.log("CWidcommSdp: hfStartInquiry success");
                return true;
            }
            this.log("CWidcommSdp: hfStartInquiry failure");
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool hfStopInquiry()
        {
            this.log("CWidcommSdp: hfStopInquiry");
            if (null != this.m_pSdpImpl)
            {
                // Also called from stopInquiry, which as a System.Threading.Timer callback runs on
                // a thread-pool thread.
                return Module1.StopInquiry(this.m_pSdpImpl);
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool hfGetDiscoveredHSList(List<CHSInfo> f_hlstHSList)
        {
            if (null == this.m_pSdpImpl)
            {
                return false;
            }
            CHSList* pList = Module1.ReadInquiryResults(this.m_pSdpImpl);
            if (pList == null)
            {
                return false;
            }
            // GetDeviceCount is evaluated again on every pass of the loop.
            for (int i = 0; i < Module1.GetDeviceCount(pList); i++)
            {
                CBdInfo* pBdInfo = Module1.GetDeviceAt(pList, i);
                CHSInfo hsInfo = new CHSInfo();
                // Each native record holds a 6-byte address followed by a NUL-terminated 8-bit
                // string, so the name starts at byte offset 6. It is decoded with the system's
                // default code page.
                string strHSName = new string(((sbyte*) pBdInfo) + 6);
                hsInfo.m_hStrHSName = strHSName;
                // Copies the record's first 6 bytes into m_hpBDAddress, which must already be an
                // array of at least 6 bytes or Marshal.Copy throws.
                this.convertNatToCli(hsInfo.m_hpBDAddress, (byte*) pBdInfo);
                f_hlstHSList.Add(hsInfo);
            }
            return true;
        }

        /// <summary>
        /// Writes the first 6 bytes of a managed address into native memory; the source must hold
        /// at least 6 bytes.
        /// </summary>
        private unsafe void convertCliToNat(byte* f_pbDest, byte[] f_hbSource)
        {
            IntPtr destination = (IntPtr) f_pbDest;
            Marshal.Copy(f_hbSource, 0, destination, 6);
        }

        private unsafe void convertNatToCli(byte[] f_hbDest, byte* f_pbSource)
        {
            Marshal.Copy((IntPtr) f_pbSource, f_hbDest, 0, 6);
        }

        /// <summary>
        /// When disposing, releaseResources runs first, and the finally block still disposes the
        /// base if it throws; the non-disposing path skips releaseResources.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
        {
            if (bDisposing)
            {
                try
                {
                    this.releaseResources();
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
        /// Codes 0 and 1 disarm the timeout (due -1, period 300,000 ms) and are still forwarded
        /// afterwards. Code 2 is handled here and never reaches the listener.
        /// </summary>
        private void handleSdpEvents(uint f_nWParam, int f_nLParam)
        {
            if ((0 == f_nWParam) || (1 == f_nWParam))
            {
                this.m_hInquiryTimer.Change(-1, 300000);
            }
            if (2 == f_nWParam)
            {
                this.log("CWidcommSdp: Discovery complete event received");
                this.handleDiscoveryComplete();
            }
            else
            {
                this.log("CWidcommSdp: Event received");
                // The code is cast to SdpEvents without a range check, so an unknown value reaches
                // the listener as an unnamed enum value.
                this.m_hEventListener.handleSdpEvents((SdpEvents) f_nWParam);
            }
        }

        /// <summary>
        /// The timer callback stops the inquiry, disarms the timer and posts 0x8001 with code 0 and
        /// parameter 0. WndProc turns that into handleSdpEvents(0, 0), which disarms the timer
        /// again and gives the listener SdpEvents value 0.
        /// </summary>
        private unsafe void stopInquiry(object f_hStateInfo)
        {
            this.log("CWidcommSdp: Inquiry timer expired");
            this.hfStopInquiry();
            this.m_hInquiryTimer.Change(-1, 0x895440);
            Module1.PostMessageW(this.m_hWnd, 0x8001, 0, 0);
        }
    }
}
