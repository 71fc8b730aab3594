/*
 * Declares operations to accept, reject, end, hold or resume a call and to read its state,
 * direction, softphone ID and time.
 */
using System;
using ZaldaLin;


namespace SeldeTo {
  public interface ICall {
    Boolean acceptCall();
    Boolean acceptCallOnOffHook();
    void holdCallOnOffHook();
    Boolean endCall();
    Boolean rejectCall();
    Boolean setVolume();
    String getSoftphoneID();
    CallState getCallState();
    Boolean holdCall();
    Boolean resumeCall();
    SFCallEvents getCallDirection();
    long getCallTime();
  };
}
