using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RenneNex;
using RalteRia;
using FenveBex;
using ZaldaLin;
using PelteZaHSDefines;

namespace JalvaVio
{
    /// <summary>
    /// Finding the USB HID headsets: discovery through SetupDi, device arrival and removal
    /// through WM_DEVICECHANGE, and opening each headset found.
    /// </summary>
    public partial class CUsbHidImpl
    {
        #region Constants

        /// <summary>Usage page of a headset's call control collection.</summary>
        private const ushort HID_USAGE_PAGE_TELEPHONY = 0x0B;

        /// <summary>USB string descriptors hold at most 126 characters.</summary>
        private const int HID_STRING_LENGTH = 128;

        #endregion

        #region Private members

        /// <summary>
        /// Headsets opened so far, kept across refreshes of m_hlstHSList so that a refresh reuses
        /// the open device instead of opening it a second time.
        /// </summary>
        List<CHeadsetInfo> m_hlstOpenedHS;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates the lists and registers this window for arrival and removal of HID devices.
        /// </summary>
        private CUsbHidImpl()
        {
            InitializeComponent();
            m_hLogManager = new CLogManager("UsbHidAdapter");
            writeToLog("JalvaVio::CUsbHidImpl::CUsbHidImpl", "Start");

            m_hlstHSList = new List<CHeadsetInfo>();
            m_hlstOpenedHS = new List<CHeadsetInfo>();
            m_hlstModels = new List<string>();
            m_hlstStrVIDSupportedHS = new List<string>();
            m_hlstStrAMSupportedHS = new List<string>();
            m_hlstDevPathAddresses = new List<string>();
            m_hStrFFFFUsageDevicePath = string.Empty;
            m_boCheckUsagePages = false;
            m_boIsVendorDefinedUsageSupported = false;

            m_hDevNotify = registerForDeviceNotification();

            writeToLog("JalvaVio::CUsbHidImpl::CUsbHidImpl", "End");
        }

        #endregion

        #region Device discovery

        /// <summary>
        /// Registers this form's window for WM_DEVICECHANGE of the HID device interface class.
        /// </summary>
        /// <returns>Notification handle, IntPtr.Zero on failure</returns>
        unsafe IntPtr registerForDeviceNotification()
        {
            Guid hHidGuid;
            IntPtr hDevNotify;
            byte* pbFilter = stackalloc byte[64];
            _DEV_BROADCAST_DEVICEINTERFACE_W* pFilter = (_DEV_BROADCAST_DEVICEINTERFACE_W*)pbFilter;

            for (int nIndex = 0; nIndex < 64; ++nIndex)
            {
                pbFilter[nIndex] = 0;
            }

            NativeMethods.HidD_GetHidGuid(out hHidGuid);
            // The size of the native structure, name included, rounded up to 4 bytes (32).
            pFilter->dbcc_size = (uint)((sizeof(_DEV_BROADCAST_DEVICEINTERFACE_W) + 3) & ~3);
            pFilter->dbcc_devicetype = _DBT_DEVTYP.DBT_DEVTYP_DEVICEINTERFACE;
            pFilter->dbcc_classguid = hHidGuid;

            // Reading Handle creates the window that receives the notifications.
            hDevNotify = NativeMethods.RegisterDeviceNotification(this.Handle, pFilter, NativeMethods.DEVICE_NOTIFY_WINDOW_HANDLE);
            if (IntPtr.Zero == hDevNotify)
            {
                writeToLog("JalvaVio::CUsbHidImpl::registerForDeviceNotification", "RegisterDeviceNotification failed, error " + Marshal.GetLastWin32Error().ToString());
            }
            return hDevNotify;
        }

