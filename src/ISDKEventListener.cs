/*
 * Callbacks for SDK notifications: general SDK events, vendor softphone connections, softphone
 * capability flags, and cleanup of login data after an SDK relaunch.
 */
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;

using DorlaVel;
using ZensaBex;

public interface ISDKEventListener
{
    void handleSDKEvents(SDKEvents f_eSDKEvent, int f_nSFID);
    void vendorSoftPhoneConnected(int f_nVSFID, long f_nVSFHandle, [MarshalAs(UnmanagedType.U1)] bool f_IsSDKRelaunched);
    void setSoftphoneCapabilities(int f_nSFID, int f_nSFCaps);
    void CleanUpSFLoginInfoAsSDKRelaunched();

}
