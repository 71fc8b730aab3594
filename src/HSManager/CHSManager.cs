using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Runtime.InteropServices;
using ZaldaLin;
using RenneNex;
using HSAdapterInterface;
using HSStackInterface;
using RalteRia;
using JalvaVio;

namespace HSManager
{
    public partial class CHSManager : IHSEventListener, IDisposable
    {
       
        #region Variable Declarations

       /// <summary>
       /// Bit flags set by the constructor: 1 means the Toshiba adapter loaded and 2 means the
       /// Widcomm adapter loaded. A value of 3 means both are present and useThisStack has to pick
       /// one.
       /// </summary>
       public byte m_bBTStackConflict;//Indicate the presence of toshiba & widcomm stack.(OR'ed data)

        private IStackInterface m_hBTStackInUse = null; //Handle to currently used Stack (Toshiba or Widcomm).
        /// <summary>
        /// Created empty in the constructor, so it is never null. useThisStack sets its m_hHeadset
        /// to the chosen adapter's HS interface.
        /// </summary>
        private CHeadsetInfo m_hBTHSInUse = null; //Only One BT HS is connected, hence this member helps to implement callbacks from Adapter
        private IHSInterface m_hToshibaHS = null; //Handle to headset interface instance.
        private IHSInterface m_hWidcommHS = null; //Handle to headset interface instance.
        private IStackInterface m_hToshibaStack = null; //Handle to Toshiba stack. If stack is not present then contains null.
        private IStackInterface m_hWidcommStack = null; //Handle to Widcomm stack. If stack is not present then contains null.
        private IHSEventListener m_hHSEventListener = null;//Handle to HS event listener

        /// <summary>
        /// Set once by getInstance. Every caller shares this object.
        /// </summary>
        private static CHSManager m_hActiveInstance = null;        //hold an active instance of class - Singleton Pattern
        private CHeadsetInfo m_hDefaultHeadset = null;        //hold the default headset information 
        private List<CHeadsetInfo> m_hlstUSBHS = null;
        private IStackInterface m_hUSBStack = null;         // USB Headset HID Stack

        /// <summary>
        /// Incremented once per list entry in getPairedHeadsetList.
        /// </summary>
        private int m_nConnectedHSCount = 0;   // Indicates the number of HS connected with the PC
        private CHeadsetInfo m_hToBeConnectedHeadset = null;      //Headset to be connected (BT)
        private Int32 m_lBTStackInitTime=0;      //Holds the "Toshiba" stack initialization time or "Widcomm" connection time in millisec.
        /// <summary>
        /// The 60000 ms (60 s) default is replaced in the constructor by the value passed to
        /// getInstance.
        /// </summary>
        private Int32 m_lHSReconnectDuration = 60000;      //Indicate headset reconnection duration in millisec.
        private DateTime m_ConnectStartTime;
        private Timer m_hConnectTimer;   
        private CHeadsetInfo m_hReconnectHeadset = null;      //Store the reconnect Headset associated with retry timer.
        private bool m_boSetAsDefaultHS = false;              //Indicate the reconnect command was for "Default HS"

        private CLogManager m_hLogManager = null;

        private bool m_boCallCtrlStateForMSOC;           //Holds the current call control state

        /// <summary>
        /// 0 means disconnected. Most call-control methods then return 1 without touching the
        /// headset. It starts at 1, so commands are forwarded until setHeadsetStatus(0) is called.
        /// </summary>
        private int m_nHSStatus = 1;                                              //Holds the current status of HS. This member can contain any one of HSStatus (0/1).

        #endregion

        #region public Functions
     

        /*****************************************************************************
        Name		:	getInstance
        Desc		:	This member function is used to get an instance of this class.
        Param In	:	f_hHSEventListener - Handle to the callback interface object.
                        f_boBluetoothSupported - Indicate if bluetooth stack(s) supported (may or may not be present - detected later).
                        f_lBTStackInitTime - Indicate stack initilization time in millisec.
        Param Out	:	Handle to this class. If instance creation fails then null is returned.
        *****************************************************************************/
        public static CHSManager getInstance(Object f_hHSEventListener, [MarshalAs(UnmanagedType.I1)] bool f_boBluetoothSupported,
                                                Int32 f_lBTStackInitTime, Int32 f_lHSReconnectDuration)
        {
            // Only the first call builds the instance. Later calls return it and ignore every
            // argument, including the listener, the Bluetooth flag and both durations.
            if (null == m_hActiveInstance)
            {//first time call.. hence no activeInstance..create new instance..
                m_hActiveInstance = new CHSManager(f_hHSEventListener, f_boBluetoothSupported, f_lBTStackInitTime, f_lHSReconnectDuration);
            }

            return m_hActiveInstance;
        }

