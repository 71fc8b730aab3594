using System;
using System.Runtime.CompilerServices;
using RenneNex;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RalteRia;
using FenveBex;
using ZaldaLin;

namespace JalvaVio
{
    /// <summary>
    /// CUsbHidImpl class is the main class of this component. 
    /// The implementation class implements the IStackInterface interface which is mandatory
    /// so that this component is considered as a HS Adapter plug-in and other components can use this Adapter to access Pelteza Headsets
    /// 
    /// </summary>
    /// // INHERITED FROM Form SO THAT WE CAN RECEIVE DEVICE CHANGE EVENTS
    public partial class CUsbHidImpl : Form, HSStackInterface.IStackInterface
    {
        #region Private members

        // Static active instance
        static CUsbHidImpl ms_hActiveInstance;
        /// <summary>
        /// To unregister event
        /// </summary>
        // object to notify if any change in device happens
        private IntPtr m_hDevNotify;

        /// <summary>
        /// Null until a log manager is assigned; writeToLog checks for null, so logging before
        /// then, or after Dispose, does nothing.
        /// </summary>
        CLogManager m_hLogManager;
        private System.ComponentModel.Container components;
        /// <summary>
        /// Current headset snapshot. getPairedHeadsetList clears and refills it, and
        /// getDiscoveredHeadsetList only copies it, so that call returns whatever the last refresh
        /// left.
        /// </summary>
        List<CHeadsetInfo> m_hlstHSList;
        IHSEventListener m_hEventListener;
        List<string> m_hlstModels;
        List<string> m_hlstStrVIDSupportedHS;
        string m_hStrFFFFUsageDevicePath;
        List<string> m_hlstStrAMSupportedHS;
        bool m_boCheckUsagePages;
        bool m_boIsVendorDefinedUsageSupported;
        /// <summary>
        /// Device path addresses already seen. The add and remove helpers keep at most one copy of
        /// each address.
        /// </summary>
        List<string> m_hlstDevPathAddresses;
        #endregion

        #region Destructor

        // Destructor to clean up the activity
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool f_boDispose)
        {
            // The finally block makes sure the base Form is still disposed if an earlier cleanup
            // step throws.
            try
            {
                // This has to be logged before the log manager is disposed below, because
                // writeToLog returns silently once the manager is null.
                writeToLog("JalvaVio::CUsbHidImpl::!CUsbHidImpl", "Start");
                // Unregister for device notification events
                NativeMethods.UnregisterDeviceNotification(m_hDevNotify);

                if (null != components)
                {
                    components.Dispose();
                }

                if (null != m_hlstStrVIDSupportedHS)
                {
                    m_hlstStrVIDSupportedHS = null;
                }

                if (null != m_hlstStrAMSupportedHS)
                {
                    m_hlstStrAMSupportedHS = null;
                }

                if (null != m_hlstHSList)
                {
                    m_hlstHSList = null;
                }

                if (null != m_hlstModels)
                {
                    m_hlstModels = null;
                }
                if (null != m_hLogManager)
                {
                    m_hLogManager.Dispose();
                    m_hLogManager = null;
                }
                // By this point m_hLogManager is null, so this "End" entry is never written.
                writeToLog("JalvaVio::CUsbHidImpl::!CUsbHidImpl", "End");
            }
            finally
            {
                base.Dispose(f_boDispose);
            }
        }


        #endregion

        #region IStackInterface Members

        /// <summary>
        /// Copies the references from the last refreshed list without running a new discovery. It
        /// returns 0 only when the caller's list is null and 1 otherwise, even when nothing was
        /// added.
        /// </summary>
        public virtual int getDiscoveredHeadsetList(List<CHeadsetInfo> f_hlstHSList)
        {
            int retVal;
            CHeadsetInfo hsInfo = null;
            writeToLog("JalvaVio::CUsbHidImpl::getDiscoveredHeadsetList", "Start");
            if (null == f_hlstHSList)
            {
                writeToLog("JalvaVio::CUsbHidImpl::getDiscoveredHeadsetList", "List is not initialized");
                return 0;
            }

            // The items are appended to the caller's list, which is not cleared first, so repeated
            // calls will duplicate entries.
            foreach (CHeadsetInfo hInfo in m_hlstHSList)
            {
                hsInfo = hInfo;
                f_hlstHSList.Add(hsInfo);
            }

            writeToLog("JalvaVio::CUsbHidImpl::getDiscoveredHeadsetList", "End");

            retVal = 1;
            return retVal;
        }