        /// <summary>
        /// Enumerates the present HID interfaces and fills m_hlstHSList with the headsets among
        /// them. Headsets opened earlier that are no longer present are closed.
        /// </summary>
        /// <returns>false when the HID devices cannot be enumerated</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        bool discoverAllUsbHeadset()
        {
            Guid hHidGuid;
            IntPtr hDevInfoSet;
            _SP_DEVICE_INTERFACE_DATA stInterfaceData;
            string hStrDevicePath;
            uint nIndex;

            writeToLog("JalvaVio::CUsbHidImpl::discoverAllUsbHeadset", "Start");

            NativeMethods.HidD_GetHidGuid(out hHidGuid);
            hDevInfoSet = NativeMethods.SetupDiGetClassDevs(ref hHidGuid, IntPtr.Zero, IntPtr.Zero,
                NativeMethods.DIGCF_PRESENT | NativeMethods.DIGCF_DEVICEINTERFACE);
            if (NativeMethods.INVALID_HANDLE_VALUE == hDevInfoSet)
            {
                writeToLog("JalvaVio::CUsbHidImpl::discoverAllUsbHeadset", "SetupDiGetClassDevs failed, error " + Marshal.GetLastWin32Error().ToString());
                return false;
            }

            // The addresses are rebuilt from what is present now.
            m_hlstDevPathAddresses.Clear();
            try
            {
                for (nIndex = 0; ; ++nIndex)
                {
                    stInterfaceData = new _SP_DEVICE_INTERFACE_DATA();
                    stInterfaceData.cbSize = (uint)Marshal.SizeOf(typeof(_SP_DEVICE_INTERFACE_DATA));
                    if (!NativeMethods.SetupDiEnumDeviceInterfaces(hDevInfoSet, IntPtr.Zero, ref hHidGuid, nIndex, ref stInterfaceData))
                    {
                        break;
                    }

                    hStrDevicePath = getInterfaceDevicePath(hDevInfoSet, ref stInterfaceData);
                    if (string.IsNullOrEmpty(hStrDevicePath))
                    {
                        continue;
                    }
                    addUsbHeadset(hStrDevicePath);
                }
            }
            finally
            {
                NativeMethods.SetupDiDestroyDeviceInfoList(hDevInfoSet);
            }

            // Headsets that went away without a removal message are closed.
            foreach (CHeadsetInfo hInfo in m_hlstOpenedHS.ToArray())
            {
                if (!m_hlstHSList.Contains(hInfo))
                {
                    m_hlstOpenedHS.Remove(hInfo);
                    closeUsbHeadset(hInfo);
                }
            }

            writeToLog("JalvaVio::CUsbHidImpl::discoverAllUsbHeadset", "Headsets found: " + m_hlstHSList.Count.ToString());
            writeToLog("JalvaVio::CUsbHidImpl::discoverAllUsbHeadset", "End");
            return true;
        }

        /// <summary>
        /// Reads the device path of one enumerated interface.
        /// </summary>
        internal static string getInterfaceDevicePath(IntPtr f_hDevInfoSet, ref _SP_DEVICE_INTERFACE_DATA f_stInterfaceData)
        {
            uint nRequiredSize;
            IntPtr pDetailData;
            string hStrDevicePath = null;

            // The first call only asks for the size of the detail data.
            NativeMethods.SetupDiGetDeviceInterfaceDetail(f_hDevInfoSet, ref f_stInterfaceData, IntPtr.Zero, 0, out nRequiredSize, IntPtr.Zero);
            if (nRequiredSize <= 4)
            {
                return null;
            }

            pDetailData = Marshal.AllocHGlobal((int)nRequiredSize);
            try
            {
                // cbSize is the size of the fixed part of SP_DEVICE_INTERFACE_DETAIL_DATA_W: 8 in a
                // 64-bit process, 6 in a 32-bit one. The path follows cbSize at offset 4.
                Marshal.WriteInt32(pDetailData, (8 == IntPtr.Size) ? 8 : 6);
                if (NativeMethods.SetupDiGetDeviceInterfaceDetail(f_hDevInfoSet, ref f_stInterfaceData, pDetailData, nRequiredSize, out nRequiredSize, IntPtr.Zero))
                {
                    hStrDevicePath = Marshal.PtrToStringUni(IntPtr.Add(pDetailData, 4));
                }
            }
            finally
            {
                Marshal.FreeHGlobal(pDetailData);
            }
            return hStrDevicePath;
        }

