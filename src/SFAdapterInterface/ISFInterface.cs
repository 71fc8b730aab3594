/*
 * Declares a softphone adapter's call-control, mute, hook and audio operations, most returning a
 * Boolean result.
 */
using System;
using ZaldaLin;

namespace SFAdapterInterface
{
  public interface ISFInterface {
      
      Boolean dial();
      /// <summary>
      /// Taking the redial user by ref lets an implementation read and overwrite the caller's
      /// string.
      /// </summary>
      Boolean redial(ref string f_StrRedialUser);
      Boolean disconnect();
      Boolean connect();
      Boolean muteCall(Boolean f_bMuteStatus);
      String getID();
      Boolean setAudioInOut(String f_hStrAudioIn, String f_hStrAudioOut);
      SF_ERROR getLastError();
      Boolean offHook();
      Boolean onHook();
      Boolean getMuteStatus();
      Boolean isSupportedSoftphone();
      Int32 getVendorSoftphoneID();
      void setCapabilities(Int32 f_nSFCaps);
      Boolean isRedialNotSupported();
  };
}