        /*****************************************************************************
        Name		:	dispose
        Desc		:	This member function is used to de-initialize this class.
        Param In	:	None
        Param Out	:	None
        *****************************************************************************/
        private void dispose()
        {
            // The timer is disposed first so that no tick can call connectHeadset while the stacks
            // below are being released.
            if (null != m_hConnectTimer)
            {
                m_hConnectTimer.Dispose();
                m_hConnectTimer = null;
            }

            // Once this is null, writeToLog returns without logging. Any log call made later in
            // dispose or afterwards is dropped.
            if (null != m_hLogManager)
            {
                m_hLogManager.Dispose();
                m_hLogManager = null;
            }

            // Only the reference is dropped here. The stack and m_hToshibaHS are the same object,
            // so it is disposed once through the HS field below.
            if (null != m_hToshibaStack)
            {
                m_hToshibaStack = null;
            }

            if (null != m_hToshibaHS)
            {
                IDisposable disposabeHSToshiba = m_hToshibaHS as IDisposable;

                if (null != disposabeHSToshiba)
                {
                    disposabeHSToshiba.Dispose();
                }
                m_hToshibaHS = null;
            }

            // As with Toshiba, the Widcomm stack object is disposed through m_hWidcommHS, not
            // through this field.
            if (null != m_hWidcommStack)
            {
                m_hWidcommStack = null;
            }

            if (null != m_hWidcommHS)
            {
                IDisposable disposabeHSWidcomm = m_hWidcommHS as IDisposable;

                if (null != disposabeHSWidcomm)
                {
                    disposabeHSWidcomm.Dispose();
                }
                m_hWidcommHS = null;
            }

            // List<CHeadsetInfo> does not implement IDisposable, so this cast yields null. The
            // headsets in the list are not disposed here; only the reference is dropped.
            if (null != m_hlstUSBHS)
            {
                IDisposable disposableUSBHids = m_hlstUSBHS as IDisposable;
                if (null != disposableUSBHids)
                    disposableUSBHids.Dispose();

                m_hlstUSBHS = null;
            }

            if (null != m_hUSBStack)
            {
                IDisposable disposableUSBStack = m_hUSBStack as IDisposable;
                if (null != disposableUSBStack)
                    disposableUSBStack.Dispose();

                m_hUSBStack = null;
            }
        }
        /*****************************************************************************
Name		:	useThisStack
Desc		:	This member function is used to change stack to be used.
Param In	:	f_eStack - Holds which stack to be used.(Widcomm or Toshiba).
                
Param Out	:	None
*****************************************************************************/
        public void useThisStack(HSStack f_eStack)
        {
            //Check for Toshiba Stack.
            if (HSStack.HSSTACK_TOSHIBA == f_eStack)
            {
                // This stack may be null if its adapter did not load. BT operations such as
                // discovery, pairing and getName then return 0 or do nothing.
                m_hBTStackInUse = m_hToshibaStack;
                m_hBTHSInUse.m_hHeadset = m_hToshibaHS;

                // The other stack is released for good. A later call selecting it would set
                // m_hBTStackInUse to null, because its field is already null. Any HSStack value
                // other than these two changes nothing.
                if (null != m_hWidcommStack)
                {
                    m_hWidcommStack = null;
                }

                if (null != m_hWidcommHS)
                {
                    IDisposable disposabeHSWidcomm = m_hWidcommHS as IDisposable;
                    if (null != disposabeHSWidcomm)
                    {
                        disposabeHSWidcomm.Dispose();
                    }

                    m_hWidcommHS = null;
                }
            }

            //Check for Widcomm Stack.
            if (HSStack.HSSTACK_WIDCOMM == f_eStack)
            {
                m_hBTStackInUse = m_hWidcommStack;
                m_hBTHSInUse.m_hHeadset = m_hWidcommHS;

                if (null != m_hToshibaStack)
                {
                    m_hToshibaStack = null;
                }

                if (null != m_hToshibaHS)
                {
                    IDisposable disposabeHSToshiba = m_hToshibaHS as IDisposable;
                    if (null != disposabeHSToshiba)
                    {
                        disposabeHSToshiba.Dispose();
                    }

                    m_hToshibaHS = null;
                }
            }

            // The stack in use hands its events to this manager, as the USB stack does.
            if (null != m_hBTStackInUse)
            {
                m_hBTStackInUse.setEventListener(this);
            }
        }
        /*****************************************************************************
        Name		:	getDiscoveredHSList
        Desc		:	This member function is used to retrieve the list of "discovered" 
                        headsets after discovery command execution.
        Param In	:	f_hlstHSList - Handle to list where discovered headset(s) are to be inserted.
        Param Out	:	None
        *****************************************************************************/
        public Int32 getDiscoveredHeadsetList(List<CHeadsetInfo> f_hlstHSList)
        {
            // Returns 0 and leaves the list untouched when no Bluetooth stack is selected.
            if (null != m_hBTStackInUse)
            {
                return (m_hBTStackInUse.getDiscoveredHeadsetList(f_hlstHSList));
            }
            return 0;
        }

        /*****************************************************************************
        Name		:	mute
        Desc		:	The Mute method indicates to the HS the the telephone has enabled or
                        disabled mute. The headset should mute or unmute the telephone microphone
        Param In	:	f_bMuteStatus - indicate whether to start (1) or stop (0) the call
        Param Out	:	None
        *****************************************************************************/
        public Int32 mute([MarshalAs(UnmanagedType.I1)] bool f_bMuteStatus)
        {
            // Return convention for the call-control forwards: 1 when status is 0 (nothing to
            // control), 0 when there is no default headset, otherwise the headset's own result.
            // inComingCall, inComingDNDCall and rejectCall instead return 1 with no headset, so
            // the call can go on.
            if (0 == m_nHSStatus)
            {
                return 1;//Headset not connected. Hence, no call control required.
            }
            if ((null != m_hDefaultHeadset) && (null != m_hDefaultHeadset.m_hHeadset))
            {
                return (m_hDefaultHeadset.m_hHeadset.mute(f_bMuteStatus));
            }
            return 0;
        }

        /*****************************************************************************
        Name		:	outGoingCall
        Desc		:	Method to handle outgoing call
        Param In	:	None
        Param Out	:	None
        *****************************************************************************/
        public Int32 outGoingCall()
        {
            if (0 == m_nHSStatus)
            {
                return 1;//Headset not connected. Hence, no call control required.
            }
            if ((null != m_hDefaultHeadset) && (null != m_hDefaultHeadset.m_hHeadset))
            {
                return (m_hDefaultHeadset.m_hHeadset.outGoingCall());
            }
            return 0;
        }
        /*****************************************************************************
           Name		:	holdCall
           Desc		:	call on hold
           Param In	:	None
           Param Out	:	None
           *****************************************************************************/
        public Int32 holdCall()
        {
            if (0 == m_nHSStatus)
            {
                return 1;//Headset not connected. Hence, no call control required.
            }
            if ((null != m_hDefaultHeadset) && (null != m_hDefaultHeadset.m_hHeadset))
            {
                return (m_hDefaultHeadset.m_hHeadset.holdCall());
            }
            return 0;
        }

        /*****************************************************************************
           Name		:	unHoldCall
           Desc		:	Resume held call(s)
           Param In	:	f_nHoldCallCount - Number of calls on hold
           Param Out	:	None
           *****************************************************************************/
        public Int32 unHoldCall(Int32 f_nHoldCallCount)
        {
            if (0 == m_nHSStatus)
            {
                return 1;//Headset not connected. Hence, no call control required.
            }
            if ((null != m_hDefaultHeadset) && (null != m_hDefaultHeadset.m_hHeadset))
            {
                return (m_hDefaultHeadset.m_hHeadset.unHoldCall(f_nHoldCallCount));
            }
            return 0;
        }

        /// <summary>
        /// Forwarded without a status check and without a result. Nothing happens when there is no
        /// default headset.
        /// </summary>
        public void changeUSBHSstateForConf(Int32 f_nHSState)
        {
            if ((null != m_hDefaultHeadset) && (null != m_hDefaultHeadset.m_hHeadset))
            {
                m_hDefaultHeadset.m_hHeadset.changeUSBHSstateForConf(f_nHSState);
            }
        }

        /*****************************************************************************
        Name		:	inComingCall
        Desc		:	This method will be called by AL when an incoming call is present with
                        respect to the application. When an incoming call is received by the
                        application it will send a notification(with call information obj) to
                        the al, which  inturn will call this fucntion to indicate to the HS.
        Param In	:	None
        Param Out	:	None
        *****************************************************************************/
        public Int32 inComingCall()
        {
            if (0 == m_nHSStatus)
            {
                return 1; //Headset disconnected/not available. Hence, no call control required.
            }

            if ((null != m_hDefaultHeadset) && (null != m_hDefaultHeadset.m_hHeadset))
            {
                return (m_hDefaultHeadset.m_hHeadset.inComingCall());
            }

            // Differs from most forwards, which return 0 here. 1 lets the incoming call proceed
            // with no headset.
            return 1; //Return as No HS to continue with Call
        }

