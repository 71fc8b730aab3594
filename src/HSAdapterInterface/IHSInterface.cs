using System;
using RenneNex;

namespace HSAdapterInterface
{
    /// <summary>
    /// Class defines the adpater for headset functionalities.
    /// </summary>
    public interface IHSInterface
    {
        /// <summary>
        /// Sets or resets the mute status of headset.
        /// </summary>
        /// <param name="f_bMuteStatus">Mute Status.</param>
        /// <returns>1/0.</returns>
        int mute(bool f_bMuteStatus);
        ///
        /// <summary>
        /// This method is used to notify the GUI/SDK interface that an outgoing call has been initiated.
        /// </summary>
        /// <returns>1/0</returns> sucess/failure.
        int outGoingCall();
       
        /// <summary>
        /// Unlike holdCall, this takes the number of calls on hold. An interface keeps no state, so
        /// the caller must supply the count it tracks. The int result follows the 1/0
        /// success/failure convention documented on the other call-state methods.
        /// </summary>
        int unHoldCall(int f_nHoldCallCount);

        /// <summary>
        /// The conference state is a plain int, so its valid values come from an agreement between
        /// caller and implementation, not from the signature. There is no return value, so a
        /// failure is never reported back.
        /// </summary>
        void changeUSBHSstateForConf(int f_nConfState);

        /// <summary>
        /// This method is used to notify the GUI/SDK interface that call On Hold
        /// </summary>
        /// <returns>1/0</returns>
        int holdCall();

        /// <summary>
        /// This method is used to notify the GUI/SDK interface that an incoming call has been initiated.
        /// </summary>
        /// <returns>1/0</returns>
        int inComingCall();

        /// <summary>
        /// 
        /// This method is used to notify the GUI/SDK interface that an incoming call has been initiated.
        /// </summary>
        /// <returns></returns>
        int inComingDNDCall();

        /// <summary>
        /// This method is used to notify the GUI/SDK interface that the call has been ended.
        /// </summary>
        /// <returns></returns>
        ///
        int endCall();

        /// <summary>
        /// This method is used to iscallOnHoldEnded the GUI/SDK interface that the active call has ended when another call is ringing.
        /// </summary>
        /// <returns></returns>
        ///
        int endCallWhenAnotherRinging();

        /// <summary>
        /// This method is used to iscallOnHoldEnded the GUI/SDK interface that the active call has ended when another call is on hold
        /// </summary>
        /// <returns></returns>
        ///
        int endActiveWhenCallOnHold();
        ///

        /// <summary>
        /// This method is used to iscallOnHoldEnded the GUI/SDK interface that the call on hold has ended.
        /// </summary>
        /// <returns></returns>
        ///
        int callOnHoldEnded();
        ///

        /// <summary>
        /// This method is used to iscallOnHoldEnded the GUI/SDK interface that the call which was in hold is being swapped now
        /// </summary>
        /// <returns></returns>
        ///
        int acceptIncomingButEndActive();

        /// <summary>
        /// This method is used to iscallOnHoldEnded the GUI/SDK interface that the call is being swapped now
        /// </summary>
        /// <returns></returns>
        ///
        int acceptIncomingAndHoldActive();
        
        /// <summary>
        /// This method is used to iscallOnHoldEnded the GUI/SDK interface that the 
        /// </summary>
        /// <returns></returns>
        ///
        int swapActiveAndHeldCall();
        
        /// <summary>
        /// This method is used to iscallOnHoldEnded the GUI/SDK interface that the call which was in hold should become active
        /// </summary>
        /// <returns></returns>
        ///
        int activateHeldCallWhenSwapping();

        /// <summary>
        /// This method is used to notify the GUI/SDK interface that an incoming call was rejected.
        /// </summary>
        /// <returns></returns>
        /// 
        int rejectCall();

        /// <summary>
        /// This method is used to notify the GUI/SDK interface that an incoming call was accepted.
        /// </summary>
        /// <returns></returns>
        /// 
        int acceptIncomingCall();


