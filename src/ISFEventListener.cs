/*
 * Declares callbacks for a listener of softphone and call events, method-tagged messages and
 * headset status, plus accessors for do-not-disturb state, the last held call ID and the call
 * count.
 */
using System;
using ZaldaLin;




  public interface ISFEventListener {
    void handleSFEvents(SFEvents f_eSFEvent, String f_hStrSoftPhone);
    void insertAzureTableData(Boolean f_boExpEnabled, String f_hStrMethodName, String f_hStrMessage);
    void setHSStatusOnActiveDeviceChanged(int f_hboHSStaus);
    void handleCallEvents(SFCallEvents f_eCallEvent, SeldeTo.ICall f_hCallObject);
    void setDNDStatus(Boolean f_bDNDStatus);
    Boolean getDNDStatus();
    void SaveLastHeldCallID(int callId);
    int getCallCount();

  };
