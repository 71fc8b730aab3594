using System;
using System.Windows.Forms;
using PelteZaUsbHidDefs;
using System.Runtime.InteropServices;
using System.Threading;
using RalteRia;
using HSAdapterInterface;
using RenneNex;
using PelteZaHSDefines;

namespace FenveBex
{
    //hookswitch, readstatus, hidwrite - security done
    //if hookswitch event is in idle state (for callcontrolenabled and callcontrol disabled device) 
    // and already offhook received no need to send another offhook event.
    // Capricorn devices have a special behaviour. when pressed hookswitch without any call,
    // device switches offhook state, wait for 1.5 seconds and switch off offhook. The particular 
    // usage page 0B is not used to check capricorn devices.
    // Also some of the capricorn devices does not offhook or when connected to two way softphone ie.,
    // there can be a length time between the offhook and actual call creation.  In this situation if user
    // switches offhook the device off before the call creation, device will does not call onHook() method. 
    // To handle this situation, we should test the usage page 0B and send events accordingly. 
    public partial class CUsbHidHeadset : Form, IHSInterface
    {
        #region Constants

        /// <summary>Usage page of the LED usages written to the device.</summary>
        private const ushort HID_USAGE_PAGE_LED = 8;

        /// <summary>Vendor defined usage page.</summary>
        private const ushort HID_USAGE_PAGE_VENDOR_DEFINED = 65429;

        private const int HID_LED_USAGE_OFF_HOOK = 23;
        private const int HID_LED_USAGE_RING = 24;
        private const int HID_LED_USAGE_HOLD = 32;
        private const int HID_LED_USAGE_MUTE = 33;
        private const int HID_LED_USAGE_ON_LINE = 42;
        private const int HID_VENDOR_USAGE_GLOBAL_COLLECTION_TERMINATOR = 3;

        /// <summary>Telephony usages, relative to the hook switch usage.</summary>
        private const int TELEPHONY_USAGE_HOOK_SWITCH = 0;
        private const int TELEPHONY_USAGE_HOLD = 1;
        private const int TELEPHONY_USAGE_REDIAL = 4;
        private const int TELEPHONY_USAGE_DROP = 6;
        private const int TELEPHONY_USAGE_MUTE = 15;

        /// <summary>Window message posted when an input report has to be interpreted.</summary>
        private const int USB_HID_INTERPRET_INPUT_REPORT = 2104;

        private const int INVALID_HANDLE_VALUE = -1;

        #endregion Constants

        #region Native Functions

        [DllImport("kernel32.dll")]
        private static extern void Sleep(uint dwMilliseconds);

        [DllImport("kernel32.dll")]
        private static extern int CloseHandle(int hObject);

        [DllImport("hid.dll")]
        private static extern byte HidD_FreePreparsedData(IntPtr preparsedData);

        #endregion Native Functions

        #region Private Members

        /// <summary>Build specific unmanaged Byte alignment structure.</summary>
        unsafe private _HID_DEVICE* m_pHidDevice;

        /// <summary>Mutex for synchronization between READ thread and PROCESS thread, in the read report.</summary>
        private Mutex m_hMutexForHS;

        /// <summary>Semaphore to process second(duplicate) READ report, after processing first READ report.</summary>
        private Semaphore m_hSemBtwReadAndProcess;

        /// <summary>Struct to hold Headset properties.</summary>
        private CHeadsetInfo m_hstHeadsetInfo;

        /// <summary>Array of pointers to handles of asynchronous read.</summary>
        unsafe private void** m_pHidWaitHandles;

        private CLogManager m_hLogManager;

        /// <summary>Reference pointer used to send event to call manager.</summary>
        private IHSEventListener m_hEventListener;

        /// <summary>Delegate for Reading input report.</summary>
        private readInputReportDelegate m_hReadReportDelegate;

        /// <summary>To check whether Device is opened.</summary>
        private bool m_boDeviceOpened;

        /// <summary>To check whether device is in Mute state or not.</summary>
        private bool m_boMute;

        /// <summary>To check whether device is Online or not.</summary>
        private bool m_boOnLine;

        /// <summary>To check whether device is in Hold call.</summary>
        private bool m_boIsHoldCall;

        /// <summary>Holds the device state.</summary>
        private UsbHeadsetState m_eHeadsetState;

        /// <summary>Holds the device Manufacturer.</summary>
        private string m_hStrDeviceName;

        /// <summary>Holds the device Product.</summary>
        private string m_hStrDeviceModel;

        /// <summary>Holds the device is Capricorn or  not.</summary>
        private bool m_boIsCapricornDevice;

        /// <summary>Holds the device path.</summary>
        private string m_hStrDevicePath;

        /// <summary>Holds the Window handle.</summary>
        unsafe private IntPtr m_hWndDevWndhandle;

        #region Timer & OffHook Variables

        /// <summary>Callback for hookswitch timer.</summary>
        private TimerCallback m_hHookswitchTimerDelegate;

        /// <summary>Stores OffHook event timer.</summary>
        private System.Threading.Timer m_hHookswitchTimer;

        /// <summary>To check whether hookswitch = 0 received after OFF_CLICK.</summary>
        private bool m_boOffHook_0_Recvd;

        /// <summary>To check whether Timer is enabled or not in case of hookswitch even.</summary>
        private bool m_boHookswitchTimerEnabled = false;

        /// <summary>To check whether second call is waiting.</summary>
        private bool m_boAnotherCallRinging;

        /// <summary>To check whether the incoming call/DNDcall request is processed or not.</summary>
        private bool m_boIncomingReqProcessed;

        /// <summary>To check whether device is off hook.</summary>
        private bool m_boOffHookStatus;

        /// <summary>To check whether call is ended when another call is ringing.</summary>
        private bool m_boCallEndedWhenAnotherRinging;

        /// <summary>To check whether offhook event is received after call ended event.</summary>
        private bool m_boIsOffhookDuringEndCallEvent;

        /// <summary>Holds the time of receiving offhook event after call end event.</summary>
        private DateTime m_objTimeOfOffhookDuringEndCallEvent;

        /// <summary>Holds call connect time.</summary>
        private DateTime m_objTimeCallConnected;

        /// <summary>Holds the time when ringing state is set as false.</summary>
        private DateTime m_objTimeWhenRingFalseSet;

        /// <summary>To check whether offhook event is received after ringing state false.</summary>
        private bool m_boIsOffhookWhenRingFalse;

        /// <summary>To check whether Reject is called or not.</summary>
        private bool m_boIsRejectCalled;

        /// <summary>To check whether Redial is called or not.</summary>
        private static bool m_boIsRedialCalled;
        #endregion

        #region EndActive Variables
        /// <summary>Callback for EndCall Active timer.</summary>
        private TimerCallback m_hEndActiveTimerDelegate;

        /// <summary>Stores EndCall Active event timer.</summary>
        private System.Threading.Timer m_hEndActiveTimer;

        /// <summary>To check whether Off-Hook = 1, received after TELE_FLASH for End Active Event.</summary>
        private bool m_boEndActive_OffHook_1_Recvd;

        /// <summary>To check whether End Active Timer is enabled or not.</summary>
        private bool m_boEndActiveTimerEnabled = false;
        #endregion

        /// <summary>To check whether CallControl is enabled or not.</summary>
        private bool m_boCallCtrlDisabled;

        /// <summary>Stores hookswitch state.</summary>
        private bool m_boHookSwitchState;

        /// <summary>To check whether Ignore input report enabled/disabled.</summary>
        private bool m_boIgnoreInputReportState;

        /// <summary>To check whether accessory supports audio mode or not.</summary>
        private bool m_boSupportsAudioMode;

        /// <summary>To check whether TELE_FLASH status is By-silicon.</summary>
        private bool m_boTeleFlash_1_Recvd = false;

        /// <summary>To check whether to ignore TELE_FLASH status.</summary>
        private bool m_boIgnoreFlash_1 = false;

        /// <summary>To check whether to wait toggling off_hook event till end.</summary>
        private bool m_boWaitTogglingTillEnd = false;

        /// <summary>To count number of mute commands.</summary>
        private int m_nMuteCounter = 0;

        /// <summary>To check whether device supports Vendor defined usages.</summary>
        private bool m_boIsVendorDefinedUsagesSupported;

        private System.ComponentModel.Container components;

        #endregion Private Members

        #region Constructor and Destructor

        /// <summary>
        /// When disposing, cleanup goes through destroyHeadset(). When finalizing,
        /// finalizeHeadset() is called directly. In both cases the base Form is disposed in
        /// finally, so it runs even if cleanup throws.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool f_boDisposing)
        {
            if (f_boDisposing)
            {
                try
                {
                    destroyHeadset();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    finalizeHeadset();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        private void destroyHeadset()
        {
            finalizeHeadset();
        }
        #endregion Constructor and Destructor

        #region Public Functions

        /// <summary>This function returns the state of the headset.</summary>
        ///<returns>Returns the headset state.</returns>
        public UsbHeadsetState getHSState()
        {
            writeToLog("FenveBex::CUsbHidHeadset::getHSState", "Start");
            writeToLog("HS state is : ", Convert.ToString((int)m_eHeadsetState));
            writeToLog("FenveBex::CUsbHidHeadset::getHSState", "End");

            // The state is read under the mutex shared with the read and process threads. Each
            // call locks on its own, so a condition that calls getHSState() several times can see
            // different states between calls.
            m_hMutexForHS.WaitOne();
            UsbHeadsetState eState = m_eHeadsetState;
            m_hMutexForHS.ReleaseMutex();

            return eState;
        }

        /// <summary>This function sets the state of the headset.</summary>
        public void setHSState(UsbHeadsetState f_eState)
        {
            writeToLog("FenveBex::CUsbHidHeadset::setHSState", "Start");
            // Only the state field is protected by the mutex. The other flags are written without
            // it.
            m_hMutexForHS.WaitOne();
            m_eHeadsetState = f_eState;
            m_hMutexForHS.ReleaseMutex();
            writeToLog("Set HS state to :", Convert.ToString((int)m_eHeadsetState));
            writeToLog("FenveBex::CUsbHidHeadset::setHSState", "End");
        }

        /// <summary>This function handles mute request from AM.</summary>
        ///<param name = "f_bMuteStatus">Mute status..</param>
        ///<returns>Returns 1 on Success</returns>
        public virtual int mute([MarshalAs(UnmanagedType.U1)] bool f_bMuteStatus)
        {
            writeToLog("FenveBex::CUsbHidHeadset::mute", "Start");

            // A repeated request with the current mute level returns success without writing a
            // report, so callers may call mute(false) freely.
            if (f_bMuteStatus == m_boMute)
            {
                writeToLog("FenveBex::CUsbHidHeadset::mute", "Ending as no change in mute state.");
                return 1;
            }

            Boolean boRetVal = false;

            //Set the corresponding Device Usage Parameter and update the device.
            deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_MUTE, f_bMuteStatus ? 1 : 0);
            m_boMute = f_bMuteStatus;

            boRetVal = writeToDevice();

            writeToLog("FenveBex::CUsbHidHeadset::mute", "End");
            return boRetVal ? 1 : 0;
        }

        /// <summary>This function handles Outgoing Call Request from AM.</summary>
        ///<returns>Returns 1 on Success</returns>
        public virtual int outGoingCall()
        {
            // Any pending mute is cleared first, so the unmute report goes out before the off-hook
            // report.
            writeToLog("FenveBex::CUsbHidHeadset::outGoingCall", "Start");

            //If the existing session is of Mute() 
            //then send unmute to maintain a serial order of commands
            if (m_boMute)
            {
                mute(false);
            }

            //Set default Return Value;
            int retVal = 1;

            //If CallCtrlDisabled, do nothing.
            if (m_boCallCtrlDisabled)
            {
                if (m_boSupportsAudioMode)
                {
                    writeToLog("FenveBex::CUsbHidHeadset::outGoingCall", "Online = 1");
                    retVal = createAudioLink() ? 1 : 0;
                }
                else
                {
                    writeToLog("FenveBex::CUsbHidHeadset::outGoingCall", "Do nothing");
                }
            }
            else if (m_boSupportsAudioMode)
            {
                writeToLog("FenveBex::CUsbHidHeadset::outGoingCall", "Online = 1");                
                retVal = createAudioLink() ? 1 : 0;
                // The off-hook LED is raised only from idle. A state that is already past idle
                // keeps the LED it has.
                if (UsbHeadsetState.USB_HS_IDLE == getHSState())
                {                    
                    deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_OFF_HOOK, 1);
                    m_boOffHookStatus = true;
                }
            }
            else
            {
                writeToLog("FenveBex::CUsbHidHeadset::outGoingCall", "Set PELTEZA_USB_LED_USAGE_OFF_HOOK = TRUE");
                if (UsbHeadsetState.USB_HS_IDLE == getHSState())
                {
                    
                    deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_OFF_HOOK, 1);
                    m_boOffHookStatus = true;                    
                }
                else
                {
                    getHSState();
                }
            }

            //Don't change to OutgoingState if another call is Ringing 
            if (!m_boAnotherCallRinging)
            {
                if (UsbHeadsetState.USB_HS_IDLE == getHSState())
                {
                    setHSState(UsbHeadsetState.USB_HS_OUTGOING);                    
                    // With call control disabled, the staged usages are not written here, so only
                    // the state changes.
                    if (!m_boCallCtrlDisabled)
                    {
                      retVal = writeToDevice() ? 1 : 0;
                    }   
                }
                else
                {
                    setHSState(UsbHeadsetState.USB_HS_OUTGOING);
                }
            }

            writeToLog("FenveBex::CUsbHidHeadset::outGoingCall", "End");
            return retVal;
        }

