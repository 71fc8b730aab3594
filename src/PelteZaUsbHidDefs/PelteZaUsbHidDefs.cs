using System;
using System.Runtime.InteropServices;
using FenveBex;

namespace PelteZaUsbHidDefs
{
    #pragma warning disable 1591

    /// <summary>
    /// Call state of one USB headset. The numbers are what getDefaultHSCurState() hands to the
    /// status server (0 idle, 1 ringing, 2 off hook, 3 outgoing, 4 active), and
    /// changeUSBHSstateForConf() takes 0 and 4.
    /// </summary>
    public enum UsbHeadsetState
    {
        USB_HS_IDLE = 0,
        USB_HS_RINGING = 1,
        USB_HS_OFF_HOOK = 2,
        USB_HS_OUTGOING = 3,
        USB_HS_ACTIVE = 4
    }

    /* ----------- 
        Class      : _HID_INPUT_DATA
        Description: One input button capability of the device and the usages it reported.
     ------------ */
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct _HID_INPUT_DATA
    {
        public ushort UsagePage;
        public ushort LinkCollection;
        public ushort UsageMin;
        public ushort UsageMax;
        public byte ReportID;
        /// <summary>1 when the buttons report a level (on/off control), 0 when they report a toggle.</summary>
        public byte IsAbsolute;
        public uint MaxUsageLength;
        /// <summary>Usages of this capability that were set in the last report interpreted.</summary>
        public ushort* InputData;
        public uint InputDataLength;
        /// <summary>Usages read from the newest report.</summary>
        public ushort* NextInputData;
        public uint NextInputDataLength;
    }

    /* ----------- 
        Class      : _HID_OUTPUT_DATA
        Description: One output capability of the device and the state to write for it.
     ------------ */
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct _HID_OUTPUT_DATA
    {
        /// <summary>1 for a button capability (usage list), 0 for a value capability.</summary>
        public byte IsButtonData;
        public byte ReportID;
        public ushort UsagePage;
        public ushort LinkCollection;
        public ushort UsageMin;
        public ushort UsageMax;
        public uint MaxUsageLength;
        /// <summary>Usages of a button capability that are on.</summary>
        public ushort* OutputData;
        public uint OutputDataLength;
        /// <summary>Usage and value of a value capability.</summary>
        public ushort Usage;
        public uint Value;
        /// <summary>Set when a usage of this capability was set or cleared since the last write.</summary>
        public byte IsDataSet;
    }

    /* ----------- 
        Class      : _HID_FEATURE_DATA
        Description: One feature capability of the device and the state to send for it.
     ------------ */
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct _HID_FEATURE_DATA
    {
        public byte IsButtonData;
        public byte ReportID;
        public ushort UsagePage;
        public ushort LinkCollection;
        public ushort UsageMin;
        public ushort UsageMax;
        public uint MaxUsageLength;
        public ushort* FeatureData;
        public uint FeatureDataLength;
        public ushort Usage;
        public uint Value;
        public byte IsDataSet;
    }

    /* ----------- 
        Class      : _HID_DEVICE
        Description: An opened USB HID headset: handles, report layout, report buffers and the
                     usage state of every capability. Lives in unmanaged memory and is freed
                     by CUsbHidHeadset.closeDeviceHandles().
     ------------ */
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct _HID_DEVICE
    {
        /// <summary>Handle for writes and feature reports; -1 when not open.</summary>
        public int HidDevice;
        /// <summary>Handle opened with FILE_FLAG_OVERLAPPED for the read loop; -1 when not open.</summary>
        public int OverlappedReadHandle;
        /// <summary>Preparsed data (PHIDP_PREPARSED_DATA) as a number; 0 when none.</summary>
        public long Ppd;
        public _HIDP_CAPS Caps;
        public _HIDD_ATTRIBUTES Attributes;
        public byte* InputReportBuffer;
        public _HID_INPUT_DATA* InputData;
        public int InputDataLength;
        /// <summary>The output report is built here, one report ID at a time.</summary>
        public byte* OutputReportBuffer;
        /// <summary>The built output report is copied here and written from here.</summary>
        public byte* TransmitBuffer;
        public _HID_OUTPUT_DATA* OutputData;
        public int OutputDataLength;
        public byte* FeatureReportBuffer;
        public byte* FeatureTransmitBuffer;
        public _HID_FEATURE_DATA* FeatureData;
        public int FeatureDataLength;
        /// <summary>Output and feature value capabilities as read from the device.</summary>
        public _HIDP_VALUE_CAPS* ValueCaps;
        public int ValueCapsLength;
    }

    #pragma warning restore 1591
}