        /* --------------------
            Function:     connectHeadset
            Description:  Interface method for BT support. Not supported for USB HID implementation.
        -------------------- */
        public virtual int connectHeadset(CHeadsetInfo f_hBDAddress)
        {
            return 0;
        }

        /* --------------------
            Function:     disconnectHeadset
            Description:  Interface method for BT support. Not supported for USB HID implementation.
        -------------------- */
        public virtual int disconnectHeadset()
        {
            return 0;
        }



        /* --------------------
            Function:     discoverHeadset
            Description:  Interface method for BT support. Not supported for USB HID implementation.
        -------------------- */
        public virtual int discoverHeadset()
        {
            return 0;
        }


        /* --------------------
        Function:     getName
        -------------------- */
        public virtual int getName(byte[] f_hbBDAddress)
        {
            return 0;
        }



        /* --------------------
            Function:     pairHeadset
            Description:  Interface method for BT support. Not supported for USB HID implementation.
        -------------------- */
        public virtual int pairHeadset(CHeadsetInfo f_hBDAddress)
        {
            return 0;
        }


        /* --------------------
            Function:     unpairHeadset
            Description:  Interface method for BT support. Not supported for USB HID implementation.
        -------------------- */
        public virtual int unpairHeadset(CHeadsetInfo f_hHeadset)
        {
            return 0;
        }




        /* --------------------
            Function:     getPairedHeadsetList
            Description:  Discover headsets connected via USB and populate the list with headset info.
                          Refreshes a list containing the connected headset every time it is called.
        -------------------- */
        public virtual int getPairedHeadsetList(List<CHeadsetInfo> f_hlstHSList)
        {
            bool boSts;
            int retVal;
            CHeadsetInfo hsInfo = null;
            writeToLog("JalvaVio::CUsbHidImpl::getPairedHeadsetList", "Start");

            boSts = false;
            // A null list returns 0 (false), and m_hlstHSList is left as it was.
            if (null == f_hlstHSList)
            {
                writeToLog("JalvaVio::CUsbHidImpl::getPairedHeadsetList", "List is not initialized");
                retVal = Convert.ToInt32(boSts);
            }
            else
            {
                // The snapshot is cleared before discovery. If discovery fails, the internal list
                // may be empty or only partly filled, and the caller's list gets nothing.
                m_hlstHSList.Clear();
                boSts = discoverAllUsbHeadset();
                if (!boSts)
                {
                    writeToLog("JalvaVio::CUsbHidImpl::getPairedHeadsetList", "Error occured while discovering Headsets");
                    retVal = Convert.ToInt32(boSts);
                    return retVal;
                }
                // The caller receives the same CHeadsetInfo references, so later renaming of a
                // snapshot entry also shows up in the caller's list.
                foreach (CHeadsetInfo hInfo in m_hlstHSList)
                {
                    hsInfo = hInfo;
                    f_hlstHSList.Add(hsInfo);
                }
                writeToLog("JalvaVio::CUsbHidImpl::getPairedHeadsetList", "End");
                retVal = Convert.ToInt32(boSts);

            }
            return retVal;
        }



        /* --------------------
            Function:     informDeviceInUpdateMode
            Description:  Informs that device is moving to update mode. Not used for USB.
                          CDC is using this.
        -------------------- */
        public virtual void informDeviceInUpdateMode([MarshalAs(UnmanagedType.U1)] bool f_boDeviceInUpdateMode)
        { 
        }



        /* --------------------
            Function:     isHostDevicePresent
            Description:  Indication for PELTEZA Windows Host Application to check whether the host device is present or not.
                       
        -------------------- */
        public virtual int isHostDevicePresent()
        {
            return 0;
        }




        /* --------------------
            Function:     setEventListener
            Description:  Sets an event listener to PELTEZA Headset Adapter
        -------------------- */
        public virtual void setEventListener(IHSEventListener f_hEventListener)
        {
            m_hEventListener = f_hEventListener;
        }



        /* --------------------
            Function:     setSupportedModels
            Description:  Set supported headset models to the adapter
        -------------------- */
        public virtual void setSupportedModels(List<string> f_hlstModels)
        {
            string hStrModel = null;

            hStrModel = null;
            writeToLog("JalvaVio::CUsbHidImpl::setSupportedModels", "Start");

            // The models are appended to the existing list, so calling this again adds duplicates.
            // A null argument throws when enumerated, unlike setSupportedHSVID.
            foreach (string str in f_hlstModels)
            {
                hStrModel = str;
                m_hlstModels.Add(hStrModel);
                
            }
            writeToLog("JalvaVio::CUsbHidImpl::setSupportedModels", "End");
        }