        /// <summary>
        /// Lists the HID collection at the path when it is a headset: the telephony collection of
        /// a supported headset (by VID or model; any vendor once usage page checking is on), or a
        /// device in firmware update mode. One entry per physical device.
        /// </summary>
        /// <returns>The listed headset, null when the collection is not one</returns>
        unsafe CHeadsetInfo addUsbHeadset(string f_hStrDevicePath)
        {
            ushort wVID;
            ushort wPID;
            ushort wUsagePage;
            ushort wUsage;
            string hStrProduct;
            string hStrDevicePath;
            CHeadsetInfo hHSInfo;
            bool boIsNewDevice;

            // Device paths are case-insensitive; the arrival message and SetupDi spell them differently.
            hStrDevicePath = f_hStrDevicePath.ToLowerInvariant();

            if (!readDeviceRecord(hStrDevicePath, out wVID, out wPID, out wUsagePage, out wUsage, out hStrProduct))
            {
                return null;
            }

            if (isDFUDevice(hStrDevicePath, wVID, wPID, hStrProduct))
            {
                if (isDFUDummyHSPresent())
                {
                    return null;
                }
                hStrProduct = CAppUpdateStrings.PELTEZA_DEVICE_IN_DFU_MODE_STRING;
            }
            else if (!isSupportedHeadset(wVID, wUsagePage, hStrProduct))
            {
                return null;
            }

            fixed (char* pcDevicePath = hStrDevicePath)
            {
                boIsNewDevice = addDevicePathAddress(pcDevicePath);
            }
            if (!boIsNewDevice)
            {
                writeToLog("JalvaVio::CUsbHidImpl::addUsbHeadset", "Device already listed: " + hStrDevicePath);
                return null;
            }

            hHSInfo = null;
            foreach (CHeadsetInfo hInfo in m_hlstOpenedHS)
            {
                if (0 == String.Compare(hInfo.m_hStrUSBHSPath, hStrDevicePath, true))
                {
                    hHSInfo = hInfo;
                    break;
                }
            }

            if (null == hHSInfo)
            {
                hHSInfo = openUsbHeadset(hStrDevicePath, hStrProduct);
                m_hlstOpenedHS.Add(hHSInfo);
            }
            else
            {
                hHSInfo.m_hHeadset.setEventListener(m_hEventListener);
            }

            m_hlstHSList.Add(hHSInfo);
            updateUsbHeadsetsName(hHSInfo.m_hStrModel);

            writeToLog("JalvaVio::CUsbHidImpl::addUsbHeadset", string.Format("Headset '{0}' VID {1:X4} PID {2:X4} : {3}", hStrProduct, wVID, wPID, hStrDevicePath));
            return hHSInfo;
        }

        /// <summary>
        /// Opens the headset and makes its record.
        /// </summary>
        CHeadsetInfo openUsbHeadset(string f_hStrDevicePath, string f_hStrModel)
        {
            CHeadsetInfo hHSInfo;
            CUsbHidHeadset hHeadset;

            hHSInfo = new CHeadsetInfo();
            hHSInfo.m_boIsUsb = true;
            hHSInfo.m_boIsConnected = true;
            hHSInfo.m_hStrUSBHSPath = f_hStrDevicePath;
            hHSInfo.m_hStrModel = f_hStrModel;
            hHSInfo.m_hStrHSName = f_hStrModel;

            hHeadset = new CUsbHidHeadset(hHSInfo);
            hHeadset.setEventListener(m_hEventListener);
            if (isAudioModeSupported(f_hStrModel))
            {
                hHeadset.setAudioModeSupported();
            }
            hHSInfo.m_hHeadset = hHeadset;

            return hHSInfo;
        }

        /// <summary>
        /// Closes the device of a headset that is gone.
        /// </summary>
        void closeUsbHeadset(CHeadsetInfo f_hHSInfo)
        {
            IDisposable hHeadset;

            writeToLog("JalvaVio::CUsbHidImpl::closeUsbHeadset", f_hHSInfo.m_hStrUSBHSPath);
            f_hHSInfo.m_boIsConnected = false;
            hHeadset = f_hHSInfo.m_hHeadset as IDisposable;
            if (null != hHeadset)
            {
                hHeadset.Dispose();
            }
        }

