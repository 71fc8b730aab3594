using System.Collections.Generic;
using RenneNex;

namespace HSStackInterface
{
    /// <summary>
    /// Stack Interface.
    /// </summary>
    /// 
    public interface IStackInterface
    {
        /// <summary>
        /// To get the list of paired headsets.
        /// </summary>
        /// <param name="f_hlstHSList"></param>
        /// <returns>1/0</returns>
        int getDiscoveredHeadsetList(List<CHeadsetInfo> f_hlstHSList);
        /// <summary>
        /// Methos to connect the headset
        /// </summary>
        /// <param name="f_hHeadset">CHeadSetInfo - Headset Information</param>
        /// <returns>1/0</returns>
        int connectHeadset(CHeadsetInfo f_hHeadset);
         /// <summary>
        /// Method to disconnect the headset.
        /// </summary>
        /// <returns>1/0</returns>
         int disconnectHeadset();

         /// <summary>
        /// Method to discover the headsets
        /// </summary>
        /// <returns>1/0</returns>
         int discoverHeadset();

         /// <summary>
        /// Method to get the headset name based on the band address.
        /// </summary>
        /// <param name="f_hbBDAddress"></param>
        /// <returns>1/0</returns>
        /// 
         int getName(byte[] f_hbBDAddress);

        /// <summary>
        /// Method to pair the Headsets.
        /// </summary>
        /// <param name="f_hHeadset"></param>
        /// <returns>1/0</returns>
         int pairHeadset(CHeadsetInfo f_hHeadset);

         /// <summary>
        /// Method to unpair the Headsets.
        /// </summary>
        /// <param name="f_hHeadset"></param>
        /// <returns>1/0</returns>
         int unpairHeadset(CHeadsetInfo f_hHeadset);
         /// <summary>
         /// Method to gte the Paired Headset list.
         /// </summary>
         /// <param name="f_hlstHSList"></param>
         /// <returns>1/0</returns>
         int getPairedHeadsetList(List<CHeadsetInfo> f_hlstHSList);

         /// <summary>
         /// Method to verify the stack stack is running or good.
         /// </summary>
         /// <returns></returns>
         int isHostDevicePresent();
         /// <summary>
         /// Method to set the event listner
         /// </summary>
         /// <param name="f_hEventListener"></param>
         void setEventListener(IHSEventListener f_hEventListener);

         /// <summary>
         /// Method to pass the supportable device modelss.
        /// </summary>
        /// <param name="f_hlstModels"></param>
        void setSupportedModels(List<string> f_hlstModels);

         /// <summary>
         /// Method to set the bluetooth passkey, applicable only for BC01 device.
         /// </summary>
         /// <param name="f_hStrBTPasskey"></param>
         void setBluetoothPasskey(string f_hStrBTPasskey);

         /// <summary>
        /// Method to pass VID that need to be verified as headset device
        /// </summary>
        /// <param name="f_hlstStrVIDSupportedHS"></param>
        void setSupportedHSVID(List<string> f_hlstStrVIDSupportedHS);

        //---Added for Headset UP and Usage changes---
        /// <summary>
        /// Called to detect whether headset has up and usage to ignore their input report
        /// </summary>
        void enableCheckForUSBUsagePages();
        /// <summary>
        /// Like setSupportedModels and setSupportedHSVID, this hands the stack a list of strings.
        /// IHSInterface.setAudioModeSupported takes no argument, so which models get audio mode is
        /// chosen through this list. The signature does not rule out a null or empty list, and the
        /// implementation decides what either means.
        /// </summary>
        void setAudioModeSupportedDevices(List<string> f_hlstStrHSModels);
    }
}
