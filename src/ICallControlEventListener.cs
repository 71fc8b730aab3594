/*
 * Declares the calls a call-control component makes back into its owner. These cover headset
 * discovery, listing, connection and deletion, and the default headset and default softphone kept
 * in PDS. They also cover softphone lists, login counts and statuses, language, launch and
 * update-notification options, audio mode, vendor-defined usage checks and UI refresh requests.
 * Implementers supply all behaviour; the interface holds no state and fixes no call order. Boolean
 * parameters and returns are marshalled as one-byte values for interop callers.
 */
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using RenneNex;
using DorlaVel;

interface ICallControlEventListener
{
    System.Collections.Generic.List<RenneNex.CHeadsetInfo> getListOfAttachedHeadsets();
    void beginDiscoveryOfHS();
    /// <summary>
    /// The language comes back through the ref parameter rather than as a return value, unlike
    /// IUIEventListener.getCurrentLanguage.
    /// </summary>
    void getCurrentLanguage(ref string f_hStrLanguage);
    void displayAllUIComponents();
    void updateUIComponentsAsPerConfigFile();
    /// <summary>
    /// Changes arrive as a name-to-value dictionary with untyped object values. The flag separates
    /// a normal apply from one made while resuming from standby.
    /// </summary>
    void applyUIChanges(System.Collections.Generic.IDictionary<string, object> f_hidUIChanges, [MarshalAs(UnmanagedType.U1)] bool f_boNotResumingFromStandby);
    void updateDisableCallControlOptWithAppMgr([MarshalAs(UnmanagedType.U1)] bool f_boDisableCallControl);
    void setThisHeadsetAsDefaultInPDS(string f_hStrHeadset);
    string getDefaultHeadsetFromPDS();
    void notifyDefaultHSChanged();
    void changeDefaultHeadset();
    [return: MarshalAs(UnmanagedType.U1)]
    bool IfAnyCallPresent();
    RenneNex.CHeadsetInfo getConnectedHeadset();
    [return: MarshalAs(UnmanagedType.U1)]
    bool getAppLaunchOption();
    void setPrimaryUsagePageforHeadset(int f_nVendorDefinedSupport);
    [return: MarshalAs(UnmanagedType.U1)]
    bool getNotifyOfUpdateOption();
    string getRedialSoftphone();

    /// <summary>
    /// The logged-in, installed and other softphone lists all use CSoftphoneInfo; only the details
    /// list uses CSoftphoneDetails.
    /// </summary>
    System.Collections.Generic.List<DorlaVel.CSoftphoneInfo> getLoggedInSoftphonesList();

    System.Collections.Generic.List<DorlaVel.CSoftphoneInfo> getInstalledSoftphoneInfoList();
    string getDefaultSoftphoneFromPDS();
    void SetDefaultSoftphoneToPDS(string f_hStrSFID);
    void addLyncToList();
    void removeLyncFromList();
    System.Collections.Generic.List<string> getInstallededSoftphonesList();

    System.Collections.Generic.List<string> getInstallededSoftphoneIdsList();

    System.Collections.Generic.List<DorlaVel.CSoftphoneInfo> getOtherSoftphonesList();
    System.Collections.Generic.List<DorlaVel.CSoftphoneDetails> getSoftphoneDetailsList();


    int getSFLoginCount();
    [return: MarshalAs(UnmanagedType.U1)]
    bool getLoggedInStatusOfOtherSF();
    void setLoggedInStatusOfOtherSF([MarshalAs(UnmanagedType.U1)] bool f_hboLoggedInStatus);
    int getCountOfOtherLoggedInSF();
    void setCountOfOtherLoggedInSF();
    int addSoftphoneToList(string f_hStrSoftphone);
    void refreshSettingsOnUI();
    void updateUIStatusTab();
    void refreshInstalledSFList();
    void showWarningMsgBalloonPopUp();
    void ResetDisableCallControlCheckBoxVal();
    [return: MarshalAs(UnmanagedType.U1)]
    bool changeAudioModeSetting([MarshalAs(UnmanagedType.U1)] bool f_boSetting);
    void completeInitialization();
    void informLanguageChanged(string f_hStrNewLanguage);
    void disconnectDefaultHS();
    [return: MarshalAs(UnmanagedType.U1)]
    bool deleteHeadset(RenneNex.CHeadsetInfo f_hHSToDelete);
    void manuallyCheckForApplicnUpdates();
    [return: MarshalAs(UnmanagedType.U1)]
    bool updateHSImageFile(string f_hStrModel);
    [return: MarshalAs(UnmanagedType.U1)]
    bool isDeviceVendorDefinedUsageSupported();
    [return: MarshalAs(UnmanagedType.U1)]
    bool isThisDeviceVendorDefinedUsageSupported(RenneNex.CHeadsetInfo f_hHeadset);
    void setHSULaunchCompleted();
}
