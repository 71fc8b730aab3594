using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ZaldaLin;
using PelteZaHSDefines;
using SeldeTo;
using ZensaBex;

/// <summary>
/// The application's event handlers: headset, softphone, call, update and SDK events.
/// </summary>
internal partial class CAppManager
{
    public bool handleHSEvents(HSEvents f_eHSEvent, object f_hObjHeadset)
    {
        return false;
    }


    public void handleSFEvents(SFEvents f_eSFEvent, string f_hStrSoftPhone)
    {
    }

    public void handleCallEvents(SFCallEvents f_eCallEvent, ICall f_hCallObject)
    {
    }






    [return: MarshalAs(UnmanagedType.U1)]
    public bool handleAUEvents(AUEvents f_eAUEvent)
    {
        return false;
    }

    public void handleSDKEvents(SDKEvents f_eSDKEvent, int f_nSFID)
    {
    }

    public void setSoftphoneCapabilities(int f_nSFID, int f_nSFCaps)
    {
    }

    public void CleanUpSFLoginInfoAsSDKRelaunched()
    {
    }



    public int addSoftphoneToList(string f_hStrSoftphone)
    {
        return 0;
    }
}