        /// <summary>
        /// Opens the device at the path only to query it: vendor and product ID, usage page and
        /// usage of the top level collection, product string.
        /// </summary>
        /// <returns>false when the device cannot be opened or queried</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe bool readDeviceRecord(string f_hStrDevicePath, out ushort f_wVID, out ushort f_wPID,
                                     out ushort f_wUsagePage, out ushort f_wUsage, out string f_hStrProduct)
        {
            IntPtr hDevice;
            IntPtr pPpd;
            _HIDD_ATTRIBUTES stAttributes;
            _HIDP_CAPS stCaps;
            char* pcProduct = stackalloc char[HID_STRING_LENGTH];
            bool boRetVal = false;

            f_wVID = 0;
            f_wPID = 0;
            f_wUsagePage = 0;
            f_wUsage = 0;
            f_hStrProduct = string.Empty;

            // No access rights are asked for, so devices the system holds open (keyboards, mice)
            // can be queried as well.
            hDevice = NativeMethods.CreateFile(f_hStrDevicePath, 0, NativeMethods.FILE_SHARE_READ | NativeMethods.FILE_SHARE_WRITE,
                IntPtr.Zero, NativeMethods.OPEN_EXISTING, 0, IntPtr.Zero);
            if (NativeMethods.INVALID_HANDLE_VALUE == hDevice)
            {
                writeToLog("JalvaVio::CUsbHidImpl::readDeviceRecord", "CreateFile failed, error " + Marshal.GetLastWin32Error().ToString() + " : " + f_hStrDevicePath);
                return false;
            }

            try
            {
                stAttributes = new _HIDD_ATTRIBUTES();
                stAttributes.Size = (uint)sizeof(_HIDD_ATTRIBUTES);
                if (0 == NativeMethods.HidD_GetAttributes(hDevice, ref stAttributes))
                {
                    return false;
                }
                f_wVID = stAttributes.VendorID;
                f_wPID = stAttributes.ProductID;

                if (0 != NativeMethods.HidD_GetPreparsedData(hDevice, out pPpd))
                {
                    if (NativeMethods.HIDP_STATUS_SUCCESS == NativeMethods.HidP_GetCaps(pPpd, out stCaps))
                    {
                        f_wUsagePage = stCaps.UsagePage;
                        f_wUsage = stCaps.Usage;
                    }
                    NativeMethods.HidD_FreePreparsedData(pPpd);
                }

                for (int nIndex = 0; nIndex < HID_STRING_LENGTH; ++nIndex)
                {
                    pcProduct[nIndex] = '\0';
                }
                if (0 != NativeMethods.HidD_GetProductString(hDevice, pcProduct, (uint)((HID_STRING_LENGTH - 1) * sizeof(char))))
                {
                    f_hStrProduct = new string(pcProduct).Trim();
                }
                boRetVal = true;
            }
            finally
            {
                NativeMethods.CloseHandle(hDevice);
            }
            return boRetVal;
        }

        /// <summary>
        /// A headset is the telephony collection of a device whose VID or model is supported; with
        /// usage page checking enabled, the telephony collection of any device.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool isSupportedHeadset(ushort f_wVID, ushort f_wUsagePage, string f_hStrProduct)
        {
            if (HID_USAGE_PAGE_TELEPHONY != f_wUsagePage)
            {
                return false;
            }
            if (isSupportedVID(f_wVID) || isSupportedModel(f_hStrProduct))
            {
                return true;
            }
            return m_boCheckUsagePages;
        }

