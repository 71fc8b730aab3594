using System;
using System.Runtime.InteropServices;
using FenveBex;

namespace FeatureUpdate
{
    public partial class CFeatureUpdateImpl
    {
        /// <summary>
        /// Vendor ID of the feature-capable (firmware updatable) headsets.
        /// </summary>
        public const ushort FEATURE_DEVICE_VID = 0x1395;

        /// <summary>
        /// Looks among the present HID devices for one of the vendor's headsets and reports it to
        /// the listener as present (or absent when none is found).
        /// </summary>
        /// <returns>true when such a headset is present</returns>
        public unsafe bool findDevice()
        {
            Guid hHidGuid;
            IntPtr hDevInfoSet;
            _SP_DEVICE_INTERFACE_DATA stInterfaceData;
            uint nIndex;
            uint unVIDPID = 0;
            uint unHandle = 0;

            NativeMethods.HidD_GetHidGuid(out hHidGuid);
            hDevInfoSet = NativeMethods.SetupDiGetClassDevs(ref hHidGuid, IntPtr.Zero, IntPtr.Zero,
                NativeMethods.DIGCF_PRESENT | NativeMethods.DIGCF_DEVICEINTERFACE);
            if (NativeMethods.INVALID_HANDLE_VALUE == hDevInfoSet)
            {
                writeToLog("findDevice: SetupDiGetClassDevs failed, error " + Marshal.GetLastWin32Error().ToString());
                return false;
            }

            try
            {
                // Stops at the first interface with the vendor's VID, or when enumeration returns
                // false at the end of the list. unHandle is the 1-based index of that interface;
                // for example, a match at index 2 gives 3, so 0 never names a device.
                for (nIndex = 0; 0 == unVIDPID; ++nIndex)
                {
                    stInterfaceData = new _SP_DEVICE_INTERFACE_DATA();
                    // cbSize must hold the structure size before each enumeration call.
                    stInterfaceData.cbSize = (uint)Marshal.SizeOf(typeof(_SP_DEVICE_INTERFACE_DATA));
                    if (!NativeMethods.SetupDiEnumDeviceInterfaces(hDevInfoSet, IntPtr.Zero, ref hHidGuid, nIndex, ref stInterfaceData))
                    {
                        break;
                    }
                    unVIDPID = readVIDPID(hDevInfoSet, ref stInterfaceData);
                    unHandle = nIndex + 1;
                }
            }
            finally
            {
                // The list is freed even if reading an interface throws.
                NativeMethods.SetupDiDestroyDeviceInfoList(hDevInfoSet);
            }

            if (0 == unVIDPID)
            {
                deviceAbsent(0);
                return false;
            }
            devicePresent(unHandle, unVIDPID);
            return true;
        }

        /// <summary>
        /// VID (high 16 bits) and PID of the interface when it is the vendor's device, else 0.
        /// </summary>
        private unsafe uint readVIDPID(IntPtr f_hDevInfoSet, ref _SP_DEVICE_INTERFACE_DATA f_stInterfaceData)
        {
            string hStrDevicePath = JalvaVio.CUsbHidImpl.getInterfaceDevicePath(f_hDevInfoSet, ref f_stInterfaceData);
            IntPtr hDevice;
            _HIDD_ATTRIBUTES stAttributes;

            if (string.IsNullOrEmpty(hStrDevicePath))
            {
                return 0;
            }

            // Zero desired access is enough for HidD_GetAttributes and lets the open succeed on
            // devices that refuse read or write access.
            hDevice = NativeMethods.CreateFile(hStrDevicePath, 0, NativeMethods.FILE_SHARE_READ | NativeMethods.FILE_SHARE_WRITE,
                IntPtr.Zero, NativeMethods.OPEN_EXISTING, 0, IntPtr.Zero);
            if (NativeMethods.INVALID_HANDLE_VALUE == hDevice)
            {
                return 0;
            }
            try
            {
                stAttributes = new _HIDD_ATTRIBUTES();
                // Size must be set before the call.
                stAttributes.Size = (uint)sizeof(_HIDD_ATTRIBUTES);
                if (0 == NativeMethods.HidD_GetAttributes(hDevice, ref stAttributes) || FEATURE_DEVICE_VID != stAttributes.VendorID)
                {
                    return 0;
                }
                // VID 0x1395 with PID 0x0025 gives 0x13950025. The VID is non-zero, so a match is
                // never 0, which is the caller's not-found value.
                return ((uint)stAttributes.VendorID << 16) | stAttributes.ProductID;
            }
            finally
            {
                // Runs on every path once the open has succeeded.
                NativeMethods.CloseHandle(hDevice);
            }
        }
    }
}