        /* --------------------
            Function:     setDefaultHeadset
            Description:  Informs the preferred headset. Not used by Pelteza USB HID Implementation.
        -------------------- */
        public virtual void setDefaultHeadset(CHeadsetInfo f_hHeadset)
        {
        }

        public virtual void setBluetoothPasskey(string f_hStrBTPasskey)
        {
        }



        /* --------------------
            Function:     setSupportedHSVID
            Description:  Call if we need the Headset Adapter to recognize supported headset Vendor ID
        -------------------- */
        public virtual void setSupportedHSVID(List<string> f_hlstStrVIDSupportedHS)
        {
            string hStrVID = null;

            // A null list is ignored and the previously set VIDs are kept.
            if (null == f_hlstStrVIDSupportedHS)
            {
                return; 
            }
            foreach (string str in f_hlstStrVIDSupportedHS)
            {

                hStrVID = str;
                m_hlstStrVIDSupportedHS.Add(hStrVID);
            }
           
        }


        /* --------------------
            Function:     enableCheckForUSBUsagePages
            Description:  Call this method If you need to enable the headset browsing on USB Usage pages
        -------------------- */
        public virtual void enableCheckForUSBUsagePages()
        {
            // There is no disable path here; once set, the flag stays true for this instance.
            m_boCheckUsagePages = true;
            
        }


        public virtual void setAudioModeSupportedDevices(List<string> f_hlstStrHSModels)
        {
            // The caller's list is stored by reference, not copied, so later changes the caller
            // makes to it are seen here.
            m_hlstStrAMSupportedHS = f_hlstStrHSModels;
        }

        #endregion


        /// <summary>
        /// Lazy singleton with no locking. It is meant to be called from the UI thread that owns
        /// the window handle.
        /// </summary>
        public static CUsbHidImpl getInstance()
        {
           
            // A stack disposed with its headset manager is made anew for the next one.
            if (null == ms_hActiveInstance || ms_hActiveInstance.IsDisposed)
            {
                ms_hActiveInstance = new CUsbHidImpl();
            }

            return ms_hActiveInstance;
        }


        #region function in winform

        /// <summary>
        /// Call event when a usb headset connected or disconnected
        /// </summary>
        /// <param name="f_mMsg">Device change event</param>
        protected override void WndProc(ref Message f_mMsg)
        {
            // If it is Device Change Event we need to get the remvove or insert event
            if (f_mMsg.Msg == NativeMethods.WM_DEVICECHANGE)
            {
                // call function to update the device list and notify the plugin class
                onDeviceChange(ref f_mMsg);
            }
            else
            {
                // Device change messages are not passed to the base Form; every other message is.
                base.WndProc(ref f_mMsg);
            }
        }


    


        unsafe char* getDevicePath(ref Message f_mMsg)
        {
            writeToLog("JalvaVio::CUsbHidImpl::getDevicePath", "Start");

            // For device change broadcasts, LParam points to a native DEV_BROADCAST header, or it
            // is zero when no structure comes with the message.
            IntPtr hDevHeader = f_mMsg.LParam;
            _DEV_BROADCAST_HDR* hDevHdr;
            hDevHdr = (_DEV_BROADCAST_HDR*)hDevHeader.ToPointer();
            _DEV_BROADCAST_DEVICEINTERFACE_W* hDevInfo;
            char* pcDevName;
            
            if (null != hDevHdr)
            {
                // dbcc_name is read only after the header's device type confirms it; other
                // broadcast structures have a different layout.
                if (_DBT_DEVTYP.DBT_DEVTYP_DEVICEINTERFACE == hDevHdr->dbch_devicetype)
                {
                    hDevInfo = (_DEV_BROADCAST_DEVICEINTERFACE_W*)hDevHdr;
                    writeToLog("JalvaVio::CUsbHidImpl::getDevicePath", "End");
                    // The returned pointer goes into unmanaged memory owned by the message, so it
                    // is only valid while this message is being handled.
                    pcDevName = hDevInfo->dbcc_name;
                    return pcDevName;
                }
                writeToLog("JalvaVio::CUsbHidImpl::getDevicePath", "Device Name not found returning NULL \nEnd");
            }
            return null;
        }
        #endregion