        public virtual Int32 inComingDNDCall() 
        {
            if (0 == m_nHSStatus)
            {
                return 1; //Headset disconnected/not available. Hence, no call control required.
            }

            if ((null != m_hDefaultHeadset) && (null != m_hDefaultHeadset.m_hHeadset))
            {
                return (m_hDefaultHeadset.m_hHeadset.inComingDNDCall());
            }

            // Same rule as inComingCall: with no headset, 1 lets the call proceed.
            return 1;
        }
        /*****************************************************************************
        Name		:	endCall
        Desc		:	The EndCall method ends the incoming or outgoing call. 
        Param In	:	None
        Param Out	:	None
        *****************************************************************************/
        public Int32 endCall()
        {
            if (0 == m_nHSStatus)
            {
                return 1;//Headset not connected. Hence, no call control required.
            }

            if ((null != m_hDefaultHeadset) && (null != m_hDefaultHeadset.m_hHeadset))
            {
                return (m_hDefaultHeadset.m_hHeadset.endCall());
            }

            return 0;
        }
        /*****************************************************************************
        Name		:	endCallWhenAnotherRinging
        Desc		:	The EndCall method ends the incoming or outgoing call. 
        Param In	:	None
        Param Out	:	None
        *****************************************************************************/
        public Int32 endCallWhenAnotherRinging()
        {
            if (0 == m_nHSStatus)
            {
                return 1;//Headset not connected. Hence, no call control required.
            }

            if ((null != m_hDefaultHeadset) && (null != m_hDefaultHeadset.m_hHeadset))
            {
                return (m_hDefaultHeadset.m_hHeadset.endCallWhenAnotherRinging());
            }

            return 0;
        }

        /*****************************************************************************
        Name		:	endActiveWhenCallOnHold
        Desc		:	Method to end an active call when other call is on hold
        Param In	:	None
        Param Out	:	None
        *****************************************************************************/
        public Int32 endActiveWhenCallOnHold()
        {
            if (0 == m_nHSStatus)
            {
                return 1;//Headset not connected. Hence, no call control required.
            }

            if ((null != m_hDefaultHeadset) && (null != m_hDefaultHeadset.m_hHeadset))
            {
                return (m_hDefaultHeadset.m_hHeadset.endActiveWhenCallOnHold());
            }

            return 0;
        }
        /*****************************************************************************
        Name		:	callOnHoldEnded
        Desc		:	Method to end an active call when other call is on hold
        Param In	:	None
        Param Out	:	None
        *****************************************************************************/
        public Int32 callOnHoldEnded()
        {
            if (0 == m_nHSStatus)
            {
                return 1;//Headset not connected. Hence, no call control required.
            }

            if ((null != m_hDefaultHeadset) && (null != m_hDefaultHeadset.m_hHeadset))
            {
                return (m_hDefaultHeadset.m_hHeadset.callOnHoldEnded());
            }

            return 0;
        }
        /*****************************************************************************
        Name		:	rejectCall
        Desc		:	The RejectCall method rejects the incoming call when the telephone
                        is ringing. 
        Param In	:	None
        Param Out	:	None
        *****************************************************************************/
        public Int32 rejectCall()
        {
            if (0 == m_nHSStatus)
            {
                return 1;//Headset not connected. Hence, no call control required.
            }

            if ((null != m_hDefaultHeadset) && (null != m_hDefaultHeadset.m_hHeadset))
            {
                return (m_hDefaultHeadset.m_hHeadset.rejectCall());
            }

            // Same rule as inComingCall: with no headset, 1 lets the call proceed.
            return 1; //Return as No HS to continue with Call
        }
        /*****************************************************************************
        Name		:	acceptIncomingCall
        Desc		:	This method is used to accept incoming call when another call
                        is active and put active call on hold
        Param In	:	None
        Param Out	:	None
        *****************************************************************************/
        public Int32 acceptIncomingCall()
        {
            bool boRetVal = false;

            if (0 == m_nHSStatus)
            {
                return 1;//Headset not connected. Hence, no call control required.
            }

            if ((null != m_hDefaultHeadset) && (null != m_hDefaultHeadset.m_hHeadset))
            {
                // Only a result of exactly 1 maps to 1; any other value from the headset becomes
                // 0.
                if (1 == m_hDefaultHeadset.m_hHeadset.acceptIncomingCall())
                {
                    boRetVal = true;
                }
            }

            return (boRetVal ? 1 : 0);
        }
        /*****************************************************************************
        Name		:	acceptOutgoingCall
        Desc		:	This method is used to accept incoming call when another call
                        is active and put active call on hold
        Param In	:	None
        Param Out	:	None
        *****************************************************************************/
        public Int32 acceptOutgoingCall()
        {
            if (0 == m_nHSStatus)
            {
                return 1;//Headset not connected. Hence, no call control required.
            }

            if ((null != m_hDefaultHeadset) && (null != m_hDefaultHeadset.m_hHeadset))
            {
                return (m_hDefaultHeadset.m_hHeadset.acceptOutgoingCall());
            }

            return 0;
        }
        /*****************************************************************************
        Name		:	disconnectHeadset
        Desc		:	This member function is used to disocnnect the headset connection.
        Param In	:	None
        Param Out	:	None
        *****************************************************************************/
        public Int32 disconnectHeadset()
        {
            writeToLog("HSManager::CHSManager::disconnectHeadset", "");
            // Requires a default headset, and the disconnect always goes through the Bluetooth
            // stack in use.
            if ((null != m_hDefaultHeadset) && (null != m_hBTStackInUse))
            {
                return (m_hBTStackInUse.disconnectHeadset());
            }
            return 0;
        }

        /*****************************************************************************
        Name		:	discoverHeadset
        Desc		:	This member function is used to discover headset(s).
        Param In	:	None
        Param Out	:	None
        *****************************************************************************/
        public Int32 discoverHeadset()
        {
            if (null != m_hBTStackInUse)
            {
                return (m_hBTStackInUse.discoverHeadset());
            }
            return 0;
        }

        /*****************************************************************************
        Name		:	getName
        Desc		:	This member function is used to get the name of the discovered headset
        Param In	:	f_hbBDAddress - Holds the address of the headset whose remote name is to be obtained.
        Param Out	:	None
        *****************************************************************************/
        public Int32 getName(byte[] f_hbBDAddress)
        {
            if (null != m_hBTStackInUse)
            {
                return (m_hBTStackInUse.getName(f_hbBDAddress));
            }
            return 0;
        }

        /*****************************************************************************
        Name		:	pairHeadset
        Desc		:	Method to pair with a device using blue tooth stack
        Param In	:	f_hHeadset - Headset to be paired
        Param Out	:	None
        *****************************************************************************/
        public Int32 pairHeadset(CHeadsetInfo f_hHeadset)
        {
            //Do not start HS Connection, if USB HS mode is selected
            //Check for Default Headset is USB Headset
            if (!f_hHeadset.m_boIsUsb)
            {
                //Check for default headset's Stack
                if (null != m_hBTStackInUse)
                {
                    return (m_hBTStackInUse.pairHeadset(f_hHeadset));
                }
            }
            return 0;
        }

        /*****************************************************************************
        Name		:	unpairHeadset
        Desc		:	Method to unpair with the device using blue tooth stack
        Param In	:	f_hHeadset - Headset to be unpaired.
        Param Out	:	None
        *****************************************************************************/
        public Int32 unpairHeadset(CHeadsetInfo f_hHeadset)
        {
            //Do not process "Unpair" if HS mode is set as "USB". Otherwise, USB HS will be unpaired.
            //Check for Default Headset is USB Headset
            if (!f_hHeadset.m_boIsUsb)
            {
                //Obtain "Paired" headset list from registry only if Active stack initialized.
                if (null != m_hBTStackInUse)
                {
                    return (m_hBTStackInUse.unpairHeadset(f_hHeadset));
                }
            }
            return 0;
        }