        /// <summary>
        /// Sets the device state for the call.
        /// </summary>
        /// <param name="f_boMuteState">Mute State.</param>
        /// <param name="f_boHoldState">Hold State.</param>
        /// <param name="f_boRingState">Ring State.</param>
        /// <param name="f_boActiveState">Active State.</param>
        /// <param name="f_boSetToIdleState">Idle State.</param>
        void setDeviceState(bool f_boMuteState, bool f_boHoldState, bool f_boRingState, bool f_boActiveState, bool f_boSetToIdleState);

        /// <summary>
        /// change this device active state as default.
        /// </summary>
        /// <param name="f_boActiveStatus"> Device active status.</param>
        /// 
        void setThisDeviceAsActive(bool f_boActiveStatus);

        /// <summary>
        /// provide this device status as active or not.
        /// </summary>
        /// <returns>1/false </returns>
        bool getThisDeviceState();

        /// <summary>
        /// Is this is the  capricorn device.
        /// </summary>
        /// <returns>1/0.</returns>
        bool isCapricornDevice();

        /// <summary>
        /// Checks if this instance is the Capricorn device.
        /// </summary>
        /// <returns>1/false </returns>
        bool isThisCapricornDevice();

        /// <summary>
        ///  This method is used to notify the GUI/SDK interface that an outgoing call was accepted.
        /// </summary>
        /// <returns></returns>
        int acceptOutgoingCall();

        /// <summary>
        /// Set the volume level of headset.
        /// </summary>
        /// <param name="f_bLevel"> Volume level.</param>
        /// <returns>1/0</returns>
        int setVolume(byte f_bLevel);

        /// <summary>
        /// Gets the volume of the headset.
        /// </summary>
        /// <param name="f_hbLevel"></param>
        /// <returns>1/0</returns>
        int getVolume(ValueType f_hbLevel);
        /// <summary>
        ///  Checks if the headset state is Idle or not.
        /// </summary>
        /// <returns></returns>
        bool isHeadsetIdle();

        /// <summary>
        ///  Sets the listener interface.
        /// </summary>
        /// <param name="f_hEventListener">Implemented Event Listener interface.</param>
        /// <returns>1/0</returns>
         void setEventListener(IHSEventListener f_hEventListener);


        /// <summary>
        /// Audio link methods return bool, not the int 1/0 of the call-state methods, so callers
        /// must not compare their results against 1.
        /// </summary>
        bool createAudioLink();
        /// <summary>
        /// Reports the result as a bool, like createAudioLink.
        /// </summary>
        bool removeAudioLink();

        /// <summary>
        /// To call when SIPCommuniactor does not have any call to end the call to remove headset audio path
        /// Used for USB headset
        /// </summary>
        /// <returns>true or false</returns>
        bool onHook();

        /// <summary>
        /// To call when SIPCommuniactor has holded the active call and if there is no incoming call remove the headset's audio path
        /// Used for USB headset
        /// </summary>
        /// <returns>true or false</returns>
        bool onHookWhenCallOnHold();

        //---Added for Headset UP and Usage changes---
        /// <summary>
        /// Called to set Call Control state if headset supports
        /// </summary>
        void setCallControlState(bool f_boCallControlState);
        /// <summary>
        /// Called to detect whether headset has up and usage to ignore their input report
        /// </summary>
        void setIgnoreInputReportState(bool f_boIgnoreState);
        /// <summary>
        /// Takes no value, so it can only switch audio mode on. Nothing in this interface switches
        /// it off again.
        /// </summary>
        void setAudioModeSupported();
        /// <summary>
        /// Despite the prefix, the parameter is an int, so any usage-page value can be passed, not
        /// only 0 or 1.
        /// </summary>
        void setPrimaryUsagePageforHeadset(int f_nVendorDefinedSupport);

        /// <summary>
        /// Called to get Tue/False value for device vendor defined support
        /// </summary>
        bool isDeviceVendorDefinedUsageSupported();

         /// <summary>
         /// Returns the current state as an int, separate from the bool answers of
         /// getThisDeviceState and isHeadsetIdle. Callers need the implementation's meaning for
         /// each value.
         /// </summary>
         int getDefaultHSCurState();

    }
}