        #region fucntions which are called from main
        void writeToLog(string f_hStrFuncnName, string f_hStrMessage)
        {
            string hStrLogString;
            hStrLogString = null;
            if (null == m_hLogManager)
                return;

            if (f_hStrFuncnName == null || f_hStrMessage == null)
                return;

            hStrLogString = string.Empty;
            hStrLogString = string.Format("{0} : {1}", f_hStrFuncnName, f_hStrMessage);
            m_hLogManager.writeLog(LogTypes.LOG_DEBUG, hStrLogString);
        }




        /// <summary>
        /// Update headset name from HID model name
        /// </summary>
        /// <param name="f_hStrUsbModel">HID model name </param>
        void updateUsbHeadsetsName(string f_hStrUsbModel)
        {
            int nCount;
            nCount = 0;
            int nIndex;
            CHeadsetInfo hHeadset = null;

            foreach (CHeadsetInfo hInfo in m_hlstHSList)
            {
                hHeadset = hInfo;
                // The model comparison ignores case, while the name given is the passed-in string
                // exactly as written. With three matching headsets the names are "X", "X (2)", "X
                // (3)".
                if (0 == Convert.ToInt32(String.Compare(hHeadset.m_hStrModel, f_hStrUsbModel, true)))
                {
                    if (nCount == 0)
                    {
                        hHeadset.m_hStrHSName = f_hStrUsbModel;
                        ++nCount;
                        continue;
                    }
                    // The counter goes up before it is used, so numbering starts at 2 for the
                    // second match and the first one keeps the plain name.
                    ++nCount;
                    nIndex = nCount;
                    hHeadset.m_hStrHSName = f_hStrUsbModel + " (" + nIndex.ToString() + ")";
                }
            }
        }

        /// <summary>
        /// Check if the headset in upgrade mode is present in the upgratable list
        /// </summary>
        /// <returns>true if the update mode model is present; otherwise false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        bool isDFUDummyHSPresent()
        {
            CHeadsetInfo hHeadset = null;
            //check if the DFU device is present in the Headset list.
            foreach (CHeadsetInfo hInfo in m_hlstHSList)
            {
                hHeadset = hInfo;
                // This comparison is case-sensitive and ordinal by culture, unlike the
                // case-insensitive model matching in updateUsbHeadsetsName.
                if (0 == String.Compare(hHeadset.m_hStrModel, CAppUpdateStrings.PELTEZA_DEVICE_IN_DFU_MODE_STRING))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Add device path address to the list
        /// </summary>
        /// <param name="f_pcDevicePath">device path</param>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe bool addDevicePathAddress(char* f_pcDevicePath)
        {

            bool boIsItemToAdd;
            string hStrDevicePathAddr;
            string hStrExistingDPath;

            boIsItemToAdd = true;
            hStrDevicePathAddr = string.Empty;
            // Two device paths that reduce to the same address count as the same device.
            getDevicePathAddress(f_pcDevicePath, ref hStrDevicePathAddr);

            foreach (string hStrExisitingDevPath in m_hlstDevPathAddresses)
            {
                hStrExistingDPath = hStrExisitingDevPath;
                if (hStrDevicePathAddr == hStrExistingDPath)
                {
                    boIsItemToAdd = false;
                    break;
                }
            }
            // Returns true only when the address was new and has just been added; false means a
            // duplicate.
            if (boIsItemToAdd)
                m_hlstDevPathAddresses.Add(hStrDevicePathAddr);
            return boIsItemToAdd;
        }
        #endregion
        

        #region inherited from form class
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Size = new System.Drawing.Size(300, 300);
            this.Text = "PeltezaUsbHidAdapter";
            this.Padding = new System.Windows.Forms.Padding(0);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

        /// <summary>
        /// remove device path address from the list
        /// </summary>
        /// <param name="f_pcDevicePath">device path to be removed</param>
        unsafe void removeDevicePathAddress(char* f_pcDevicePath)
        {

            string hStrDevicePathAddr;
            string hStrExistingDPath;
            hStrExistingDPath = null;
            hStrDevicePathAddr = string.Empty;
            getDevicePathAddress(f_pcDevicePath, ref hStrDevicePathAddr);

            foreach (string hStrExisitingDevPath in m_hlstDevPathAddresses)
            {
                hStrExistingDPath = hStrExisitingDevPath;
                if (hStrDevicePathAddr == hStrExistingDPath)
                {
                    // Removing during the foreach is only allowed because the loop breaks right
                    // away; continuing after Remove would throw on the next iteration.
                    m_hlstDevPathAddresses.Remove(hStrExistingDPath);
                    break;
                }
            }
        }
    }
}