        /*****************************************************************************
        Name		:	getPairedHSList
        Desc		:	Method to get the available paired HS List
        Param In	:	f_hlstHSList - List to be filled with the available HS list
        Param Out	:	None
        *****************************************************************************/
        public Int32 getPairedHeadsetList(List<CHeadsetInfo> f_hlstHSList)
        {            
            if(null == f_hlstHSList)
            {
                return 0;
            }
            //Obtain "USB HIDS" headset list and insert them to the given list.
            //Get USB Headset List
            if (null != m_hUSBStack)
            {
                CHeadsetInfo hUSBHSInfo = null;
                m_hlstUSBHS.Clear();
                m_nConnectedHSCount = 0;
                // The USB stack appends to the caller's list. The loop below then walks the whole
                // list, so entries the caller put in before the call are also counted and copied
                // into m_hlstUSBHS.
                m_hUSBStack.getPairedHeadsetList(f_hlstHSList);

                IEnumerator hEnumDevices = f_hlstHSList.GetEnumerator();
                while (hEnumDevices.MoveNext())
                {
                    hUSBHSInfo = (CHeadsetInfo)hEnumDevices.Current;
                    //Keep track of headsets added in the list
                    m_nConnectedHSCount += 1;
                    m_hlstUSBHS.Add(hUSBHSInfo);
                }
                //Default Headset will be updated as part of "Headset Registry Manager".
                return 1;
            }
            return 0;
        }
        /*****************************************************************************
        Name		:	setVolume
        Desc		:	This member function is used to change the volume of the headset.
                        This shall change the volume setting of the handset only.
        Param In	:	f_bLevel - Percentage level of the volume change.
        Param Out	:	None
        *****************************************************************************/
        public Int32 setVolume(byte f_bLevel)
        {
            // No status check: volume changes reach the default headset even while the status is
            // 0.
            if ((null != m_hDefaultHeadset) && (null != m_hDefaultHeadset.m_hHeadset))
            {
                return (m_hDefaultHeadset.m_hHeadset.setVolume(f_bLevel));
            }
            return 0;
        }

        /*****************************************************************************
        Name		:	getVolume
        Desc		:	This member function is used to get the volume of the headset.
        Param In	:	None
        Param Out	:	f_hbLevel - Percentage level of the volume.
        *****************************************************************************/
        public Int32 getVolume([In, Out] ValueType f_hbLevel)
        {
            // No status check. Returns 0 when there is no default headset.
            if ((null != m_hDefaultHeadset) && (null != m_hDefaultHeadset.m_hHeadset))
            {
                return (m_hDefaultHeadset.m_hHeadset.getVolume(f_hbLevel));
            }
            return 0;
        }

        /*****************************************************************************
        Name		:	isHostDevicePresent
        Desc		:	This member function is used to verify the presence of BT device
        Param In	:	None
        Param Out	:	None
        *****************************************************************************/
        public Int32 isHostDevicePresent()
        {                               
            if (null != m_hBTStackInUse)
            {
                return (m_hBTStackInUse.isHostDevicePresent());
            }

            return 0;
        }
        /*****************************************************************************
       Name		:	setEventListener
       Desc		:	This member function is used to attached the Stack Interface pointer with the Event Listener
       Param In	:	Handle to the callback interface object.
       Param Out	:	None
       *****************************************************************************/
        public void setEventListener(IHSEventListener f_hEventListener)
        {
            // Only the Bluetooth stack in use at this moment is registered. After useThisStack
            // selects a stack, this must be called again for that stack to get the listener.
            if (null != m_hBTStackInUse)
            {
                m_hBTStackInUse.setEventListener(f_hEventListener);
            }

            //Apply same for USB Stack too
            if (null != m_hUSBStack)
            {
                m_hUSBStack.setEventListener(f_hEventListener);
            }
        }



    
        public void setSupportedModels(List<string> f_hlstModels)
        {
            // Like setEventListener, this reaches only the Bluetooth stack selected at call time.
            if (null != m_hBTStackInUse)
            {
                m_hBTStackInUse.setSupportedModels(f_hlstModels);
            }

            if(null != m_hUSBStack ) //Process only for USB
            {
                m_hUSBStack.setSupportedModels(f_hlstModels);
            }
        }


        /*****************************************************************************
        Name		:	acceptIncomingButEndActive
        Desc		:	This method is used to accept incoming call and end current call
        Param In	:	None
        Param Out	:	None
        *****************************************************************************/
        public Int32 acceptIncomingButEndActive()
        {
            // This method has no m_nHSStatus check, so it is forwarded even while the status is 0.
            // The headset result is reduced to 1 or 0 as in acceptIncomingCall.
            bool boRetVal = false;

            if ((null != m_hDefaultHeadset) && (null != m_hDefaultHeadset.m_hHeadset))
            {
                if (1 == m_hDefaultHeadset.m_hHeadset.acceptIncomingButEndActive())
                {
                    boRetVal = true;
                }
            }

            return (boRetVal ? 1 : 0);
        }

        /*****************************************************************************
        Name		:	acceptIncomingAndHoldActive
        Desc		:	This method is used to accept incoming call and put current call
                            on hold
        Param In	:	None
        Param Out	:	None
        *****************************************************************************/
        public Int32 acceptIncomingAndHoldActive()
        {
            // No status check, as in acceptIncomingButEndActive. Only a headset result of 1 gives
            // 1.
            bool boRetVal = false;

            if ((null != m_hDefaultHeadset) && (null != m_hDefaultHeadset.m_hHeadset))
            {
                if (1 == m_hDefaultHeadset.m_hHeadset.acceptIncomingAndHoldActive())
                {
                    boRetVal = true;
                }
            }

            return (boRetVal ? 1 : 0);
        }

        /*****************************************************************************
        Name		:	swapActiveAndHeldCall
        Desc		:	This method is used to put active call on hold and accept 
                            held call as active call
        Param In	:	None
        Param Out	:	None
        *****************************************************************************/
        public Int32 swapActiveAndHeldCall()
        {
            // No status check. Only a headset result of 1 gives 1.
            bool boRetVal = false;

            if ((null != m_hDefaultHeadset) && (null != m_hDefaultHeadset.m_hHeadset))
            {
                if (1 == m_hDefaultHeadset.m_hHeadset.swapActiveAndHeldCall())
                {
                    boRetVal = true;
                }
            }

            return (boRetVal ? 1 : 0);
        }