        /// <summary>
        /// Supported VIDs are hexadecimal strings, with or without "0x" ("0x1395").
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool isSupportedVID(ushort f_wVID)
        {
            if (null == m_hlstStrVIDSupportedHS)
            {
                return false;
            }
            foreach (string hStrVID in m_hlstStrVIDSupportedHS)
            {
                if (f_wVID == parseHexId(hStrVID))
                {
                    return true;
                }
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        bool isSupportedModel(string f_hStrProduct)
        {
            return isModelInList(m_hlstModels, f_hStrProduct);
        }

        /// <summary>
        /// Audio mode is on for the models in the list the application set.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool isAudioModeSupported(string f_hStrModel)
        {
            return isModelInList(m_hlstStrAMSupportedHS, f_hStrModel);
        }

        /// <summary>
        /// Whether the model is in the list, compared without case and surrounding blanks.
        /// </summary>
        static bool isModelInList(List<string> f_hlstModels, string f_hStrModel)
        {
            if (null == f_hlstModels || string.IsNullOrEmpty(f_hStrModel))
            {
                return false;
            }
            foreach (string hStrModel in f_hlstModels)
            {
                if (null != hStrModel && 0 == String.Compare(hStrModel.Trim(), f_hStrModel, true))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A device in firmware update mode shows by its product string, its path or its VID and PID.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool isDFUDevice(string f_hStrDevicePath, ushort f_wVID, ushort f_wPID, string f_hStrProduct)
        {
            if (0 == String.Compare(f_hStrProduct, CAppUpdateStrings.PELTEZA_DEVICE_IN_DFU_MODE_STRING))
            {
                return true;
            }
            if (f_hStrDevicePath.StartsWith(CAppUpdateStrings.PELTEZA_DEVICE_IN_DFU_MODE_PATH, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return (f_wVID == parseHexId(CAppUpdateStrings.PELTEZA_DEVICE_IN_DFU_MODE_VID))
                && (f_wPID == parseHexId(CAppUpdateStrings.PELTEZA_DEVICE_IN_DFU_MODE_PID));
        }

        /// <summary>
        /// Parses "0x1395" or "1395" as hexadecimal; -1 when it is not a 16-bit number.
        /// </summary>
        static int parseHexId(string f_hStrId)
        {
            ushort wId;
            string hStrId;
            if (null == f_hStrId)
            {
                return -1;
            }
            hStrId = f_hStrId.Trim();
            if (hStrId.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                hStrId = hStrId.Substring(2);
            }
            if (!ushort.TryParse(hStrId, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out wId))
            {
                return -1;
            }
            return wId;
        }

        #endregion

        #region Device change

        /// <summary>
        /// Handles WM_DEVICECHANGE: a headset that arrives is opened, listed and reported as
        /// connected; a listed headset that is removed is reported as disconnected and closed.
        /// </summary>
        unsafe void onDeviceChange(ref Message f_mMsg)
        {
            char* pcDevicePath;
            string hStrDevicePath;
            int nEvent;
            CHeadsetInfo hHSInfo;

            nEvent = (int)f_mMsg.WParam.ToInt64();
            if ((int)_DBT_EVENT.DBT_DEVICEARRIVAL != nEvent && (int)_DBT_EVENT.DBT_DEVICEREMOVECOMPLETE != nEvent)
            {
                return;
            }

            pcDevicePath = getDevicePath(ref f_mMsg);
            if (null == pcDevicePath)
            {
                return;
            }
            hStrDevicePath = new string(pcDevicePath).ToLowerInvariant();
            writeToLog("JalvaVio::CUsbHidImpl::onDeviceChange", nEvent.ToString("X4") + " : " + hStrDevicePath);

            if ((int)_DBT_EVENT.DBT_DEVICEARRIVAL == nEvent)
            {
                hHSInfo = addUsbHeadset(hStrDevicePath);
                if (null != hHSInfo)
                {
                    sendEvent(HSEvents.ADAPTER_HFP_CONNECTED, hHSInfo);
                }
                return;
            }

            hHSInfo = null;
            foreach (CHeadsetInfo hInfo in m_hlstOpenedHS)
            {
                if (0 == String.Compare(hInfo.m_hStrUSBHSPath, hStrDevicePath, true))
                {
                    hHSInfo = hInfo;
                    break;
                }
            }
            if (null == hHSInfo)
            {
                // Another collection of a headset, or no headset at all.
                return;
            }

            removeDevicePathAddress(pcDevicePath);
            m_hlstHSList.Remove(hHSInfo);
            m_hlstOpenedHS.Remove(hHSInfo);
            updateUsbHeadsetsName(hHSInfo.m_hStrModel);
            hHSInfo.m_boIsConnected = false;

            // The listener sees the record while its headset object still exists; the device is closed after.
            sendEvent(HSEvents.ADAPTER_HFP_DISCONNECTED, hHSInfo);
            closeUsbHeadset(hHSInfo);
        }

        /// <summary>
        /// Reduces a device path to the address of the physical device, so that the collections
        /// of one device count once: "\\?\hid#vid_1395&amp;pid_0025&amp;mi_03&amp;col02#8&amp;2d1e8a2&amp;0&amp;0001#{guid}"
        /// gives "vid_1395&amp;pid_0025&amp;mi_03#8&amp;2d1e8a2&amp;0".
        /// </summary>
        unsafe void getDevicePathAddress(char* f_pcDevicePath, ref string f_hStrDevicePathAddress)
        {
            string hStrPath;
            string[] ahStrParts;
            string hStrIds;
            string hStrInstance;
            int nIndex;

            if (null == f_pcDevicePath)
            {
                f_hStrDevicePathAddress = string.Empty;
                return;
            }

            hStrPath = new string(f_pcDevicePath).ToLowerInvariant();
            ahStrParts = hStrPath.Split('#');
            if (ahStrParts.Length < 3)
            {
                f_hStrDevicePathAddress = hStrPath;
                return;
            }

            hStrIds = ahStrParts[1];
            nIndex = hStrIds.IndexOf("&col");
            if (nIndex >= 0)
            {
                hStrIds = hStrIds.Substring(0, nIndex);
            }

            hStrInstance = ahStrParts[2];
            nIndex = hStrInstance.LastIndexOf('&');
            if (nIndex > 0)
            {
                hStrInstance = hStrInstance.Substring(0, nIndex);
            }

            f_hStrDevicePathAddress = hStrIds + "#" + hStrInstance;
        }

        /// <summary>
        /// Sends a stack event (headset connected or disconnected) with the headset record.
        /// </summary>
        void sendEvent(HSEvents f_eHSEvent, CHeadsetInfo f_hHSInfo)
        {
            writeToLog("JalvaVio::CUsbHidImpl::sendEvent", f_eHSEvent.ToString() + " : " + f_hHSInfo.m_hStrUSBHSPath);
            if (null != m_hEventListener)
            {
                m_hEventListener.handleHSEvents(f_eHSEvent, f_hHSInfo);
            }
        }

        #endregion
    }
}