        /// <summary>This function handles Call on Hold Event from AM.</summary>
        ///<returns>Returns 1 on Success.</returns>
        public virtual int holdCall()
        {
            // Hold is refused (returns 0) when call control is disabled or when the headset is not
            // active or ringing.
            int retVal;

            //If CallCtrlDisabled, do nothing.
            if (m_boCallCtrlDisabled)
            {
                return 0;
            }

            retVal = 0;

            writeToLog("FenveBex::CUsbHidHeadset::holdCall", "Start");
            // hold call is being currently supported for a single active device ie.,
            // when there are two active devices, hold call is not supported.
            if (UsbHeadsetState.USB_HS_ACTIVE != getHSState() && UsbHeadsetState.USB_HS_RINGING != getHSState())
            {
                return 0;
            }

            // With a second call ringing, holding the current call leaves the headset ringing.
            // Otherwise it becomes idle.
            if (m_boAnotherCallRinging)
            {
                setHSState(UsbHeadsetState.USB_HS_RINGING);
            }
            else
            {
                setHSState(UsbHeadsetState.USB_HS_IDLE);
            }
                        
            if (!m_boCallCtrlDisabled)
            {
                mute(false);

                if (m_boSupportsAudioMode)
                {
                    writeToLog("FenveBex::CUsbHidHeadset::holdCall", "Online = 1");
                    // With a second call ringing, the audio link stays up and only off-hook is
                    // dropped, so the ringing call can be answered on the same link.
                    if (m_boAnotherCallRinging)
                    {
                        deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_OFF_HOOK, 0);
                        m_boOffHookStatus = false;
                        retVal = writeToDevice() ? 1 : 0;
                    }
                    else
                    {
                        retVal = removeAudioLink() ? 1 : 0;
                    }
                }
                else
                {
                    deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_OFF_HOOK, 0);
                    m_boOffHookStatus = false;
                }