        /*****************************************************************************
        Name		:	activateHeldCallWhenSwapping
        Desc		:	This method is used to hold current active call and change the 
                            held call to active when "swap" is pressed from HS.
        Param In	:	None
        Param Out	:	None
        *****************************************************************************/
        public Int32 activateHeldCallWhenSwapping()
        {
            // No status check. Only a headset result of 1 gives 1.
            bool boRetVal = false;

            if ((null != m_hDefaultHeadset) && (null != m_hDefaultHeadset.m_hHeadset))
            {
                if (1 == m_hDefaultHeadset.m_hHeadset.activateHeldCallWhenSwapping())
                {
                    boRetVal = true;
                }
            }

            return (boRetVal ? 1 : 0);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public bool createAudioLink()
        {
            //Do not process this event if HS status is dislocated, 
            //since headset will be in idle state already
            if (0 == m_nHSStatus)//Headset disconnected
            {
                // True while disconnected, but false below when no default headset exists. Callers
                // see those two cases differently.
                return true;
            }

            //Create the audio link with the Device's Adapter layer
            if ((null != m_hDefaultHeadset) && (null != m_hDefaultHeadset.m_hHeadset))
            {
                return (m_hDefaultHeadset.m_hHeadset.createAudioLink());
            }

            return false;
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public bool removeAudioLink()
        {
            //Remove the audio link with the Device's Adapter layer
            if ((null != m_hDefaultHeadset) && (null != m_hDefaultHeadset.m_hHeadset))
            {
                // No status check, unlike createAudioLink. Returns false when there is no default
                // headset.
                return (m_hDefaultHeadset.m_hHeadset.removeAudioLink());
            }

            return false;
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public bool onHook()
        {
            //Do not process this event if HS status is dislocated, 
            //since headset will be in idle state already
            if (0 == m_nHSStatus)//Headset disconnected
            {
                // Returns true both while disconnected and when there is no default headset, so an
                // on-hook request never reports failure for lack of a headset.
                return true;
            }

            //Create the audio link with the Device's Adapter layer
            if ((null != m_hDefaultHeadset) && (null != m_hDefaultHeadset.m_hHeadset))
            {
                return (m_hDefaultHeadset.m_hHeadset.onHook());
            }

            return true;
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public bool onHookWhenCallOnHold()
        {
            if ((null != m_hDefaultHeadset) && (null != m_hDefaultHeadset.m_hHeadset))
            {
                // No status check. Returns true when there is no default headset.
                return (m_hDefaultHeadset.m_hHeadset.onHookWhenCallOnHold());
            }

            return true;
        }

        /*****************************************************************************
       Name		:	setBluetoothPasskey
       Desc		:	This member function sets the BT Passkey
       Param In	:	Blue toot passkey
       Param Out	:	None
       *****************************************************************************/
        public void setBluetoothPasskey(String f_hStrBTPasskey)
        {
            if (null == f_hStrBTPasskey)
            {
                return;
            }
            // A null passkey is ignored. With no Bluetooth stack selected, the passkey is dropped.
            if(null != m_hBTStackInUse)
            {
                m_hBTStackInUse.setBluetoothPasskey(f_hStrBTPasskey);
            }
        }

        public void updateUSBHeadsetInList(List<CHeadsetInfo> f_hlstUSBHSList)
        {
            if (null == f_hlstUSBHSList)
                return;

            // The caller's list is emptied and refilled with the same CHeadsetInfo references, so
            // changes to the list do not affect m_hlstUSBHS, but changes to the headsets do.
            // m_hlstUSBHS must be non-null.
            f_hlstUSBHSList.Clear();
            for (int nCount = 0; nCount < m_hlstUSBHS.Count; nCount++)
            {
                f_hlstUSBHSList.Add(m_hlstUSBHS[nCount]);
            }
        }

        /*****************************************************************************
        Name		:	setCallControlState
        Desc		:	This member will set the call control state in HS
        Param In	:	Call control status
        Param Out	:	none
        *****************************************************************************/
        public void setCallControlState([MarshalAs(UnmanagedType.I1)] bool f_boCallControlState)
        {
            CHeadsetInfo hHSInfo = null;

            // The state is stored even when there is no default headset. Worked example: with true
            // and a USB default that supports vendor-defined usage, the first block sends true and
            // the else branch below then sends false, so that headset ends at false.
            m_boCallCtrlStateForMSOC = f_boCallControlState;

            if ((null != m_hDefaultHeadset) && (null != m_hDefaultHeadset.m_hHeadset))
            {
                if (m_hDefaultHeadset.m_boIsUsb)
                {
                    m_hDefaultHeadset.m_hHeadset.setCallControlState(f_boCallControlState);
                }
            }

            // When the default lacks vendor-defined usage, every USB headset in the list gets the
            // requested state if it also lacks that support, and false if it has it. A default
            // that is in m_hlstUSBHS is set a second time here with the same value.
            if ((null != m_hDefaultHeadset) && (null != m_hDefaultHeadset.m_hHeadset))
            {
                if (!m_hDefaultHeadset.m_hHeadset.isDeviceVendorDefinedUsageSupported())
                {
                    IEnumerator hEnumerator = m_hlstUSBHS.GetEnumerator();
                    while(hEnumerator.MoveNext())
                    {
                        hHSInfo = (CHeadsetInfo)hEnumerator.Current;

                        if (null != hHSInfo.m_hHeadset)
                        {
                            if (!hHSInfo.m_hHeadset.isDeviceVendorDefinedUsageSupported())
                            {
                                hHSInfo.m_hHeadset.setCallControlState(f_boCallControlState);
                            }
                            else
                            {
                                hHSInfo.m_hHeadset.setCallControlState(false);
                            }
                        }
                    }
                }
                else
                {
                    m_hDefaultHeadset.m_hHeadset.setCallControlState(false);
                }
            }
        }

        /*****************************************************************************
       Name		:	setSupportedHSVID
       Desc		:	Method to store VID of supported headsets
       Param In	:	List of supported headsets
       Param Out	:	none
        *****************************************************************************/
        public void setSupportedHSVID(List<String> f_hlstStrVIDSupportedHS)
        {
            //Pass the VID of supported headsets to Bluetooth stack
            if (null != m_hBTStackInUse)
            {
                // Reaches only the Bluetooth stack selected at call time. The USB stack gets the
                // same list.
                m_hBTStackInUse.setSupportedHSVID(f_hlstStrVIDSupportedHS);
            }

            //Pass the VID of supported headsets to USB HID Stack
            if (null != m_hUSBStack)
            {
                m_hUSBStack.setSupportedHSVID(f_hlstStrVIDSupportedHS);
            }
        }

        /*****************************************************************************
      Name		:	enableCheckForUSBUsagePages
      Desc		:	This member enables checking of USB usage pages for device being added.
      Param In	:	none
      Param Out	:	none
       *****************************************************************************/
        public virtual void enableCheckForUSBUsagePages()
        {
            if (null != m_hUSBStack)
            {
                m_hUSBStack.enableCheckForUSBUsagePages();
            }
        }

        /*****************************************************************************
       Name		:	insertAzureTableData
       Desc		:	Hook for storing logging information in a table store. Does nothing in this class.
       Param In	:	f_hStrMethodName - Name of method to be logged.
                    f_hStrMessage - Message to be logged
       Param Out	:	none
        *****************************************************************************/
        public virtual void insertAzureTableData(bool f_boExpEnabled, string f_hStrMethodName, string f_hStrMessage) { }

        /*****************************************************************************
      Name		:	setAudioModeSupportedDevices
      Desc		:	This member Supports the devices to be used with Audio Mode Feature
      Param In	:	Supported Devices List
      Param Out	:	none
       *****************************************************************************/
        public virtual void setAudioModeSupportedDevices(List<string> f_hlstStrHSModels)
        {
            if (null != m_hUSBStack)
            {
                m_hUSBStack.setAudioModeSupportedDevices(f_hlstStrHSModels);
            }
        }

        /*****************************************************************************
        Name		:	getThisDeviceState
        Desc		:	This member function is used to get the current state of this headset.
        Param In	:	None
        Param Out	:	true/false
        *****************************************************************************/
        [return: MarshalAs(UnmanagedType.I1)]
        public bool getThisDeviceState()
        {
            // With no default headset this reports true, the same as an idle device.
            bool boDefaultHeadsetStatus = true;
            //Get Device Default Headset and return its device state
            if ((null != m_hDefaultHeadset) && (null != m_hDefaultHeadset.m_hHeadset))
            {
                 boDefaultHeadsetStatus = m_hDefaultHeadset.m_hHeadset.getThisDeviceState();
            }

            //Default Headset is "Idle". Hence, return true;
            return boDefaultHeadsetStatus;
        }

        /*****************************************************************************
        Name		:	setHeadsetStatus
        Desc		:	This member function is used to set headset status.
        Param In	:	1) True - Connected
                        2) False - Disconnected
        Param Out	:	None
        *****************************************************************************/
        public void setHeadsetStatus(Int32 f_nHSStatus)
        {
            //If someone connect headset while PC to HS control ON after BT off-On or USB HS OFF-ON
            if (0 == m_nHSStatus 
                && null != m_hDefaultHeadset
                && null!=m_hDefaultHeadset.m_hHeadset)
            {
                m_hDefaultHeadset.m_hHeadset.onHook();
            }
            m_nHSStatus = f_nHSStatus;
        }

        /*****************************************************************************
        Name		:	setThisDeviceAsActive
        Desc		:	Method to set as default headset for PC to HS
        Param In	:	None
        Param Out	:	None
        *****************************************************************************/
        public void setThisDeviceAsActive([MarshalAs(UnmanagedType.I1)]bool f_boActiveState, ref CHeadsetInfo f_hChangedActiveDev)
        {
            if ((null != m_hDefaultHeadset) && (null != m_hDefaultHeadset.m_hHeadset))
            {
                // f_hChangedActiveDev is left as passed in when there is no default headset, so
                // callers should set it before the call.
                m_hDefaultHeadset.m_hHeadset.setThisDeviceAsActive(f_boActiveState);
                f_hChangedActiveDev = m_hDefaultHeadset;
            }
        }

        #endregion
        
        #region Helper functions

        /*****************************************************************************
        Name		:	getHSPathFromPID
        Desc		:	This member function will return the USB path associated for VID-PID
        Param In	:	PID
        Param Out	:	path of USB device associated wit PID
        *****************************************************************************/
        public string getHSPathFromPID(string f_hStrPID)
        {
            CHeadsetInfo hHSInfo = null;
            string hStrUSBPath = null;
            hHSInfo = null;
            hStrUSBPath = String.Empty;//Modified path of USB device associated wit PID

            if (!string.IsNullOrEmpty(f_hStrPID))
            {
                IEnumerator hEnumerator = m_hlstUSBHS.GetEnumerator();
                while (hEnumerator.MoveNext())
                {
                    hHSInfo = (CHeadsetInfo)hEnumerator.Current;
                    // The match is a case-insensitive substring test and the first match in list
                    // order wins. For example, "PID_12AB" matches a path containing "pid_12ab". A
                    // PID that appears inside another device's path also matches that device.
                    if (hHSInfo.m_hStrUSBHSPath.ToLower().Contains(f_hStrPID.ToLower()))
                    {
                        //Changed the path so that there won't be any seperate entries 
                        //for same USB device which is having multiple paths created
                        hStrUSBPath = hHSInfo.m_hStrUSBHSPath;
                        break;
                    }
                }
            }
            
            // Returns String.Empty, not null, when the PID is null or empty or nothing matches.
            return hStrUSBPath;
        }

        /*****************************************************************************
        Name		:	getDefaultHeadsetPath
        Desc		:	This member function will return the USB path associated with PID
                        of default headset
        Param In	:	None
        Param Out	:	path of USB device associated with PID of default headset
        *****************************************************************************/
        public string getDefaultHeadsetPath()
        {
            if (null != m_hDefaultHeadset)
            {
                return (m_hDefaultHeadset.m_hStrUSBHSPath);
            }
            // Null here, whereas getHSPathFromPID returns String.Empty when nothing is found.
            return null;
        }

        /*****************************************************************************
        Name		:	setDefaultHeadsetPath
        Desc		:	This member function will set default headset path
        Param In	:	headset to be set as default headset
        Param Out	:	None
        *****************************************************************************/
        public Boolean setThisHeadsetPathAsDefault(String f_hHeadsetPath)
        {
            Boolean boIsDefaultHSReset = false;
            CHeadsetInfo hHSInfo = null;

            //If HS list is empty 
            if (null == m_hlstUSBHS
                || m_hlstUSBHS.Count <= 0)
            {
                return false;
            }

            IEnumerator hEnumerator = m_hlstUSBHS.GetEnumerator();

            while (hEnumerator.MoveNext())
            {
                hHSInfo = (CHeadsetInfo)hEnumerator.Current;
                // Exact, case-sensitive comparison, unlike getHSPathFromPID. Only USB headsets in
                // m_hlstUSBHS can become default here. With no match, the current default is kept
                // and false is returned.
                if (hHSInfo.m_hStrUSBHSPath == f_hHeadsetPath)
                {
                    m_hDefaultHeadset = hHSInfo;
                    boIsDefaultHSReset = true;
                    break;
                }
            }

            return (boIsDefaultHSReset);
        }

        /*****************************************************************************
        Name		:	getHeadsetCount
        Desc		:	This member function will get number of USB HIDs connected to PC
        Param In	:	NA
        Param Out	:	number of USB HIDs connected
        *****************************************************************************/
        public Int32 getHeadsetCount()
        {
            Int32 nCount = 0;
            if(null != m_hlstUSBHS)
            {
                // This counts m_hlstUSBHS entries, not m_nConnectedHSCount.
                nCount = m_hlstUSBHS.Count;
            }
            return nCount;
        }

        /*****************************************************************************
        Name		:	setThisDeviceToIdleState
        Desc		:	This member function will set specified headset to idle
        Param In	:	f_hHeadset - Headset to be reset to idle state
        Param Out	:	none
        *****************************************************************************/
        public void setThisDeviceToIdleState(CHeadsetInfo f_hHeadset)
        {
            if ((null != f_hHeadset) && (null != f_hHeadset.m_hHeadset))
            {
                f_hHeadset.m_hHeadset.onHook();
            }
        }

        /*****************************************************************************
        Name		:	setDeviceState
        Desc		:	This member function will set the state to true/false value for 
                        mute, hold, ring and active. This member function will also set the
                        device to idle if the device is in conversation while the software
                        is launched or when sotware gets closed when the device is in conversation.
        Param In	:	f_boMuteState - Mute State - [true - ON]/[false - OFF]
                        f_boHoldState - Hold State - [true - ON]/[false - OFF]
                        f_boRingState - Ring State - [true - ON]/[false - OFF]
                        f_boActiveState - Active State - [true for active]/[false for Idle]
                        f_boSetToIdleState - This will set device to idle state - [true]/[false]
                        -------------------------------------------------------------
                        Some Examples:
                        -------------------------------------------------------------
                        ";1;0;0;0;0;"/"" - Device does not respond to mute, but will go to idle
                        ";1;1;0;0;0;" - Device will respond to Mute, will go to idle
                        ";1;1;1;1;1;" - Device will support all features in conversation
                        ";0;1;0;1;0;" - Device will support hold feature in conversation
        Param Out	:	None
        *****************************************************************************/
        public void setDeviceState([MarshalAs(UnmanagedType.I1)] bool f_boMuteState, [MarshalAs(UnmanagedType.I1)] bool f_boHoldState,
                                [MarshalAs(UnmanagedType.I1)] bool f_boRingState, [MarshalAs(UnmanagedType.I1)] bool f_boActiveState,
                                [MarshalAs(UnmanagedType.I1)] bool f_boSetToIdleState)
        {
            if ((null != m_hDefaultHeadset) && (null != m_hDefaultHeadset.m_hHeadset))
            {
                m_hDefaultHeadset.m_hHeadset.setDeviceState(f_boMuteState, f_boHoldState,
                                    f_boRingState, f_boActiveState, f_boSetToIdleState);
            }
        }

        /*****************************************************************************
        Name		:	setPrimaryUsagePageforHeadset
        Desc		:	This member function will set usage page to interface.
        Param In	:	f_boVendorDefinedSupport- vendor ddefined support required for this device
        Param Out	:	none
        *****************************************************************************/
        public void setPrimaryUsagePageforHeadset(Int32 f_boVendorDefinedSupport)
        {
            if ((null != m_hDefaultHeadset) && (null != m_hDefaultHeadset.m_hHeadset))
            {
                m_hDefaultHeadset.m_hHeadset.setPrimaryUsagePageforHeadset(f_boVendorDefinedSupport);
            }
        }

        /// <summary>
        /// Works on any given headset, not only the default.
        /// </summary>
        public void setPrimaryUsagePageforConnectedHeadset(
                                    CHeadsetInfo f_hHeadset,
                                    Int32 f_boVendorDefinedSupport)
        {
            if ((null != f_hHeadset) && (null != f_hHeadset.m_hHeadset))
            {
                f_hHeadset.m_hHeadset.setPrimaryUsagePageforHeadset(f_boVendorDefinedSupport);
            }
        }

        /*****************************************************************************
        Name		:	isDeviceVendorDefinedUsageSupported
        Desc		:	This member function will check if vendor defined 
                        usage is supported by HS.
        Param In	:	NA
        Param Out	:	True - HS supports vendor defined pages.
                        False - HS doesnt support vendor defined pages.
        *****************************************************************************/
        [return: MarshalAs(UnmanagedType.I1)]
        public bool isDeviceVendorDefinedUsageSupported()
        {
            // False when there is no default headset.
            bool boDefaultHeadsetVendorSupport = false;

            if ((null != m_hDefaultHeadset) && (null != m_hDefaultHeadset.m_hHeadset))
            {
                boDefaultHeadsetVendorSupport = m_hDefaultHeadset.m_hHeadset.isDeviceVendorDefinedUsageSupported();
            }

            return boDefaultHeadsetVendorSupport;
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public bool isThisDeviceVendorDefinedUsageSupported(CHeadsetInfo f_hHeadset)
        {
            //Doesnt support vendor usage
            bool boHeadsetVendorSupport = false;

            if ((null != f_hHeadset) && (null != f_hHeadset.m_hHeadset))
            {
                boHeadsetVendorSupport = f_hHeadset.m_hHeadset.isDeviceVendorDefinedUsageSupported();
            }

            return boHeadsetVendorSupport;
        }
        /*****************************************************************************
       Name		:	getDefaultHSCurState
       Desc		:	This member function will return current state of USB HS for conf calls.
       Param In	:	None
       Param Out	:	current state of USB HS for conf calls.
       *****************************************************************************/
        public Int32 getDefaultHSCurState()
        {
            if (null != m_hDefaultHeadset)
            {
                return (m_hDefaultHeadset.m_hHeadset.getDefaultHSCurState());
            }
            return 0;
        }
        /*****************************************************************************
       Name		:	isConnectedToSDK
       Desc		:	This member function will check whether SDK is connected
       Param In	:	None
       Param Out	:	True / False
       *****************************************************************************/
        [return: MarshalAs(UnmanagedType.I1)]
        public virtual bool isConnectedToSDK()
        {
            // m_hHSEventListener is the listener passed to the first getInstance call and must be
            // non-null here.
            bool boIsConnected = m_hHSEventListener.isConnectedToSDK();
            return boIsConnected;
        }

        /*****************************************************************************
        Name		:	isDefaultHS
        Desc		:	This member function will verify the given HS is "Default" HS.
        Param In	:	CHeadsetInfo.
        Param Out	:	true - "Default" HS.
                        false - not a "Default" HS.
        *****************************************************************************/
        [return: MarshalAs(UnmanagedType.I1)]
        public bool isDefaultHS(CHeadsetInfo f_hHeadset)
        {
            bool boIsDefaultHS = CCommonUtilities.isSameHeadset(m_hDefaultHeadset, f_hHeadset);
            return boIsDefaultHS;
        }
        #endregion

        #region Private functions

        /*****************************************************************************
        Name		:	CHSManager
        Desc		:	Constructor. Initializes the log, the bluetooth stacks (if supported),
                        the reconnect timer and the USB HID stack.
        Param In	:	f_hHSEventListener - Handle to the callback interface object.
                        f_boBluetoothSupported - Indicate if bluetooth stack(s) supported.
                        f_lBTStackInitTime - Indicate stack initilization time in millisec.
                        f_lHSReconnectDuration - Indicate reconnection duration in millisec.
        Param Out	:	None
        *****************************************************************************/
        private CHSManager(Object f_hHSEventListener, [MarshalAs(UnmanagedType.I1)] bool f_boBluetoothSupported,
                                Int32 f_lBTStackInitTime, Int32 f_lHSReconnectDuration)
        {
            Object hToshibaInstance = null;
            Object hWidcommInstance = null;
            Object hUSBInstance = null;

            m_hLogManager = new CLogManager("HSManager");
            m_nHSStatus = 1;
            m_bBTStackConflict = 0;
            m_nConnectedHSCount = 0;
            m_lBTStackInitTime = f_lBTStackInitTime;
            m_lHSReconnectDuration = f_lHSReconnectDuration;
            m_hUSBStack = null;
            m_hWidcommStack = null;
            m_hToshibaStack = null;
            m_hBTStackInUse = null;
            m_hDefaultHeadset = null;
            m_hToBeConnectedHeadset = null;
            m_hlstUSBHS = new List<CHeadsetInfo>();
            m_hBTHSInUse = new CHeadsetInfo();
            // A null listener is accepted here. A non-null object that does not implement
            // IHSEventListener throws InvalidCastException and getInstance fails.
            m_hHSEventListener = (IHSEventListener)f_hHSEventListener;
            m_hReconnectHeadset = null;

            if (f_boBluetoothSupported)
            {
                // The same object is cast to both IStackInterface and IHSInterface, so
                // m_hToshibaStack and m_hToshibaHS refer to one instance. A null result leaves
                // both null and leaves bit 1 of m_bBTStackConflict clear. A non-null object
                // lacking either interface throws InvalidCastException out of getInstance.
                hToshibaInstance = initializeHSStackInstance("ToshibaAdapter.dll");
                m_hToshibaStack = (IStackInterface)hToshibaInstance;
                m_hToshibaHS = (IHSInterface)hToshibaInstance;
                if (null != m_hToshibaStack)
                {
                    m_bBTStackConflict = (byte)(m_bBTStackConflict | (int)HSStack.HSSTACK_TOSHIBA);
                }

                // Handled the same way as Toshiba, but with bit 2. Worked example: if both
                // adapters load, m_bBTStackConflict is 1 | 2 = 3.
                hWidcommInstance = initializeHSStackInstance("WidcommAdapter.dll");
                m_hWidcommStack = (IStackInterface)hWidcommInstance;
                m_hWidcommHS = (IHSInterface)hWidcommInstance;
                if (null != m_hWidcommStack)
                {
                    m_bBTStackConflict = (byte)(m_bBTStackConflict | (int)HSStack.HSSTACK_WIDCOMM);
                }

                writeToLog("HSManager::CHSManager::CHSManager", "Initialize timer.");
                // This is a System.Windows.Forms.Timer, so ticks run on the thread that owns the
                // message loop. It exists only when Bluetooth is supported; without it,
                // startConnectTimer and stopConnectTimer return early.
                m_hConnectTimer = new Timer();
                m_hConnectTimer.Interval = 500;
                m_hConnectTimer.Tick += new EventHandler(connectTimerTickEvent);
                // This must come after the timer is assigned, because stopConnectTimer returns
                // early while m_hConnectTimer is null. It leaves the timer disabled with no
                // reconnect headset.
                stopConnectTimer();
                // new DateTime(0L) equals DateTime.MinValue, the same value stopConnectTimer
                // resets this field to.
                m_ConnectStartTime = new DateTime(0L);
            }

            // The USB HID stack is created whether or not Bluetooth is supported. This instance
            // receives its events until setEventListener passes another listener.
            hUSBInstance = CUsbHidImpl.getInstance();
            m_hUSBStack = (IStackInterface)hUSBInstance;
            m_hUSBStack.setEventListener(this);
        }

        /*****************************************************************************
        Name		:	getApplicationExecutablePath
        Desc		:	This member function returns the folder of the application executable.
        Param In	:	None
        Param Out	:	Folder path ending with '\'
        *****************************************************************************/
        private string getApplicationExecutablePath()
        {
            string hStrPath = Application.ExecutablePath;
            // The trailing backslash is kept. For example, "C:\App\run.exe" gives "C:\App\". A
            // path with no backslash gives index -1 and so an empty string.
            int nIndex = hStrPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
            hStrPath = hStrPath.Substring(0, nIndex + 1);
            return hStrPath;
        }

        /*****************************************************************************
        Name		:	connectTimerTickEvent
        Desc		:	Retry timer handler; reconnects the stored headset.
        Param In	:	f_hObjSender - Event sender
                        f_hEvtArgs - Event arguments
        Param Out	:	None
        *****************************************************************************/
        private void connectTimerTickEvent(object f_hObjSender, EventArgs f_hEvtArgs)
        {
            writeToLog("HSManager::CHSManager::connectTimerTickEvent", "Start");
            // Disabled before connecting so each startConnectTimer yields one attempt, 500 ms
            // later, instead of a call every interval. A further attempt needs startConnectTimer
            // again.
            m_hConnectTimer.Enabled = false;
            connectHeadset(m_hReconnectHeadset, m_boSetAsDefaultHS);
            writeToLog("HSManager::CHSManager::connectTimerTickEvent", "End");
        }

        /*****************************************************************************
        Name		:	startConnectTimer
        Desc		:	Starts the reconnect timer if a reconnect headset is set.
        Param In	:	None
        Param Out	:	None
        *****************************************************************************/
        private void startConnectTimer()
        {
            writeToLog("HSManager::CHSManager::startConnectTimer", "Start");
            if (null == m_hConnectTimer)
            {
                writeToLog("HSManager::CHSManager::startConnectTimer", "End as timer has not been initialized.");
                return;
            }

            // Without a headset to reconnect, the timer is stopped and its state cleared rather
            // than firing with null.
            if (null == m_hReconnectHeadset)
            {
                writeToLog("HSManager::CHSManager::startConnectTimer", "End as reconnect HS not set.");
                stopConnectTimer();
                return;
            }

            m_hConnectTimer.Enabled = true;
            writeToLog("HSManager::CHSManager::startConnectTimer", "End");
        }

        /*****************************************************************************
        Name		:	stopConnectTimer
        Desc		:	Stops the reconnect timer and clears the reconnect data.
        Param In	:	None
        Param Out	:	None
        *****************************************************************************/
        private void stopConnectTimer()
        {
            writeToLog("HSManager::CHSManager::stopConnectTimer", "Start");
            if (null == m_hConnectTimer)
            {
                writeToLog("HSManager::CHSManager::stopConnectTimer", "End as Connect timer not set.");
                return;
            }

            // Both the default flag and the headset are cleared so a later start cannot act on a
            // previous request's values.
            m_boSetAsDefaultHS = false;
            m_hConnectTimer.Enabled = false;
            m_hReconnectHeadset = null;
            m_ConnectStartTime = new DateTime(0L);
            writeToLog("HSManager::CHSManager::stopConnectTimer", "End");
        }

        /*****************************************************************************
        Name		:	writeToLog
        Desc		:	Writes the given message to the log.
        Param In	:	f_hStrFuncnName - Name of the function
                        f_hStrMessage - Message to be logged
        Param Out	:	None
        *****************************************************************************/
        private void writeToLog(string f_hStrFuncnName, string f_hStrMessage)
        {
            if (null == m_hLogManager)
            {
                return;
            }

            // Null inputs are dropped silently. An empty message is still logged:
            // disconnectHeadset writes "HSManager::CHSManager::disconnectHeadset: ".
            if (null == f_hStrFuncnName || null == f_hStrMessage)
            {
                return;
            }

            string hStrLogMessage = string.Format("{0}: {1}", f_hStrFuncnName, f_hStrMessage);
            m_hLogManager.writeLog(LogTypes.INFO, hStrLogMessage);
        }

        #endregion

        #region IDisposable

        protected virtual void Dispose(bool f_boDisposing)
        {
            // Only the managed cleanup in dispose runs, and only when called with true.
            if (f_boDisposing)
            {
                dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Resources were already released above, so finalization is not needed.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