                //Set Holdcall "1"
                deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_HOLD, 1);
                m_boIsHoldCall = true;
            }

            // This write sends the hold LED together with any staged off-hook change. Its result
            // overrides the earlier retVal.
            retVal = writeToDevice() ? 1 : 0;

            if (m_boSupportsAudioMode)
            {
                //Sleep for 250ms to receive all OFF-Hook events.
                Sleep(250);

                // if timeout has occured, update time stamp
                if (m_objTimeCallConnected.Millisecond != 0)
                {
                    m_objTimeCallConnected = DateTime.Now;
                }
            }

            writeToLog("FenveBex::CUsbHidHeadset::holdCall", "End");
            return retVal;
        }

        /// <summary>This function handles UnHold Call Event from AM.</summary>
        ///<param name = "f_nHoldCallCount">Hold Call Count.</param>
        ///<returns>Returns 1 on Success</returns>
        public virtual int unHoldCall(int f_nHoldCallCount)
        {
            // Unhold is refused when call control is disabled or when the headset is not idle,
            // ringing, or gone off hook by itself to take the held call back.
            int retVal;
            if (m_boCallCtrlDisabled)
            {
                return 0;
            }

            retVal = 0;

            writeToLog("FenveBex::CUsbHidHeadset::unHoldCall", "Start");

            // un hold call is being currently supported only for a single active device i.e.,
            // when there are two active devices, unhold call is not supported.
            if (UsbHeadsetState.USB_HS_IDLE != getHSState() && UsbHeadsetState.USB_HS_RINGING != getHSState() && UsbHeadsetState.USB_HS_OUTGOING != getHSState())
            {
                return 0;
            }

            //In case of an pending mute to unmute before unhold
            if (m_boMute)
            {
                mute(false);
            }

            if (!m_boCallCtrlDisabled)
            {
                if (m_boSupportsAudioMode)
                {
                    writeToLog("FenveBex::CUsbHidHeadset::unHoldCall", "Online = 1");

                    //Setting offhook in HS
                    deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_OFF_HOOK, 1);
                    m_boOffHookStatus = true;

                    retVal = writeToDevice() ? 1 : 0;

                    //Setting online = 1
                    retVal = createAudioLink() ? 1 : 0;

                    if (!m_boMute)
                    {
                        /* This audio mode mute logic is here to support earlier Sennheiser Dect 2.0 SDK version 1.4.5*/
                        /* The worry is if user doesn't update to SDK version 1.4.6 atleast */
                        Sleep(37);
                        // setting Mute state of Accesory to On for toggling of Mute state.
                        deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_MUTE, 1);
                        bool dAset = writeToDevice();

                        Sleep(37);
                        // setting Mute state of Accesory to Off for toggling of Mute state.
                        deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_MUTE, 0);
                        dAset = writeToDevice();
                    }
                }
                else
                {
                    //Setting offhook in HS
                    deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_OFF_HOOK, 1);
                    m_boOffHookStatus = true;

                    if (UsbHeadsetState.USB_HS_RINGING == getHSState())
                    {
                        //RING = 0, if firing HOLD_CALL when receiving an incoming call.
                        deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_RING, 0);
                    }

                    retVal = writeToDevice() ? 1 : 0;
                }


                // The hold LED is cleared only when no other calls remain held (count zero or
                // less).
                if (f_nHoldCallCount <= 0)
                {
                    //Setting holdcall in HS ie, HOLDCALL = 0
                    deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_HOLD, 0);

                    retVal = writeToDevice() ? 1 : 0;

                    m_boIsHoldCall = false;

                    Sleep(37);
                }

                //Setting ring = 1, only if there is an another call is Ringing (RING = 1 & OFF-HOOK = 1)
                if (UsbHeadsetState.USB_HS_RINGING == getHSState())
                {
                    Sleep(37);
                    deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_RING, 1);
                    retVal = writeToDevice() ? 1 : 0;
                }
            }
            else
            {
                if (!m_boOnLine)
                {
                    deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_ON_LINE, 1);
                    m_boOnLine = true;
                    retVal = writeToDevice() ? 1 : 0;
                }
            }
            // The headset always ends up active, even when a write above failed.
            setHSState(UsbHeadsetState.USB_HS_ACTIVE);

            writeToLog("FenveBex::CUsbHidHeadset::unHoldCall", "End");
            return retVal;
        }

        /// <summary>This function handles Change State Request from AM for Conference call.</summary>
        ///<param name = "f_nAudioModeState">Current audio mode state..</param>
        public virtual void changeUSBHSstateForConf(int f_nAudioModeState)
        {
            
            // Only audio mode states 0 (idle) and 4 (active) change the headset. Other values are
            // ignored.
            int nCurrentAudioModeState = f_nAudioModeState;
            
                switch (nCurrentAudioModeState)
                {
                    case 0:
                        setHSState(UsbHeadsetState.USB_HS_IDLE);
                        break;  

                    case 4:
                        setHSState(UsbHeadsetState.USB_HS_ACTIVE);
                        break;                                              

                    default:
                        break;
                                                     
                }
            

        }
        /// <summary>This function handles InComing Call Request from AM.</summary>
        ///<returns>Returns 1 on Success</returns>
        public virtual int inComingCall()
        {
            int retVal = 0;
            writeToLog("FenveBex::CUsbHidHeadset::inComingCall", "Start");
            // The processed flag stays false until the ring write succeeds. onHook() uses it to
            // replay this request if an on-hook arrives first.
            m_boIncomingReqProcessed = false;
            m_boAnotherCallRinging = true;

            // An incoming call during off-hook or outgoing is left unprocessed (returns 0).
            // onHook() replays it once the line is idle.
            if (UsbHeadsetState.USB_HS_OFF_HOOK == getHSState() || UsbHeadsetState.USB_HS_OUTGOING == getHSState())
            {
                writeToLog("FenveBex::CUsbHidHeadset::inComingCall", "Headset is USB_HS_OFF_HOOK or  USB_HS_OUTGOING state. Hence return false");
                m_boIncomingReqProcessed = false;
                return 0;
            }
            else if (UsbHeadsetState.USB_HS_IDLE != getHSState() && UsbHeadsetState.USB_HS_ACTIVE != getHSState())
            {
                writeToLog("FenveBex::CUsbHidHeadset::inComingCall", "Headset is not in idle or active state return false");
                writeToLog("FenveBex::CUsbHidHeadset::inComingCall", "End");
                // A second ring request while already ringing counts as processed and writes
                // nothing.
                if (UsbHeadsetState.USB_HS_RINGING == getHSState())
                {
                    writeToLog("FenveBex::CUsbHidHeadset::inComingCall", "Headset is already in ringing state. So just set m_boIncomingReqProcessed as true and then return");
                    m_boIncomingReqProcessed = true;
                    return 1;
                }
                return 0;
            }

            if (UsbHeadsetState.USB_HS_IDLE == getHSState())
            {
                if (m_boMute)
                {
                    mute(false);
                }


                // From idle, any leftover audio link is removed before ringing starts.
                removeAudioLink();
            }

            // Check callcontrol is enabled - skip all these
            if (!m_boCallCtrlDisabled)
            {
                // In audio mode with a held call, off-hook is dropped so the ring shows on its
                // own.
                if (m_boSupportsAudioMode && m_boIsHoldCall)
                {
                    deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_OFF_HOOK, 0);
                    m_boOffHookStatus = false;
                }
                deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_RING, 1);
            }
            else
            {
                writeToLog("FenveBex::CUsbHidHeadset::inComingCall", "Do nothing as CallCtrlDisabled");
            }

            if (UsbHeadsetState.USB_HS_IDLE == getHSState() ||
                UsbHeadsetState.USB_HS_OFF_HOOK == getHSState() ||
                UsbHeadsetState.USB_HS_OUTGOING == getHSState())
            {
                setHSState(UsbHeadsetState.USB_HS_RINGING);

                //Wait motherboard jack read to complete
                Sleep(1000);
            }

            retVal = writeToDevice() ? 1 : 0;

            if (UsbHeadsetState.USB_HS_RINGING == getHSState() && m_boSupportsAudioMode)
            {
                // Let the device write be processed, so that when OFF_HOOK(1) is pressed quickly (before 100ms),
                //AM for some accessories rejects the call, because of invalid state.
                // Because of this reason Accessory state was not working properly due to the fast
                //two way soft phone.
                Sleep(1000);
            }

            writeToLog("FenveBex::CUsbHidHeadset::inComingCall", "End");

            m_boIncomingReqProcessed = retVal != 0 ? true : false;

            return retVal;
        }

        /// <summary>This function handles InComing DNDCall Request from AM.</summary>
        ///<returns>Returns 1 on Success.</returns>
        public virtual int inComingDNDCall()
        {
            int retVal = 0;
            writeToLog("FenveBex::CUsbHidHeadset::inComingDNDCall", "Start");
            // This is the same as inComingCall(), except that the ring LED is never set, so the
            // device stays silent.
            m_boIncomingReqProcessed = false;
            m_boAnotherCallRinging = true;

            if (UsbHeadsetState.USB_HS_OFF_HOOK == getHSState() || UsbHeadsetState.USB_HS_OUTGOING == getHSState())
            {
                writeToLog("FenveBex::CUsbHidHeadset::inComingDNDCall", "Headset is USB_HS_OFF_HOOK or  USB_HS_OUTGOING state. Hence return false");
                m_boIncomingReqProcessed = false;
                return 0;
            }
            else if (UsbHeadsetState.USB_HS_IDLE != getHSState() && UsbHeadsetState.USB_HS_ACTIVE != getHSState())
            {
                writeToLog("FenveBex::CUsbHidHeadset::inComingDNDCall", "Headset is not in idle or active state return false");
                writeToLog("FenveBex::CUsbHidHeadset::inComingDNDCall", "End");
                if (UsbHeadsetState.USB_HS_RINGING == getHSState())
                {
                    writeToLog("FenveBex::CUsbHidHeadset::inComingDNDCall", "Headset is already in ringing state. So just set m_boIncomingReqProcessed as true and then return");
                    m_boIncomingReqProcessed = true;
                    return 1;
                }
                return 0;
            }

            if (UsbHeadsetState.USB_HS_IDLE == getHSState())
            {
                if (m_boMute)
                {
                    mute(false);
                }

                removeAudioLink();
            }

            // Check callcontrol is enabled - skip all these
            if (!m_boCallCtrlDisabled)
            {
                if (m_boSupportsAudioMode && m_boIsHoldCall)
                {
                    deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_OFF_HOOK, 0);
                    m_boOffHookStatus = false;
                }
            }
            else
            {
                writeToLog("FenveBex::CUsbHidHeadset::inComingDNDCall", "Do nothing as CallCtrlDisabled");
            }

            if (UsbHeadsetState.USB_HS_IDLE == getHSState() ||
                 UsbHeadsetState.USB_HS_OFF_HOOK == getHSState() ||
                 UsbHeadsetState.USB_HS_OUTGOING == getHSState())
            {
                setHSState(UsbHeadsetState.USB_HS_RINGING);

                //Wait motherboard jack read to complete
                Sleep(1000);
            }

            retVal = writeToDevice() ? 1 : 0;

            if (UsbHeadsetState.USB_HS_RINGING == getHSState() && m_boSupportsAudioMode)
            {
                // Let the device write be processed, so that when OFF_HOOK(1) is pressed quickly (before 100ms),
                //AM for some accessories rejects the call, because of invalid state.
                // Because of this reason Accessory state was not working properly due to the fast
                //two way soft phone.
                Sleep(1000);
            }

            writeToLog("FenveBex::CUsbHidHeadset::inComingDNDCall", "End");

            m_boIncomingReqProcessed = retVal != 0 ? true : false;
            return retVal;
        }

        /// <summary>This function handles EndCall Request from AM.</summary>
        ///<returns>Returns 1 on Success.</returns>
        public virtual int endCall()
        {
            writeToLog("FenveBex::CUsbHidHeadset::endCall", "Start");
            // Ending while idle is a no-op and returns success.
            if (UsbHeadsetState.USB_HS_IDLE == getHSState())
            {
                writeToLog("FenveBex::CUsbHidHeadset::endCall", "There is no active call ( Incoming or Outgoing)");
                writeToLog("FenveBex::CUsbHidHeadset::endCall", "End");
                return 1;
            }

            if (m_boMute)
            {
                mute(false);
            }
            if (!m_boCallCtrlDisabled)
            {

                if (m_boOnLine)
                {
                    deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_ON_LINE, 0);
                    m_boOnLine = false;
                }
                deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_OFF_HOOK, 0);
                m_boOffHookStatus = false;
            }
            else if (m_boSupportsAudioMode)
            {
                writeToLog("FenveBex::CUsbHidHeadset::endCall", "AM supported: Send ONLINE = 0");
                deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_ON_LINE, 0);
                m_boOnLine = false;
            }
            else
            {
                writeToLog("FenveBex::CUsbHidHeadset::endCall", "AM NOT supported: Do nothing");
            }

            // The state is captured before it is changed, so the outgoing check below still sees
            // the state from before the end.
            UsbHeadsetState state = getHSState();

            // This view is to handle onHook and endCall to be asynchronous
            if (UsbHeadsetState.USB_HS_OFF_HOOK == getHSState() || UsbHeadsetState.USB_HS_OUTGOING == getHSState() || UsbHeadsetState.USB_HS_ACTIVE == getHSState())
            {
                // With a second call ringing, the state is left unchanged so the ringing call is
                // kept.
                if (!m_boAnotherCallRinging)
                {
                    setHSState(UsbHeadsetState.USB_HS_IDLE);
                }
            }

            // The end-call stamp opens the 400 ms window in which a late off-hook from the device
            // is ignored.
            m_boIsOffhookDuringEndCallEvent = true;
            m_objTimeOfOffhookDuringEndCallEvent = DateTime.Now;

            // Ending an outgoing call in audio mode does not arm the window, so a new call can
            // start at once.
            if (state == UsbHeadsetState.USB_HS_OUTGOING && m_boSupportsAudioMode == true)
            {
                m_boIsOffhookDuringEndCallEvent = false;
            }

            int nRetVal = writeToDevice() ? 1 : 0;
            writeToLog("FenveBex::CUsbHidHeadset::endCall", "End");

            return nRetVal;
        }

        /// <summary>This function handles EndCall Event when another call is Ringing.</summary>
        ///<returns>Returns 1 on Success.</returns>
        public virtual int endCallWhenAnotherRinging()
        {
            int retVal = 0;
            writeToLog("FenveBex::CUsbHidHeadset::endCallWhenAnotherRinging", "Start");

            if (UsbHeadsetState.USB_HS_IDLE == getHSState())
            {
                writeToLog("FenveBex::CUsbHidHeadset::endCallWhenAnotherRinging", "There is no active call ( Incoming or Outgoing)");
                writeToLog("FenveBex::CUsbHidHeadset::endCallWhenAnotherRinging", "End");
                return 1;
            }

            if (m_boMute)
            {
                mute(false);
            }

            if (!m_boCallCtrlDisabled)
            {
                if (m_boAnotherCallRinging)
                {
                    //ring = off
                    deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_RING, 0);

                    writeToDevice();
                }

                //To support capricorn device behaviour ie., if user switches offhook and immediately 
                //switches it off, before ringing state is false is received, device behaves properly
                //conciderting this scenario.
                //So wait for device to react upon the ringing = 0, so that if user presses offhook-1, before 
                //the ringing state wont be processed. Otherwise headset offhook state will be processed 
                //while AM deactivates this call and activates another call and ring will remain active while the
                //headset receives ring = false after a timeout.
                if (m_boIsCapricornDevice)
                {
                    Sleep(1500);
                }
                else
                {
                    Sleep(37);
                }

                /* The case is reemaning to be handled where :
                 * If oculus or capricorn device is in Active call state and a second call is initiated which is being automatically rejected by AM as its a busy line,
                 * then offhook will be set to 1 and then set back to 0 and ringing flag will be set only ON and not toggled off and on.
                 * This will cases the accessory to be in Ringing state while the call has been rejected by AM. The if no action is taked then device will stay stuck in ringing state forever
                 * This should be addressed when the above src is done.AM is always not sending, endOutgoingRequest to reject the call.
                 * So here ring is getting toggled ON-off-on-off and this is resulting in Accessory state change towards ringing. The state was EndOutgoingRequest
                 * was received and processed successfully by AM. AM sent setDeviceState with headset to Idle.
                 * But device state is stil in ringing state. Hence ring = off in the above piece of code.
                 * But, ring set to ON is not included in the if condition, if it is included then the code works perfectly fine */
                m_boAnotherCallRinging = true;
                m_boCallEndedWhenAnotherRinging = true;

                if (m_boOnLine)
                {
                    deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_ON_LINE, 0);
                    m_boOnLine = false;
                    retVal = writeToDevice() ? 1 : 0;
                }

                //off_hook = 0
                deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_OFF_HOOK, 0);
                m_boOffHookStatus = false;
                retVal = writeToDevice() ? 1 : 0;
            }

            else
            {
                deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_ON_LINE, 0);
                m_boOnLine = false;

                retVal = writeToDevice() ? 1 : 0;
            }

            // The headset is set to idle unconditionally, even though the other call is still
            // ringing.
            setHSState(UsbHeadsetState.USB_HS_IDLE);

            writeToLog("FenveBex::CUsbHidHeadset::endCallWhenAnotherRinging", "End");

            return retVal;
        }

        /// <summary>This function handles EndCall Event when there is a call on Hold.</summary>
        ///<returns>Returns 1 on Success.</returns>
        public virtual int endActiveWhenCallOnHold()
        {
            int retVal = 0;
            writeToLog("FenveBex::CUsbHidHeadset::endActiveWhenCallOnHold", "Start");

            if (UsbHeadsetState.USB_HS_IDLE == getHSState())
            {
                writeToLog("FenveBex::CUsbHidHeadset::endActiveWhenCallOnHold", "There is no active call(Incoming or Outgoing)");
                writeToLog("FenveBex::CUsbHidHeadset::endActiveWhenCallOnHold", "End");
                return 1;
            }

            if (m_boMute)
            {
                mute(false);
            }

            if (!m_boCallCtrlDisabled)
            {
                //holdcall = 1
                deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_HOLD, 1);
                m_boIsHoldCall = true;

                if (m_boSupportsAudioMode)
                {
                    writeToLog("FenveBex::CUsbHidHeadset::endActiveWhenCallOnHold", "Online = 1");
                    retVal = removeAudioLink() ? 1 : 0;
                }
                else
                {
                    //offhook = 0
                    deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_OFF_HOOK, 0);
                    m_boOffHookStatus = false;
                }
            }
            else
            {
                //online = 0
                deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_ON_LINE, 0);
                m_boOnLine = false;
            }

            // The state becomes idle before the write, so a hook report arriving during the write
            // sees idle.
            setHSState(UsbHeadsetState.USB_HS_IDLE);
            retVal = writeToDevice() ? 1 : 0;

            writeToLog("FenveBex::CUsbHidHeadset::endActiveWhenCallOnHold", "End");

            return retVal;
        }

        /// <summary>This function handles call on Hold Event.</summary>
        ///<returns>Returns 1 on Success.</returns>
        public virtual int callOnHoldEnded()
        {
            int retVal = 0;
            writeToLog("FenveBex::CUsbHidHeadset::callOnHoldEnded", "Start");

            //When CallCtrlDisabled, do nothing
            if (!m_boCallCtrlDisabled)
            {
                // Incoming call is present when a call is placed on hold
                if (UsbHeadsetState.USB_HS_RINGING == getHSState())
                {
                    m_boCallEndedWhenAnotherRinging = true;
                    //Ring= 0
                    deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_RING, 0);
                    retVal = writeToDevice() ? 1 : 0;
                    Sleep(37);
                }

                //HOLDCALL = 0
                deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_HOLD, 0);
                m_boIsHoldCall = false;
                retVal = writeToDevice() ? 1 : 0;

                // The 200 ms pause separates the hold-off report from the off-hook change.
                Sleep(200);

                if (m_boSupportsAudioMode && !m_boAnotherCallRinging)
                {
                    writeToLog("FenveBex::CUsbHidHeadset::callOnHoldEnded", "function1");

                    //Off-hook = 0
                    deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_OFF_HOOK, 0);
                    m_boOffHookStatus = false;
                    retVal = writeToDevice() ? 1 : 0;
                }

                //Setting ring = 1, only if there is an incoming call.
                if (UsbHeadsetState.USB_HS_RINGING == getHSState())
                {
                    Sleep(37);

                    // Ring is restored only if the previous write succeeded. It also waits 1 s and
                    // checks again that the state is still ringing.
                    if (retVal != 0)
                    {
                        Sleep(1000);

                        if (UsbHeadsetState.USB_HS_RINGING == getHSState())
                        {
                            //Ring= 1
                            deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_RING, 1);
                            retVal = writeToDevice() ? 1 : 0;

                        }
                    }
                }
            }

            writeToLog("FenveBex::CUsbHidHeadset::callOnHoldEnded", "End");

            return retVal;
        }

        /// <summary>This function handles EndActiveAndAcceptIncoming Event from AM.</summary>
        ///<returns>Returns 1 on Success.</returns>
        public virtual int acceptIncomingButEndActive()
        {
            // Using this hack to ensure that
            //when the call control is enabled Call is SuccessFully Connected at 0x44 call connected event,
            //Since 33 event is throwing error due to share call control.
            int retVal = 0;

            writeToLog("FenveBex::CUsbHidHeadset::acceptIncomingButEndActive", "Start");
            // The ringing flag is cleared before the state check, so it is cleared even when the
            // call is refused.
            m_boAnotherCallRinging = false;
            if (UsbHeadsetState.USB_HS_ACTIVE != getHSState())
            {
                writeToLog("FenveBex::CUsbHidHeadset::acceptIncomingButEndActive", "Headset is not active");
                writeToLog("FenveBex::CUsbHidHeadset::acceptIncomingButEndActive", "End");
                return 0;
            }

            if (!m_boCallCtrlDisabled)
            {
                // Ring is written 0, 1, 0 in three separate reports, so the device sees an edge in
                // each direction.
                deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_RING, 0);
                retVal = writeToDevice() ? 1 : 0;

                deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_RING, 1);
                retVal = writeToDevice() ? 1 : 0;

                deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_RING, 0);
                retVal = writeToDevice() ? 1 : 0;
            }

            writeToLog("FenveBex::CUsbHidHeadset::acceptIncomingButEndActive", "End");

            return retVal;
        }


        /// <summary>This function handles Accept Incoming and Hold Active Event from AM.</summary>
        ///<returns>Returns 1 on Success.</returns>
        public virtual int acceptIncomingAndHoldActive()
        {
            string functionName = null;
            functionName = "acceptIncomingAndHoldActive";
            int nRetVal = 0;

            writeToLog(functionName, "Start");
            m_boAnotherCallRinging = false;

            if (UsbHeadsetState.USB_HS_ACTIVE != getHSState() && UsbHeadsetState.USB_HS_RINGING != getHSState())
            {
                writeToLog(functionName, "Headset is not active");
                writeToLog(functionName, "End");
                return 0;
            }

            if (!m_boCallCtrlDisabled)
            {
                // Since incoming comes after the call is held before sending the events, offhook events are coming subsequently
                // redtek and presence accessories are ignoring theh offhook states, if the offhook (0) is pressed followed by offhook (1)
                //If they are coming in successive manner

                m_boIsOffhookWhenRingFalse = true;
                DateTime time = DateTime.Now;
                m_objTimeWhenRingFalseSet = time;

                deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_RING, 0);
                deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_HOLD, 1);
                m_boIsHoldCall = true;

                nRetVal = writeToDevice() ? 1 : 0;
            }

            setHSState(UsbHeadsetState.USB_HS_ACTIVE);

            writeToLog(functionName, "End");

            return nRetVal;
        }

        /// <summary>This function handles Swap Calls Event from AM.</summary>
        ///<returns>Returns 1 on Success.</returns>
        public virtual int swapActiveAndHeldCall()
        {
            int nOutputReportsWritten, nRetVal;

            string functionName = null;
            functionName = "swapActiveAndHeldCall";
            nOutputReportsWritten = 0;

            writeToLog(functionName, "Start");

            if (!m_boCallCtrlDisabled)
            {
                /* media player device would rely on AM for controlling the call and devices would keep reacting to the button along with AM.
                 * So in this case the device swaps can cause problems. Hence we need to send hold and unhold signals instead of sending either setting
                 * off hook or holdcall*/
                if (!m_boIsHoldCall && UsbHeadsetState.USB_HS_ACTIVE == getHSState())
                {
                    holdCall();
                    nRetVal = 1;
                    return nRetVal;
                }
                else if (m_boIsHoldCall && UsbHeadsetState.USB_HS_IDLE == getHSState())
                {
                    unHoldCall(0);
                    nRetVal = 0;
                    return nRetVal;
                }

                // For swap call, the offhook going low timeout has not been implemented.
                // Even if, the Swap has not been hooked, since swap and talk both maps to same key, Swap function call is not expected from president media-player
                //Remove Talk so that swap call will be issued

                //offhook = 0
                deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_OFF_HOOK, 0);
                m_boOffHookStatus = false;
                nOutputReportsWritten = writeToDevice() ? 1 : 0;

                //Remark Talk so that swap call action happens, which is done through telephony key and mapped to the Talk button in HID descriptor list.
                //offhook = 1
                deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_OFF_HOOK, 1);
                m_boOffHookStatus = true;
                nOutputReportsWritten = writeToDevice() ? 1 : 0;
            }

            //Post swap, led state to be maintained same as Active as a single call is only getting swapped.
            setHSState(UsbHeadsetState.USB_HS_ACTIVE);
            writeToLog(functionName, "End");
            nRetVal = nOutputReportsWritten;

            return nRetVal;
        }

        /// <summary>This function handles Swap Call Event from AM.</summary>
        ///<returns>Returns 1 on Success.</returns>
        public virtual int activateHeldCallWhenSwapping()
        {
            string functionName = null;
            functionName = "activateHeldCallWhenSwapping";
            int nRetVal = 0;

            writeToLog(functionName, "Start");

            if (!m_boCallCtrlDisabled)
            {
                //offhook = 0
                deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_OFF_HOOK, 0);
                m_boOffHookStatus = false;

                //holdcall = 1
                deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_HOLD, 1);
                m_boIsHoldCall = true;
                nRetVal = writeToDevice() ? 1 : 0;
            }

            setHSState(UsbHeadsetState.USB_HS_ACTIVE);
            writeToLog(functionName, "End");
            return nRetVal;
        }

        /// <summary>This function handles Reject Call Event from AM.</summary>
        ///<returns>Returns 1 on Success.</returns>
        public virtual int rejectCall()
        {
            int nRetVal = 0;
            writeToLog("FenveBex::CUsbHidHeadset::rejectCall", "Start");
            m_boAnotherCallRinging = false;

            // Reject accepts ringing or active. The mute is cleared only for ringing.
            if (UsbHeadsetState.USB_HS_RINGING != getHSState() && UsbHeadsetState.USB_HS_ACTIVE != getHSState())
            {
                writeToLog("FenveBex::CUsbHidHeadset::rejectCall", "Headset is not in the Ringing or active state ");
                writeToLog("FenveBex::CUsbHidHeadset::rejectCall", "End");
                return 0;
            }

            if (UsbHeadsetState.USB_HS_RINGING == getHSState() && m_boMute)
            {
                mute(false);
            }

            if (!m_boCallCtrlDisabled)
            {
                // Since incoming comes after the call is held before sending the events, offhook events are coming subsequently
                // redtek and presence accessories are ignoring theh offhook states, if the offhook (0) is pressed followed by offhook (1)
                //If they are coming in successive manner
                m_boIsOffhookWhenRingFalse = true;
                // The reject flag widens the ring-off suppression window from 200 ms to 1000 ms.
                m_boIsRejectCalled = true;
                DateTime time = DateTime.Now;
                m_objTimeWhenRingFalseSet = time;

                deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_RING, 0);
            }
            else
            {
                writeToLog("FenveBex::CUsbHidHeadset::rejectCall", "Do nothing");
            }
            // In the above case there is no state changing here since its
            //the responsibiity of  handling a subsequent offhook event

            if (UsbHeadsetState.USB_HS_RINGING == getHSState())
            {
                setHSState(UsbHeadsetState.USB_HS_IDLE);
            }
            nRetVal = writeToDevice() ? 1 : 0;
            if (!m_boCallCtrlDisabled && m_boIsHoldCall && UsbHeadsetState.USB_HS_IDLE == getHSState())
            {

                // For model names that match either string, the hold LED is pulsed off then on,
                // with a 1 s gap, after the reject. This only happens when a held call remains and
                // the headset is idle.
                if (m_hStrDeviceModel.Contains("Sennheiser BTD 800") || m_hStrDeviceModel.Contains("Sennheiser BTD D2"))
                {
                    // Sleep required for Sennheiser various accessories, where more timeout required than
                    //writeToDevice timeout between HoldCall Request command and process of the command for proper execution.
                    //These accesories are not handling Reject command on HoldCall Request. Hence need to toggle the newly
                    //issued HoldCall Request on accepting an incoming call.
                    Sleep(37);
                    deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_HOLD, 0);
                    nRetVal = writeToDevice() ? 1 : 0;
                    Sleep(1000);
                    deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_HOLD, 1);
                    nRetVal = writeToDevice() ? 1 : 0;
                }
            }

            writeToLog("FenveBex::CUsbHidHeadset::rejectCall", "End");
            return nRetVal;
        }

        /// <summary>This function handles AcceptIncomingCall Event from AM.</summary>
        ///<returns>Returns 1 on Success.</returns>
        public virtual int acceptIncomingCall()
        {
            int retVal = 0;
            writeToLog("FenveBex::CUsbHidHeadset::acceptIncomingCall", "Start");
            m_boAnotherCallRinging = false;

            if (UsbHeadsetState.USB_HS_RINGING != getHSState() && UsbHeadsetState.USB_HS_ACTIVE != getHSState())
            {
                writeToLog("FenveBex::CUsbHidHeadset::acceptIncomingCall", "Headset is not in the Ringing state ");
                writeToLog("FenveBex::CUsbHidHeadset::acceptIncomingCall", "End");
                return 0;
            }

            if (!m_boCallCtrlDisabled)
            {
                // Mute is cleared first, then ring-off and off-hook are staged together, so the
                // answer goes out as one report.
                mute(false);
                deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_RING, 0);
                deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_OFF_HOOK, 1);
                m_boOffHookStatus = true;
                if (m_boSupportsAudioMode)
                {
                    createAudioLink();
                }

                Sleep(37);
            }
            else
            {
                writeToLog("FenveBex::CUsbHidHeadset::acceptIncomingCall", "CallCtrlDisabled");
                if (m_boSupportsAudioMode)
                {
                    writeToLog("FenveBex::CUsbHidHeadset::acceptIncomingCall", "AM supported");
                    deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_ON_LINE, 1);

                }
                else
                {
                    writeToLog("FenveBex::CUsbHidHeadset::acceptIncomingCall", "AM not supported");
                }
            }
            setHSState(UsbHeadsetState.USB_HS_ACTIVE);
            // The connect stamp is later read by holdCall().
            m_objTimeCallConnected = DateTime.Now;
            retVal = writeToDevice() ? 1 : 0;

            writeToLog("FenveBex::CUsbHidHeadset::acceptIncomingCall", "End");

            return retVal;
        }

        /// <summary>This function handles AcceptOutgoingCall Event from AM.</summary>
        ///<returns>Returns 1 on Success.</returns>
        public virtual int acceptOutgoingCall()
        {
            int retVal = 0;

            writeToLog("FenveBex::CUsbHidHeadset::acceptOutgoingCall", "Start");

            // Only an outgoing call started here can be accepted. Anything else returns 0 without
            // writing.
            if (UsbHeadsetState.USB_HS_OUTGOING != getHSState())
            {
                writeToLog("FenveBex::CUsbHidHeadset::acceptOutgoingCall", "No outgoing call initiated from the HS ");
                writeToLog("FenveBex::CUsbHidHeadset::acceptOutgoingCall", "End");
                return 0;
            }

            if (!m_boCallCtrlDisabled)
            {
                deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_OFF_HOOK, 1);
                m_boOffHookStatus = true;
            }
            else
            {
                writeToLog("FenveBex::CUsbHidHeadset::acceptOutgoingCall", "Do nothing");
            }

            setHSState(UsbHeadsetState.USB_HS_ACTIVE);
            retVal = writeToDevice() ? 1 : 0;

            writeToLog("FenveBex::CUsbHidHeadset::acceptOutgoingCall", "End");
            return retVal;
        }

        /// <summary>This function checks whether it is a capricorn device or not.</summary>
        ///<returns>Returns true for a capricorn device.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool isCapricornDevice()
        {
            bool boRetVal = false;

            // This is a case-insensitive substring match on the model string. Any model containing
            // one of these names is flagged.
            if (m_hStrDeviceModel.ToLower().Contains("sennheiser sp 10") ||
                m_hStrDeviceModel.ToLower().Contains("sennheiser btd d2") ||
                m_hStrDeviceModel.ToLower().Contains("sennheiser btd 800") ||
                m_hStrDeviceModel.ToLower().Contains("sennheiser sp 20"))
            {
                boRetVal = true;
            }


            return boRetVal;
        }

        /// <summary>This function sets the stored DeviceState, by providing the complete state of the accessory.</summary>
        ///<param name = "f_boMuteState">Mute State.</param>
        ///<param name = "f_boHoldState">Hold State.</param>
        ///<param name = "f_boRingState">Ring State.</param>
        ///<param name = "f_boActiveState">Active State.</param>
        ///<param name = "f_boSetToIdleState">Idle State.</param>
        public virtual void setDeviceState([MarshalAs(UnmanagedType.U1)] bool f_boMuteState,
            [MarshalAs(UnmanagedType.U1)] bool f_boHoldState,
            [MarshalAs(UnmanagedType.U1)] bool f_boRingState,
            [MarshalAs(UnmanagedType.U1)] bool f_boActiveState,
            [MarshalAs(UnmanagedType.U1)] bool f_boSetToIdleState)
        {
            int nRetVal = 0;
            writeToLog("FenveBex::CUsbHidHeadset::setDeviceState", "Start");
            // Every state push clears the reject flag first, so the wider 1000 ms window applies
            // only to an edge that comes before the next push.
            m_boIsRejectCalled = false;

            //In the CallControlDisabled ignore the state.
            if (!m_boCallCtrlDisabled)
            {
                // The idle branch tears down in order ring, hold, active, with pauses between
                // steps. The other branch builds up active, hold, ring, then mute.
                if (f_boSetToIdleState)
                {//1
                    if (f_boRingState)
                    {
                        m_boAnotherCallRinging = false;
                        // The ring-off window is armed only when ringing was the only state. If a
                        // call was held or active, their own end stamps take over.
                        if (!f_boHoldState && !f_boActiveState)
                        {
                            m_boIsOffhookWhenRingFalse = true;
                            m_boIsRejectCalled = false;
                            m_objTimeWhenRingFalseSet = DateTime.Now;
                        }
                        deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_RING, 0);
                        mute(false);
                        nRetVal = writeToDevice() ? 1 : 0;

                        //Need to maintain a sleep time between ringing stop event and hold call event for
                        //some HP accessories
                        if (m_boSupportsAudioMode)
                        {
                            Sleep(37);
                            removeAudioLink();
                        }
                        if (f_boHoldState || f_boActiveState || f_boMuteState)
                        {
                            Sleep(37);
                        }
                    }

                    if (f_boHoldState)
                    {
                        //Added to fix SC-150 to capture offhook event of presence device after hold state set for the device
                        if (m_boSupportsAudioMode && f_boRingState)
                        {
                            deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_OFF_HOOK, 1);
                            m_boOffHookStatus = true;
                            m_boIsOffhookDuringEndCallEvent = true;
                            m_objTimeOfOffhookDuringEndCallEvent = DateTime.Now;
                            mute(false);
                            nRetVal = writeToDevice() ? 1 : 0;
                            Sleep(500);
                        }

                        m_boIsHoldCall = false;
                        m_boIsOffhookDuringEndCallEvent = true;
                        m_objTimeOfOffhookDuringEndCallEvent = DateTime.Now;
                        deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_HOLD, 0);
                        mute(false);
                        nRetVal = writeToDevice() ? 1 : 0;
                        // Without an active call in audio mode, off-hook is dropped after the hold
                        // is cleared, leaving the device idle.
                        if (m_boSupportsAudioMode && !f_boActiveState)
                        {
                            Sleep(37);
                            deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_OFF_HOOK, 0);
                            m_boOffHookStatus = false;
                            m_boIsOffhookDuringEndCallEvent = true;
                            m_objTimeOfOffhookDuringEndCallEvent = DateTime.Now;
                            mute(false);
                            nRetVal = writeToDevice() ? 1 : 0;
                        }
                    }

                    if (f_boActiveState)
                    {
                        // When ringing was also present, the extra 1 s lets the ring-off finish
                        // before the active call is torn down.
                        if (f_boRingState)
                        {
                            Sleep(1000);
                        }

                        mute(false);
                        if (m_boSupportsAudioMode)
                        {
                            removeAudioLink();
                        }
                        deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_OFF_HOOK, 0);

                        m_boOffHookStatus = false;

                        m_boIsOffhookDuringEndCallEvent = true;
                        m_objTimeOfOffhookDuringEndCallEvent = DateTime.Now;

                        nRetVal = writeToDevice() ? 1 : 0;
                    }

                    setHSState(UsbHeadsetState.USB_HS_IDLE);
                }
                else
                {//2 audiomode
                    // The state is reset to idle first, so the branches below start from idle and
                    // only the active branch sets active.
                    setHSState(UsbHeadsetState.USB_HS_IDLE);
                    if (f_boActiveState)
                    {
                        setHSState(UsbHeadsetState.USB_HS_ACTIVE);

                        // In audio mode, off-hook is dropped for 500 ms before going active only
                        // when a held call is being unheld.
                        if (m_boSupportsAudioMode && !f_boHoldState && m_boIsHoldCall)
                        {
                            deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_OFF_HOOK, 0);

                            m_boOffHookStatus = false;

                            nRetVal = writeToDevice() ? 1 : 0;
                            Sleep(500);
                        }
                        deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_OFF_HOOK, 1);
                        m_boOffHookStatus = true;
                        if (m_boSupportsAudioMode)
                        {
                            createAudioLink();
                        }

                        nRetVal = writeToDevice() ? 1 : 0;
                        // After a redial, the 1 s settle is skipped so the outgoing call connects
                        // faster.
                        if (m_boSupportsAudioMode && !m_boIsRedialCalled)
                        {
                            Sleep(1000);
                        }
                        m_objTimeCallConnected = DateTime.Now;
                        if (f_boRingState)
                        {
                            Sleep(2000);
                        }
                    }

                    if (f_boHoldState)
                    {
                        // Hold is only written when it is not already set, so repeated pushes do
                        // not toggle the LED.
                        if (!m_boIsHoldCall)
                        {
                            m_boIsHoldCall = true;
                            // Fix for Capricorn Holadcall
                            // There are known issues in capricorn devices holdcall state when post hold call, the  second call is Rejected.
                            // Post to reject the second call, Holdcall state was not processed. Hence the Holdcall state had to be enabled
                            //with toggling off and on pattern,  where in, off_hook -> 1 and holdcall->1 are issued
                            //Post to that off_hook is set back to 0 and ignore caching the offhook events, because officially
                            // their device behaviour needs to support returning back to Idle state after holdcall has been set and 
                            //presense of second call is over. But, only one event for this case is issue to the capricorn Accessory
                            //so that state became unstable for capricorn device.
                            // Post to Offhook is set back to 0; Offhook is again toggled and is issued with holdcall = 1  to place the call
                            // in the hold state.
                            if (m_boIsCapricornDevice && !f_boActiveState && !f_boRingState)
                            {
                                deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_OFF_HOOK, 1);
                                m_boOffHookStatus = true;
                                writeToDevice();

                                // The Timeout is increased for Capricorn devices. Because, if the accessory places the device in the holdcall
                                // state first instead of the state being active. Accessory goes to Idle state. So on issuing  off_hook (0), device
                                // state on AM is not matching. only one observation is seen.
                                Sleep(1500);
                                deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_OFF_HOOK, 0);
                                m_boOffHookStatus = false;

                                // These flags makes sure that capricorn device will not ignore the valid offhook events
                                m_boIsOffhookDuringEndCallEvent = true;
                                m_objTimeOfOffhookDuringEndCallEvent = DateTime.Now;

                            }
                            deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_HOLD, 1);

                            // The capricorn device behaviour needs some timeout, to support holdcall state change when it is in an active call.
                            // directly issing the on_hook = 0 results in infinite loop and state becomes unstable.
                            if (m_boIsCapricornDevice && f_boActiveState)
                            {
                                Sleep(2000);
                            }
                            writeToDevice();
                        }

                        if (f_boRingState || f_boActiveState || f_boMuteState)
                        {
                            Sleep(37);
                        }
                    }

                    if (f_boRingState)
                    {
                        m_boAnotherCallRinging = true;

                        //ring = 1
                        deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_RING, 1);
                        writeToDevice();

                        // This condition is added to support the plantronics devices to come back active after swapping them.
                        // The hold state was ignored while processing, because of the action POST-HOLD-UPDATED
                        // state set for ring was handled here which was not desired behaviour.
                        // After fixing defect #196 the headset stays in ring state , after toggling the hold and unhold events
                        // offhook is set to 0, because of which the headset checks for the ringing state and sets Headset device state as Ringing.
                        if (UsbHeadsetState.USB_HS_ACTIVE != getHSState())
                        {
                            setHSState(UsbHeadsetState.USB_HS_RINGING);
                            m_boIncomingReqProcessed = true;
                        }
                    }

                    if (m_boIsCapricornDevice)
                    {
                        Sleep(300);
                    }
                    // Mute is applied last, after all other reports, and only writes when it
                    // differs from the current level.
                    mute(f_boMuteState);
                }
            }
        }

        /// <summary>This function sets the Device flag .</summary>
        ///<param name = "f_boActiveStatus">Active Status.</param>
        public virtual void setThisDeviceAsActive([MarshalAs(UnmanagedType.U1)] bool f_boActiveStatus)
        {
            m_hstHeadsetInfo.m_boIsActiveDevice = f_boActiveStatus;
        }

        /// <summary>This function returns active state, of whether the device is active or not .</summary>
        ///<returns>Returns 1 on Success.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool getThisDeviceState()
        {
            return m_hstHeadsetInfo.m_boIsActiveDevice;
        }

        /// <summary>This function returns capricorn flag.</summary>
        ///<returns>Returns 1 on Success.</returns> 
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool isThisCapricornDevice()
        {
            return m_boIsCapricornDevice;
        }
        /// <summary>This function sets the Volume.</summary>
        ///<param name = "f_bLevel">Volume Level.</param>
        ///<returns>Returns 1 on Success.</returns>
        public virtual int setVolume(Byte f_bLevel)
        {
            return 0;
        }
        /// <summary>This function returns the Volume.</summary>
        ///<param name = "f_hbLevel">Volume destination .</param>
        ///<returns>Returns 1 on Success.</returns>
        public virtual int getVolume(System.ValueType f_hbLevel)
        {
            return 0;
        }

        /// <summary>This function returns the state of whether Dongle is in Idle state or not.</summary>
        ///<returns>Returns 1 on Success.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool isHeadsetIdle()
        {
            //async offhook removal check
            bool retval;
            int nRetVal = 0;

            // Idle here means the last absolute hook report was on-hook. The call state is not
            // consulted.
            bool boHookswitchHigh = isHookswitchHigh();
            nRetVal = (!boHookswitchHigh) ? 1 : 0;
            retval = (nRetVal != 0) ? true : false;
            return retval;
        }

        /// <summary>This function sets the Event Listener.</summary>
        ///<param name = "f_hEventListener">Pointer to newly implemented Event Listener.</param>
        public virtual void setEventListener(IHSEventListener f_hEventListener)
        {
            m_hEventListener = f_hEventListener;
        }


        /// <summary>This function handles creating link.</summary>
        ///<returns>Returns 1 on Success.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool createAudioLink()
        {
            writeToLog("FenveBex::CUsbHidHeadset::createAudioLink", "Start");

            bool boRetVal;
            bool boAreOutputReportsWritten = false;

            if (!m_boOnLine)
            {
                writeToLog("FenveBex::CUsbHidHeadset::createAudioLink", "Audio link created");
                //Setting online = 1
                deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_ON_LINE, 1);
                m_boOnLine = true;

                boAreOutputReportsWritten = writeToDevice();

                writeToLog("FenveBex::CUsbHidHeadset::createAudioLink", "End");
                boRetVal = boAreOutputReportsWritten;
            }
            else
            {
                writeToLog("FenveBex::CUsbHidHeadset::createAudioLink", "Audio link already existing");
                writeToLog("FenveBex::CUsbHidHeadset::createAudioLink", "End");
                boRetVal = true;
            }
            return boRetVal;
        }

        /// <summary>This function handles removing link.</summary>
        ///<returns>Returns 1 on Success.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool removeAudioLink()
        {
            bool boRetVal;
            bool boAreOutputReportsWritten = false;

            writeToLog("FenveBex::CUsbHidHeadset::removeAudioLink", "Start");

            if (m_boOnLine)
            {
                writeToLog("FenveBex::CUsbHidHeadset::removeAudioLink", "Audio link removed");
                //Setting online = 0
                deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_ON_LINE, 0);
                m_boOnLine = false;

                boAreOutputReportsWritten = writeToDevice();

                writeToLog("FenveBex::CUsbHidHeadset::removeAudioLink", "End");
                boRetVal = boAreOutputReportsWritten;
            }
            else
            {
                writeToLog("FenveBex::CUsbHidHeadset::removeAudioLink", "Audio link already removed");
                writeToLog("FenveBex::CUsbHidHeadset::removeAudioLink", "End");
                boRetVal = true;
            }
            return boRetVal;
        }

        /// <summary>This function handles OnHook Event from AM.</summary>
        ///<returns>Returns 1 on Success.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool onHook()
        {
            bool boRetVal = false;

            // The 1 s pause before any change lets pending hook reports from the device arrive
            // first.
            Sleep(1000);

            writeToLog("FenveBex::CUsbHidHeadset::onHook", "Start");

            //If the existing session is of Mute() 
            //then send unmute to maintain a serial order of commands
            if (m_boMute)
            {
                mute(false);
            }

            if (m_boOnLine)
            {
                deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_ON_LINE, 0);
                m_boOnLine = false;
            }
            else
            {
                writeToLog("onHook()", "Audio link already removed.");
            }

            int state = (int)getHSState();

            writeToLog("FenveBex::CUsbHidHeadset::onHook", "device state : " + state.ToString());

            if (UsbHeadsetState.USB_HS_OFF_HOOK == getHSState() ||
                UsbHeadsetState.USB_HS_OUTGOING == getHSState() ||
                UsbHeadsetState.USB_HS_IDLE == getHSState())
            {
                // The state drops to idle unless a second call is ringing and already processed.
                // In that case the ringing call keeps the state.
                if (!m_boAnotherCallRinging || (m_boAnotherCallRinging && !m_boIncomingReqProcessed))
                {
                    //offhook = 0 
                    if (!m_boOnLine)
                    {
                        deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_OFF_HOOK, 0);
                    }
                    writeToLog("FenveBex::CUsbHidHeadset::onHook", "setting device to idle state");
                    setHSState(UsbHeadsetState.USB_HS_IDLE);
                }
            }

            boRetVal = writeToDevice();

            //If there is an another call, which is not processed when onHook() came, then process the 
            //the call here.
            if (m_boAnotherCallRinging && !m_boIncomingReqProcessed)
            {
                writeToLog("FenveBex::CUsbHidHeadset::onHook", "On-Hook succeeded. Now calling  incomingCall() to handle unprocessed incoming request");
                inComingCall();
            }

            writeToLog("FenveBex::CUsbHidHeadset::onHook", "End");

            return boRetVal;
        }


        /// <summary>This function handles EndCall Request from AM when a call is on Hold.</summary>
        ///<returns>Returns 1 on Success.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool onHookWhenCallOnHold()
        {
            bool boRetVal = false;

            Sleep(1000);

            writeToLog("FenveBex::CUsbHidHeadset::onHookWhenCallOnHold", "Start");

            //If the existing session is of Mute() 
            //then send unmute to maintain a serial order of commands
            if (m_boMute)
            {
                mute(false);
            }

            //offhook = 0 
            deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_OFF_HOOK, 0);
            m_boOffHookStatus = false;
            // The held call keeps the hold LED while off-hook drops, and both go out in one
            // report.
            deviceSetUnsetUsage(HID_USAGE_PAGE_LED, HID_LED_USAGE_HOLD, 1);
            m_boIsHoldCall = true;
            setHSState(UsbHeadsetState.USB_HS_IDLE);

            boRetVal = writeToDevice();
            writeToLog("FenveBex::CUsbHidHeadset::onHookWhenCallOnHold", "End");

            return boRetVal;
        }

        /// <summary>This function sets whether call control is disabled.</summary>
        public virtual void setCallControlState([MarshalAs(UnmanagedType.U1)] bool f_boCallControlState)
        {
            // A true value disables call control. The flag is named for the disabled state.
            m_boCallCtrlDisabled = f_boCallControlState;
        }

        /// <summary>This function Sets the Ignore Input report state.</summary>
        public virtual void setIgnoreInputReportState([MarshalAs(UnmanagedType.U1)] bool f_boIgnoreState)
        {
            m_boIgnoreInputReportState = f_boIgnoreState;
        }

        /// <summary>This function marks audio mode as supported by the accessory.</summary>
        public virtual void setAudioModeSupported()
        {
            m_boSupportsAudioMode = true;
        }

        /// <summary>This function sets the setPrimaryUsagePageforHeadset.</summary>
        public virtual void setPrimaryUsagePageforHeadset(int f_nVendorDefinedSupport)
        {
            // Writes the vendor usage at once. The value passed is sent as is.
            deviceSetUnsetUsage(HID_USAGE_PAGE_VENDOR_DEFINED, HID_VENDOR_USAGE_GLOBAL_COLLECTION_TERMINATOR, f_nVendorDefinedSupport);
            writeToDevice();

        }

        /// <summary>This function gets the IsDeviceVendorDefinedUsageSupported.</summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool isDeviceVendorDefinedUsageSupported()
        {
            return m_boIsVendorDefinedUsagesSupported;
        }

        /// <summary>This function gets the IsDefaultHSCurState.</summary>
        public virtual int getDefaultHSCurState()
        {
            return (int)getHSState();
        }
        #endregion Public Functions

        #region Private Functions

        protected override void WndProc(ref Message f_mMsg)
        {
            switch (f_mMsg.Msg)
            {
                case USB_HID_INTERPRET_INPUT_REPORT:
                    writeToLog("FenveBex::CUsbHidHeadset::WndProc", "case - USB_HID_INTERPRET_INPUT_REPORT");
                    // When input reports are ignored, the semaphore is still released so that
                    // whoever waits on it for this report is not left blocked.
                    if (m_boIgnoreInputReportState)
                    {
                        m_hSemBtwReadAndProcess.Release();
                    }
                    else
                    {
                        interpretInputReport();
                    }
                    break;

                default:
                    base.WndProc(ref f_mMsg);
                    break;
            }
        }

        /// <summary>This function posts WM event for Reades.</summary>
        private void initiateReadReport()
        {
            writeToLog("FenveBex::CUsbHidHeadset::initiateReadReport", "Start");

            // Reads are only queued while the device is open, so closing the device stops the read
            // loop after the current read.
            if (m_boDeviceOpened)
            {
                m_hReadReportDelegate.BeginInvoke(new AsyncCallback(readCompleteCallback), m_hReadReportDelegate);
            }

            writeToLog("FenveBex::CUsbHidHeadset::initiateReadReport", "End");
        }


        /// <summary>This function identifies and handles a control command of the headset.</summary>
        ///<param name = "f_boIsAbsolute">Identify whether the usage is Absolute or relative.</param>
        ///<param name = "f_ulUsage">The Usage value.</param>
        ///<param name = "f_boKeyDown">Identify KeyDown or KeyUp.</param>
        private void identifyControlCommand(int f_boIsAbsolute, UInt16 f_ulUsage, int f_boKeyDown)
        {
            writeToLog("FenveBex::CUsbHidHeadset::identifyControlCommand", "Start");

            // Telephony usages arrive as absolute usage IDs and are rebased by 32 so that the hook
            // switch maps to 0. For example, 33 becomes 1 (hold), 36 becomes 4 (redial), 38
            // becomes 6 (drop) and 47 becomes 15 (mute). Any other usage falls through to the
            // default case and is ignored.
            switch (f_ulUsage - 32)
            {
                case TELEPHONY_USAGE_HOOK_SWITCH:
                    // The raw hook switch state is recorded before the duplicate filter below, so
                    // isHeadsetIdle() sees every absolute report, including ones that are then
                    // discarded.
                    setHookSwitchState(f_boIsAbsolute, f_boKeyDown);                                         

                    //discard duplicate keyup or keydown-(for ignoring spurious hookswitch events in GN8150 - Dongle)
                    if ((m_boOffHookStatus ? 1 : 0) == f_boKeyDown)
                    {
                        // A report that repeats the current off-hook flag is dropped unless the
                        // headset is idle with no held call. Only in that case can a repeated edge
                        // still start a new off-hook sequence.
                        if (getHSState() != UsbHeadsetState.USB_HS_IDLE || m_boIsHoldCall)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // The off-hook flag only changes when the reported level differs from it,
                        // so the duplicate test above compares against the last accepted level.
                        m_boOffHookStatus = f_boKeyDown != 0;
                    }

                    //This check is added to wrok more safely when CallCtrlDisabled.
                    if (m_boCallCtrlDisabled)
                    {
                        // With call control disabled, the hook switch only updates the stored
                        // levels. No call events are sent from here.
                        writeToLog("FenveBex::CUsbHidHeadset::identifyControlCommand", "Returning from HOOK_SWITCH");
                        break;
                    }

                    //if incoming or DND call is received after endcall event and before incoming request processed.
                    //Even if there is no incoming request to process, offhook event is not sent, if the event comes after
                    //sending end call event
                    //To ignore accidental hookswitch events. 
                    //In this case i search for enough time so that the hookswitch event is 0.
                    //Earlier this was a fixed Sleep with 400, but because of accidental timing some devices get
                    //failed as the time for the hookswitch events to reach NULL position from 1 varies.
                    //To avoid this effort is made that when continueous hookswitch event is send, the 
                    //corresponding variables are not set and when 0 is send the variables are set.
                    //If 1 is recieved the start timestamp is stored. On receiving 200 a timeout is set so that 
                    //unaccidental offhook 0 and offhook 1 events are processed.
                    if (m_boIsOffhookWhenRingFalse == true)
                    {
                        // The window is measured from the moment a ring-off was written. An
                        // off-hook edge inside it is treated as the device echoing that write, not
                        // as a user action.
                        DateTime now = DateTime.Now;
                        TimeSpan tSpan = now - m_objTimeWhenRingFalseSet;
                        double timeDiff = tSpan.TotalMilliseconds;

                        writeToLog("FenveBex::CUsbHidHeadset::identifyControlCommand", "Additional OffHook Received due to Ring False: Diff = " + (timeDiff).ToString());

                        // The default window is 200 ms. After a reject or a relative redial it
                        // widens to 1000 ms, because those paths write several reports in a row
                        // and the echoed hook edges come later.
                        int timeOutMsec = 200;

                        if (m_boIsRejectCalled == true || m_boIsRedialCalled == true)
                        {
                            timeOutMsec = 1000;
                        }

                        // A negative difference means the clock moved backwards. In that case the
                        // edge is processed normally rather than swallowed.
                        if (timeDiff >= 0 && timeDiff < timeOutMsec)
                        {
                            writeToLog("FenveBex::CUsbHidHeadset::identifyControlCommand", "Additional OffHook Received due to Ring False - ignored, Diff = " + (timeDiff).ToString());
                            // All three flags are cleared on both exits, so each ring-off write
                            // can suppress at most one hook edge.
                            m_boIsOffhookWhenRingFalse = false;
                            m_boIsRejectCalled = false;
                            m_boIsRedialCalled = false;
                            return;
                        }

                        m_boIsOffhookWhenRingFalse = false;
                        m_boIsRejectCalled = false;
                        m_boIsRedialCalled = false;
                    }

                    // Reject and redial flags are cleared here even when no ring-off window was
                    // armed, so a stale flag cannot widen a later window.
                    m_boIsRejectCalled = false;
                    m_boIsRedialCalled = false;

                    if (f_boKeyDown != 0) //USAGE_TELEPHONY_OFFHOOK
                    {
                        // Absolute reports carry the hook level. Relative reports are only toggles
                        // and are handled in the final else branch of the key-up path.
                        if (f_boIsAbsolute != 0) //ABSOLUTE
                        {
                            // A new off-hook from idle is only acted on when no second call is
                            // ringing. Otherwise the ringing branch below answers instead.
                            if ((UsbHeadsetState.USB_HS_IDLE == getHSState()) && (!m_boAnotherCallRinging))
                            {
                                // redtec headsets are sending off hook event after the call is over . Lazy response of head set is blamed
                                // But in rare occasions they behave properly 
                                if (m_boIsOffhookDuringEndCallEvent == true)
                                {
                                    // After an end-call, some devices send a late off-hook. An
                                    // edge within 400 ms of the stamp set by endCall() or
                                    // setDeviceState() is ignored once, and the flag is cleared so
                                    // the next edge passes.
                                    DateTime time = DateTime.Now;
                                    TimeSpan tSpan = time - m_objTimeOfOffhookDuringEndCallEvent;
                                    double timeDiff = tSpan.TotalMilliseconds;

                                    writeToLog("FenveBex::CUsbHidHeadset::identifyControlCommand", "Additional OffHook Received : Diff = " + (timeDiff).ToString());

                                    if (timeDiff >= 0 && timeDiff < 400)
                                    {
                                        writeToLog("FenveBex::CUsbHidHeadset::identifyControlCommand", "Additional OffHook Received - ignored, Diff = " + (timeDiff).ToString());
                                        m_boIsOffhookDuringEndCallEvent = false;
                                        return;
                                    }
                                }

                                writeToLog("FenveBex::CUsbHidHeadset::identifyControlCommand", "setting m_boIsOffhookDuringEndCallEvent false at place 1");
                                m_boIsOffhookDuringEndCallEvent = false;
                                m_boIsOffhookWhenRingFalse = false;
                                // The state moves to off-hook right away, but the call manager is
                                // only told after the hookswitch timer expires. This lets a quick
                                // on/off bounce collapse into a single on-hook event.
                                setHSState(UsbHeadsetState.USB_HS_OFF_HOOK);
                                if (m_boMute)
                                {
                                    mute(false);
                                }
                                //In the state USB_HS_OFF_HOOK, timer is started inorder to know whether successive offhook, onhook
                                // events were send.
                                startHookswitchTimer();
                            }
                            else if (UsbHeadsetState.USB_HS_ACTIVE == getHSState())
                            {
                                writeToLog("FenveBex::CUsbHidHeadset::identifyControlCommand", "***********HOOK = 1*************");

                                // While the end-active timer runs, an off-hook 1 turns the pending
                                // end into an end-with-accept in endActiveCallAction().
                                if (m_boEndActiveTimerEnabled)
                                {
                                    m_boEndActive_OffHook_1_Recvd = true;
                                }
                            }
                            else if (UsbHeadsetState.USB_HS_RINGING == getHSState() || m_boAnotherCallRinging)
                            {
                                // This is to handle when incoming call has been processed but is not immediately cone due to AM limitation
                                // to temporarily disable ringing from acceesory.  Unless the call is ended there will be no incoming call generated
                                // once again.  Hence the call will be hung.

                                // This function handles the condition when Offhook=1 is recevied remotely. Devices with show and hands free button
                                //will worry user if they have to turn off the headset bend to temporarily stop ringing.
                                if (m_boIncomingReqProcessed)
                                {
                                    acceptIncomingCall();
                                    sendEvent(HSEvents.HS_EVT_ANSWERCALL);
                                }
                                else
                                {
                                    writeToLog("FenveBex::CUsbHidHeadset::identifyControlCommand", "Incoming call req not processed. Hence not sending event to accept a call at place 1");
                                }
                            }
                        }
                    }
                    else //USAGE_TELEPHONY_OFFHOOK ends here.
                    {
                        if (f_boIsAbsolute != 0) //ABSOLUTE
                        {
                            // to fix send_down_event_after_endcall(), added code to change state to OFF_HOOK
                            if (UsbHeadsetState.USB_HS_OFF_HOOK == getHSState())
                            {

                                // Before the hookswitch timer fires, an on-hook only sets a flag.
                                // hookswitchAction() then reports on-hook instead of outgoing.
                                // Once the timer has fired, the on-hook ends the call directly.
                                if (m_boHookswitchTimerEnabled == false)
                                {
                                    //If first offhook 0 is received or the device sends two offhook event one after other
                                    onHook();
                                    sendEvent(HSEvents.HS_EVT_ENDCALL);
                                }
                                else
                                {

                                    m_boOffHook_0_Recvd = true;
                                }
                            }
                            else if (UsbHeadsetState.USB_HS_ACTIVE == getHSState())
                            {
                                writeToLog("FenveBex::CUsbHidHeadset::identifyControlCommand", "***********HOOK = 0*************");
                                // A hook 0 during an active call is not ended at once. The 50 ms
                                // end-active timer gives the device time to follow with off-hook 1
                                // or a flash, which turn it into a swap or end-with-accept.
                                if (!m_boEndActive_OffHook_1_Recvd)
                                {
                                    m_boWaitTogglingTillEnd = true;
                                    startEndActiveActionTimer();
                                }
                            }
                            else if (UsbHeadsetState.USB_HS_OUTGOING == getHSState())
                            {
                                // endCall() stamps the end-call window, but here the stamp is
                                // cleared right away. An outgoing call placed next must not have
                                // its off-hook edge swallowed for 400 ms.
                                endCall();

                                //This flag SHOULD NOT be set here. If set while end call request process,
                                // if outgoing request is made, user has to wait for 400 ms to get connect event.
                                // because of this flag set without starting the timer, accessory introduces 400ms delay.
                                m_boIsOffhookDuringEndCallEvent = false;
                                sendEvent(HSEvents.HS_EVT_ENDALLCALLS);

                            }
                            else if (UsbHeadsetState.USB_HS_IDLE == getHSState() && !m_boAnotherCallRinging)
                            {
                                // In idle with no held call, a hook 0 either consumes a pending
                                // echo flag or, without audio mode, starts a new off-hook
                                // sequence. With audio mode and no echo flag pending, it does
                                // nothing.
                                if (!m_boIsHoldCall)
                                {
                                    // This is done to fix the triple toggling issue of  Plantronics device that uses a gain consumer endpoint.
                                    //Otherwise this will be flag will be true and it will expect an additional offhook = 1 event thereby
                                    //resulting in two continous mailformatted offhook events to reach AM. 

                                    // To fix the extra accidental offhook/onhook generated by redtek and presense devices
                                    //The below flag is made to true when end call request is send.
                                    // since the device is in IDLE state and this redtek devices as well as presence device will 
                                    // send extra offhook event.
                                    // So whenever AM expects an event to make the device to active state (e.g. incoming call request,
                                    //outgoing call request, end call request, hold event, unhold, reject, swap, etc., ) then
                                    // the corresponding flag will be set to false.
                                    // if it is end call request, the device generated offhook should be ignored. If multiple end calls
                                    // are requested, the sleep() will handle the offhook state anyway.
                                    // if the device generated offhook is received after the call end event then it should be ignored.
                                    // The below tween flags handle this situation.
                                    if (m_boIsOffhookDuringEndCallEvent == true || m_boIsOffhookWhenRingFalse == true)
                                    {
                                        // This function satisfies when offhook is received after the call ended event in case if call end is received earlier 
                                        //This function satisfies when offhook is received after the ringFalse event in case if hold/reject/endactive/endcall is received earlier.   
                                        if (m_boIsOffhookWhenRingFalse == true)
                                        {
                                            m_boIsOffhookWhenRingFalse = false;
                                        }
                                        if (m_boIsOffhookDuringEndCallEvent == true)
                                        {
                                            writeToLog("FenveBex::CUsbHidHeadset::identifyControlCommand", "setting m_boIsOffhookDuringEndCallEvent false at place 2");
                                            m_boIsOffhookDuringEndCallEvent = false;
                                        }
                                    }
                                    else
                                        if (!m_boSupportsAudioMode)
                                        {
                                            setHSState(UsbHeadsetState.USB_HS_OFF_HOOK);
                                            if (m_boMute)
                                            {
                                                mute(false);
                                            }
                                            startHookswitchTimer();
                                        }
                                }
                                else if (m_boSupportsAudioMode)
                                {
                                    // With a held call and audio mode, hook 0 in idle is reported
                                    // as off-hook at once, and the timer is armed as well.
                                    startHookswitchTimer();
                                    sendEvent(HSEvents.HS_EVT_HS_OFFHOOK);
                                }
                            }
                            else
                                if (UsbHeadsetState.USB_HS_RINGING == getHSState() || m_boAnotherCallRinging)
                                {
                                    // When a call ended while another was ringing, or a call is
                                    // held, this hook 0 is the device settling. It is consumed by
                                    // clearing the flag instead of answering.
                                    if (!m_boCallEndedWhenAnotherRinging && !m_boIsHoldCall)
                                    {
                                        //wait for ringing state
                                        while (UsbHeadsetState.USB_HS_RINGING != getHSState())
                                        {
                                        }

                                        if (m_boIncomingReqProcessed)
                                        {
                                            acceptIncomingCall();
                                            sendEvent(HSEvents.HS_EVT_ANSWERCALL);
                                        }
                                        else
                                        {
                                            writeToLog("FenveBex::CUsbHidHeadset::identifyControlCommand", "Incoming call req not processed . Hence not sending event to accept a call at place 2");
                                        }
                                    }
                                    else
                                    {
                                        m_boCallEndedWhenAnotherRinging = false;
                                    }
                                }
                        }
                        else
                        {
                            // Relative hook reports toggle: each one moves idle to off-hook,
                            // answers a ringing call, or ends whatever is in progress.
                            if (UsbHeadsetState.USB_HS_IDLE == getHSState())
                            {
                                setHSState(UsbHeadsetState.USB_HS_OFF_HOOK);
                                if (m_boMute)
                                {
                                    mute(false);
                                }
                                sendEvent(HSEvents.HS_EVT_HS_OFFHOOK);
                            }
                            else if (UsbHeadsetState.USB_HS_RINGING == getHSState())
                            {
                                if (m_boIncomingReqProcessed)
                                {
                                    acceptIncomingCall();
                                    sendEvent(HSEvents.HS_EVT_ANSWERCALL);
                                }
                                else
                                {
                                    writeToLog("FenveBex::CUsbHidHeadset::identifyControlCommand", "Incoming call req not processed. Hence not sending event to accept a call at place 3");
                                }
                            }
                            else if (UsbHeadsetState.USB_HS_OFF_HOOK == getHSState())
                            {
                                onHook();
                                sendEvent(HSEvents.HS_EVT_ENDCALL);
                            }
                            else if (UsbHeadsetState.USB_HS_ACTIVE == getHSState())
                            {
                                endCall();
                                writeToLog("FenveBex::CUsbHidHeadset::identifyControlCommand", "setting m_boIsOffhookDuringEndCallEvent false at place 3");
                                m_boIsOffhookDuringEndCallEvent = false;
                                sendEvent(HSEvents.HS_EVT_ENDALLCALLS);
                            }
                            else if (UsbHeadsetState.USB_HS_OUTGOING == getHSState())
                            {
                                endCall();
                                m_boIsOffhookDuringEndCallEvent = false;
                                sendEvent(HSEvents.HS_EVT_ENDALLCALLS);
                            }
                        }
                    }
                    break;

                case TELEPHONY_USAGE_HOLD:
                    writeToLog("FenveBex::CUsbHidHeadset::identifyControlCommand", "HOLD");

                    //This check is added to wrok more safely when CallCtrlDisabled.
                    if (m_boCallCtrlDisabled)
                    {
                        writeToLog("FenveBex::CUsbHidHeadset::identifyControlCommand", "Returning from HOLD");
                        break;
                    }

                    // The flash decision is made on key up. A key down only records that a flash
                    // started, unless the previous key up sent a hold, in which case one key down
                    // is skipped.
                    if (f_boKeyDown != 0)
                    {
                        //To fix swap command, send the eleven event.
                        if (!m_boIgnoreFlash_1)
                        {
                            //Just set a flag to decide at key up action.
                            m_boTeleFlash_1_Recvd = true;
                        }

                        m_boIgnoreFlash_1 = false;
                    }
                    else
                    {
                        // When an end-active is pending, key up waits 700 ms so that the off-hook
                        // toggles the device sends around the flash land before the decision.
                        if (m_boWaitTogglingTillEnd)
                        {
                            //A headset say- M105 sends flash together with offhook 1 and offhook 0 random manner before 
                            //sending the end active event. For accepting this event, offhook 1 is ignored, by setting the  m_boEndActive_OffHook_1_Recvd
                            //true. And the timer is started. offhook event should be ignored by timer until key up is send

                            Sleep(700);
                            m_boWaitTogglingTillEnd = false;
                        }
                        // Key down then key up with the flash recorded means swap. A key up
                        // without a recorded key down means hold, and the next key down is then
                        // ignored.
                        if (m_boTeleFlash_1_Recvd)
                        {
                            if (m_boEndActiveTimerEnabled)
                            {
                                // The 1 s wait lets a running end-active timer fire before the
                                // swap event is sent.
                                Sleep(1000);
                            }

                            sendEvent(HSEvents.HS_EVT_SWAP_CALL);
                        }
                        else
                        {
                            sendEvent(HSEvents.HS_EVT_HOLD_CALL);
                            m_boIgnoreFlash_1 = true;
                        }
                        m_boTeleFlash_1_Recvd = false;
                    }
                    break;

                case TELEPHONY_USAGE_REDIAL:
                    //This check is added to wrok more safely when CallCtrlDisabled.
                    if (m_boCallCtrlDisabled)
                    {
                        writeToLog("FenveBex::CUsbHidHeadset::identifyControlCommand", "Returning from REDIAL");
                        break;
                    }

                    if (f_boKeyDown != 0)
                    {
                        // Absolute redial fires on key down. Relative redial fires on key up and
                        // also sets the redial flag, which widens the next ring-off suppression
                        // window to 1000 ms.
                        if (f_boIsAbsolute != 0)
                        {
                            if (UsbHeadsetState.USB_HS_IDLE == getHSState())
                            {
                                if (m_boMute)
                                {
                                    mute(false);
                                }
                                outGoingCall();
                                sendEvent(HSEvents.HS_EVT_OUTGOINGCALL);
                            }
                        }
                    }
                    else
                    {
                        if (f_boIsAbsolute == 0)
                        {
                            if (UsbHeadsetState.USB_HS_IDLE == getHSState())
                            {
                                if (m_boMute)
                                {
                                    mute(false);
                                }
                                // This flag is static, so it is shared by every headset instance
                                // in the process.
                                m_boIsRedialCalled = true;
                                outGoingCall();
                                sendEvent(HSEvents.HS_EVT_OUTGOINGCALL);
                            }
                        }
                    }
                    break;

                /*this case (Reject Call) handles the general supervisory flash behaviour.  Since in android-sim channel, soft button can be assigned only 12 and 11 event,
                * but the accessory provisions for flash-pattern to assign as a software function. This support is added for soft-phone, which provisions this event
                * on software table. Since this is added temporarily, inorder to make it default, this support will be removed.*/
                case TELEPHONY_USAGE_DROP:
                    //This check is added to wrok more safely when CallCtrlDisabled.
                    if (m_boCallCtrlDisabled)
                    {
                        writeToLog("FenveBex::CUsbHidHeadset::identifyControlCommand", "Returning from DROP");
                    }
                    else if (f_boKeyDown != 0)
                    {
                        // Drop uses the same edge rule as redial: absolute on key down, relative
                        // on key up. It only rejects when a call is ringing or active.
                        if (f_boIsAbsolute != 0)
                        {
                            if (UsbHeadsetState.USB_HS_RINGING == getHSState() ||
                                UsbHeadsetState.USB_HS_ACTIVE == getHSState())
                            {
                                rejectCall();
                                sendEvent(HSEvents.HS_EVT_REJECT_CALL);
                            }
                        }
                    }
                    else
                    {
                        if (f_boIsAbsolute == 0)
                        {
                            if (UsbHeadsetState.USB_HS_RINGING == getHSState() ||
                                UsbHeadsetState.USB_HS_ACTIVE == getHSState())
                            {
                                rejectCall();
                                sendEvent(HSEvents.HS_EVT_REJECT_CALL);
                            }
                        }
                    }
                    break;

                case TELEPHONY_USAGE_MUTE:
                    writeToLog("FenveBex::CUsbHidHeadset::identifyControlCommand", "--- #### ----MUTE");

                    // Mute events go to the call manager only outside idle. In idle, the LED still
                    // follows the button, but no event is sent.
                    if (f_boKeyDown != 0)
                    {
                        if (f_boIsAbsolute != 0)
                        {
                            if (UsbHeadsetState.USB_HS_IDLE != getHSState())
                            {
                                mute(true);
                                sendEvent(HSEvents.HS_EVT_ON_MUTE);
                            }
                            else
                            {
                                mute(true);
                            }
                        }

                    }
                    else
                    {
                        if (f_boIsAbsolute != 0)
                        {
                            if (UsbHeadsetState.USB_HS_IDLE != getHSState())
                            {
                                mute(false);
                                sendEvent(HSEvents.HS_EVT_OFF_MUTE);

                            }
                            else
                            {
                                mute(false);
                            }
                        }
                        else
                            if (m_boMute)
                            {
                                if (UsbHeadsetState.USB_HS_IDLE != getHSState())
                                {
                                    mute(false);
                                    sendEvent(HSEvents.HS_EVT_OFF_MUTE);
                                }
                                else
                                {
                                    mute(false);
                                }
                            }
                            else
                            {
                                if (UsbHeadsetState.USB_HS_IDLE != getHSState())
                                {
                                    mute(true);
                                    sendEvent(HSEvents.HS_EVT_ON_MUTE);
                                }
                                else
                                {
                                    mute(true);
                                }
                            }
                    }
                    break;

                default:
                    break;
            }

            writeToLog("FenveBex::CUsbHidHeadset::identifyControlCommand", "End");
        }


        /// <summary>This function is the entry point for reading data from HID device.</summary>
        private void readCompleteCallback(IAsyncResult f_hAsynResult)
        {
            Exception objException = null;
            writeToLog("FenveBex::CUsbHidHeadset::readCompleteCallback", "Start");

            try
            {
                // EndInvoke rethrows any exception from the read. In that case the next read is
                // not started, and the loop stops until it is started again.
                m_hReadReportDelegate.EndInvoke(f_hAsynResult);

                initiateReadReport();
            }
            catch (Exception e)
            {
                objException = e;
                writeToLog("FenveBex::CUsbHidHeadset::readCompleteCallback", "Exception: " + objException.Message);
            }
            writeToLog("FenveBex::CUsbHidHeadset::readCompleteCallback", "End");
        }

        /// <summary>This function writes the log to the CDtl file.</summary>
        private void writeToLog(string f_hStrFuncnName, string f_hStrMessage)
        {
            string tempStr = null;
            // Logging is skipped without error when there is no log manager or either string is
            // null.
            if (null == m_hLogManager)
            {
            }
            else if (null == f_hStrFuncnName || null == f_hStrMessage)
            {
            }
            else
            {
                tempStr = "";
                tempStr = string.Format("{0} : {1}", f_hStrFuncnName, f_hStrMessage);
                m_hLogManager.writeLog(LogTypes.INFO, tempStr);
            }
        }

        /// <summary>This function closes the HID device handles.</summary>
        unsafe private void closeDeviceHandles()
        {
            Int32 index;

            writeToLog("FenveBex::CUsbHidHeadset::closeDeviceHandles", "Start");
            // A null device pointer means there is nothing to release.
            if (0 == (int)m_pHidDevice)
            {
                writeToLog("FenveBex::CUsbHidHeadset::closeDeviceHandles", "m_pHidDevice is NULL");
                return;
            }

            // Each handle is set to the invalid value after closing, so a second call skips it.
            if (INVALID_HANDLE_VALUE != m_pHidDevice->HidDevice)
            {
                CloseHandle((int)m_pHidDevice->HidDevice);
                m_pHidDevice->HidDevice = INVALID_HANDLE_VALUE;
            }

            if (INVALID_HANDLE_VALUE != m_pHidDevice->OverlappedReadHandle)
            {
                CloseHandle((int)m_pHidDevice->OverlappedReadHandle);
                m_pHidDevice->OverlappedReadHandle = INVALID_HANDLE_VALUE;
            }

            if (INVALID_HANDLE_VALUE != (int)m_pHidWaitHandles[0])
            {
                CloseHandle((int)m_pHidWaitHandles[0]);
                m_pHidWaitHandles[0] = (void*)INVALID_HANDLE_VALUE;
            }

            if (INVALID_HANDLE_VALUE != (int)m_pHidWaitHandles[1])
            {
                CloseHandle((int)m_pHidWaitHandles[1]);
                m_pHidWaitHandles[1] = (void*)INVALID_HANDLE_VALUE;
            }

            
            if (m_pHidWaitHandles != null)
            {
                delete(m_pHidWaitHandles);
                m_pHidWaitHandles = (void**)0;
            }

            if (0 != m_pHidDevice->Ppd)
            {
                HidD_FreePreparsedData((IntPtr)m_pHidDevice->Ppd);
                m_pHidDevice->Ppd = 0;
            }

            if (null != m_pHidDevice->InputReportBuffer)
            {
                delete(m_pHidDevice->InputReportBuffer);
                m_pHidDevice->InputReportBuffer = null;
            }

            if (null != m_pHidDevice->InputData)
            {
                // Each entry's buffers are freed before the array that holds them.
                for (index = 0; index < m_pHidDevice->InputDataLength; ++index)
                {
                    if (null != m_pHidDevice->InputData[index].InputData)
                    {
                        delete(m_pHidDevice->InputData[index].InputData);
                        m_pHidDevice->InputData[index].InputData = null;
                    }
                    if (null != m_pHidDevice->InputData[index].NextInputData)
                    {
                        delete(m_pHidDevice->InputData[index].NextInputData);
                        m_pHidDevice->InputData[index].NextInputData = null;
                    }

                }

                delete(m_pHidDevice->InputData);
                m_pHidDevice->InputData = null;
            }


            if (null != m_pHidDevice->OutputReportBuffer)
            {
                delete(m_pHidDevice->OutputReportBuffer);
                m_pHidDevice->OutputReportBuffer = null;
            }
            if (null != m_pHidDevice->TransmitBuffer)
            {
                delete(m_pHidDevice->TransmitBuffer);
                m_pHidDevice->TransmitBuffer = null;
            }
            if (null != m_pHidDevice->OutputData)
            {
                for (index = 0; index < m_pHidDevice->OutputDataLength; ++index)
                {
                    if (null != m_pHidDevice->OutputData[index].OutputData)
                    {
                        delete(m_pHidDevice->OutputData[index].OutputData);
                        m_pHidDevice->OutputData[index].OutputData = null;
                    }
                }

                delete(m_pHidDevice->OutputData);
                m_pHidDevice->OutputData = null;

            }
            if (null != m_pHidDevice->FeatureReportBuffer)
            {
                delete(m_pHidDevice->FeatureReportBuffer);
                m_pHidDevice->FeatureReportBuffer = null;
            }
            if (null != m_pHidDevice->FeatureTransmitBuffer)
            {
                delete(m_pHidDevice->FeatureTransmitBuffer);
                m_pHidDevice->FeatureTransmitBuffer = null;
            }
            if (null != m_pHidDevice->FeatureData)
            {
                for (index = 0; index < m_pHidDevice->FeatureDataLength; ++index)
                {
                    if (null != m_pHidDevice->FeatureData[index].FeatureData)
                    {
                        delete(m_pHidDevice->FeatureData[index].FeatureData);
                        m_pHidDevice->FeatureData[index].FeatureData = null;
                    }
                }

                delete(m_pHidDevice->FeatureData);
                m_pHidDevice->OutputData = null;
            }
            if (null != m_pHidDevice->ValueCaps)
            {
                delete(m_pHidDevice->ValueCaps);
                m_pHidDevice->ValueCaps = null;
            }
            if (m_pHidDevice != null)
            {
                delete(m_pHidDevice);
                m_pHidDevice = (_HID_DEVICE*)0;
            }

            writeToLog("FenveBex::CUsbHidHeadset::closeDeviceHandles", "End");
        }

        /// <summary>This function is action method registered for the hookswitch timer. When no further 
        /// OFFHOOK/ONHOOK events are detected the outgoing call or on hook is processed and the
        /// corresponding event is sent.</summary>
        private void hookswitchAction(object stateInfo)
        {
            writeToLog("FenveBex::CUsbHidHeadset::hookswitchAction", "Start");

            // The timer callback runs on a thread-pool thread, not the window thread. It does
            // nothing if the timer is gone or was not armed.
            if (null == m_hHookswitchTimer)
            {
                return;
            }

            if (! m_boHookswitchTimerEnabled)
            {
                writeToLog("FenveBex::CUsbHidHeadset::hookswitchAction", "Ending as timer not started");
                return;
            }

            writeToLog("hookswitchAction()", "Disable timer");
            // Change(-1, -1) stops the timer before acting, so a late tick does not repeat the
            // action.
            m_hHookswitchTimer.Change(-1, -1);
            m_boHookswitchTimerEnabled = false;
            // No hook 0 within the 140 ms window means the user went off-hook, which is reported
            // as outgoing. A hook 0 inside the window means a bounce, which is reported as
            // on-hook.
            if (!m_boOffHook_0_Recvd)
            {
                writeToLog("FenveBex::CUsbHidHeadset::hookswitchAction", "Hookswitch = 0 not received. Inform AM that Offhook event.");
                outGoingCall();
                sendEvent(HSEvents.HS_EVT_HS_OFFHOOK);
            }
            else
            {
                writeToLog("FenveBex::CUsbHidHeadset::hookswitchAction", "Hookswitch = 0 received");
                onHook();
                m_boOffHook_0_Recvd = false;
                sendEvent(HSEvents.HS_EVT_HS_ONHOOK);
            }
        }


        /// <summary>This function starts the hookswitch timer.</summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool startHookswitchTimer()
        {
            writeToLog("FenveBex::CUsbHidHeadset::startHookswitchTimer", "Start");

            bool boRetVal;
            if (null != m_hHookswitchTimer)
            {
                // This is a one-shot of 140 ms. A period of -1 means the timer never repeats, and
                // restarting it moves the deadline back.
                m_hHookswitchTimer.Change(140, -1);
                m_boHookswitchTimerEnabled = true;
                writeToLog("FenveBex::CUsbHidHeadset::startHookswitchTimer", "Start Timer");
                boRetVal = true;
            }
            else
            {
                writeToLog("FenveBex::CUsbHidHeadset::startHookswitchTimer", "End Timer object not valid");
                boRetVal = false;
            }

            return boRetVal;
        }

        /// <summary>This function is action method registered for the call active timer. When no further 
        /// TELE_FLASH/OFFHOOK=1 events are detected, call endCall and send endCall events.</summary>
        private void endActiveCallAction(object stateInfo)
        {
            writeToLog("FenveBex::CUsbHidHeadset::endActiveCallAction", "Start");

            // Like the hookswitch timer, this runs on a thread-pool thread and returns early if
            // the timer was never armed.
            if (null == m_hEndActiveTimer)
            {
                writeToLog("FenveBex::CUsbHidHeadset::endActiveCallAction", "Ending active call action as timer not initialized");
                return;
            }

            if (!m_boEndActiveTimerEnabled)
            {
                writeToLog("FenveBex::CUsbHidHeadset::endActiveCallAction", "Ending active call action as timer not started");
                return;
            }

            writeToLog("endActiveCallAction()", "Disable timer");
            m_hEndActiveTimer.Change(-1, -1);

            // No off-hook 1 within the window means a plain end of all calls. With off-hook 1 it
            // becomes end-with-accept.
            if (!m_boEndActive_OffHook_1_Recvd)
            {
                writeToLog("FenveBex::CUsbHidHeadset::endActiveCallAction", "Hookswitch = 1 not received. Inform AM that simple end call event received.");
                endCall();
                writeToLog("FenveBex::CUsbHidHeadset::endActiveCallAction", "setting m_boIsOffhookDuringEndCallEvent false at place 4");
                m_boIsOffhookDuringEndCallEvent = false;
                sendEvent(HSEvents.HS_EVT_ENDALLCALLS);
            }
            else
            {
                writeToLog("FenveBex::CUsbHidHeadset::endActiveCallAction", "Hookswitch = 1 received");
                m_boEndActive_OffHook_1_Recvd = false;
                sendEvent(HSEvents.HS_EVT_ENDWITHACCEPT);
            }
            
            // The enabled flag stays set through this 500 ms pause, so flash and hook handling
            // still treat an end as pending.
            Sleep(500);
            m_boEndActiveTimerEnabled = false;
            m_boEndActive_OffHook_1_Recvd = false;
            m_boWaitTogglingTillEnd = false;
        }

        /// <summary>This function starts the end call active timer.</summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool startEndActiveActionTimer()
        {
            writeToLog("FenveBex::CUsbHidHeadset::startEndActiveActionTimer", "Start");

            bool boRetVal;
            if (null != m_hEndActiveTimer)
            {
                // This is a one-shot of 50 ms. A hook 1 or flash must arrive within it to change
                // the outcome.
                m_hEndActiveTimer.Change(50, -1);
                m_boEndActiveTimerEnabled = true;
                writeToLog("FenveBex::CUsbHidHeadset::startEndActiveActionTimer", "Start Timer");
                boRetVal = true;
            }
            else
            {
                writeToLog("FenveBex::CUsbHidHeadset::startEndActiveActionTimer", "End Timer object not valid");
                boRetVal = false;
            }

            return boRetVal;
        }

        private void setHookSwitchState(int f_boIsAbsolute, int f_boKeyDown)
        {
            // Only absolute reports carry a hook level. Relative toggles leave the stored state
            // unchanged.
            if (f_boIsAbsolute == 0)
            {
                return;
            }

            if (f_boKeyDown == 1)
            {
                m_boHookSwitchState = true;
            }
            else
            {
                m_boHookSwitchState = false;
            }


            // This statement is added for capricorn devices behaviour to update hardware only in REJECT, END CALL, END AND ACCEPT, TOGGLING OFFHOOK OR HOLD AND SWAP
            // Off Hook will be triggered without a call.
            // The behaviour is fairly normal to all the devices but capricorn alone is a problem.

            if (m_boCallCtrlDisabled)
            {
                writeToLog("FenveBex::CUsbHidHeadset::setHookSwitchState", "Call control disabled.");
                if (f_boKeyDown == 0)
                {
                    writeToLog("FenveBex::CUsbHidHeadset::setHookSwitchState", "Key up received.");
                    // With call control disabled, a hook 0 during an active call calls
                    // outGoingCall(), which re-establishes the audio link. Other states are only
                    // logged.
                    if (UsbHeadsetState.USB_HS_ACTIVE == getHSState())
                    {
                        writeToLog("FenveBex::CUsbHidHeadset::setHookSwitchState", "As state is active re-establish link.");
                        outGoingCall();
                    }
                    else if (UsbHeadsetState.USB_HS_IDLE == getHSState())
                    {
                        writeToLog("FenveBex::CUsbHidHeadset::setHookSwitchState", "State is USB_HS_IDLE.");
                    }
                    else if (UsbHeadsetState.USB_HS_RINGING == getHSState())
                    {
                        writeToLog("FenveBex::CUsbHidHeadset::setHookSwitchState", "State is USB_HS_RINGING.");
                    }
                    else if (UsbHeadsetState.USB_HS_OUTGOING == getHSState())
                    {
                        writeToLog("FenveBex::CUsbHidHeadset::setHookSwitchState", "State is USB_HS_OUTGOING.");
                    }
                    else if (UsbHeadsetState.USB_HS_OFF_HOOK == getHSState())
                    {
                        writeToLog("FenveBex::CUsbHidHeadset::setHookSwitchState", "State is USB_HS_OFF_HOOK.");
                    }
                }
                else
                {
                    writeToLog("FenveBex::CUsbHidHeadset::setHookSwitchState", "Key down received.");
                }
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool isHookswitchHigh()
        {
            return m_boHookSwitchState;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Size = new System.Drawing.Size(300, 300);
            this.Text = "PeltezaUsbHidDevice";
            this.Padding = new System.Windows.Forms.Padding(0);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion Private Functions

    }
}
