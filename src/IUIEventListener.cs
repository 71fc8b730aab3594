/*
 * Declares the owner-side operations a UI calls. These cover headset discovery, pairing and
 * deletion, the default headset and softphone in PDS, softphone lists and login counts, options
 * and audio mode, language, application update download, and UI refresh. It shares many members
 * with ICallControlEventListener. It also adds pairing and download members, returns the language
 * directly instead of through a ref parameter, and lists paired rather than attached headsets.
 * Booleans are marshalled as single bytes for interop callers.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RenneNex;
using DorlaVel;

interface IUIEventListener
{
    void discoverHeadsets();
    /// <summary>
    /// Pairing takes the headset name and its address as a raw byte array, whereas
    /// rememberHeadsetToPair records only a list index.
    /// </summary>
    void pairHeadsetToApp(string f_hStrHSName, byte[] f_hbBDAdress);
    void rememberHeadsetToPair(int f_nToPairHSIndexInList);
    void updateDefaultOptionStrings(string f_hStrDefaultOptionString);
    /// <summary>
    /// Same signature as in ICallControlEventListener: a name-to-object dictionary of changes plus
    /// the flag that separates a normal apply from one made while resuming from standby.
    /// </summary>
    void applyUIChanges(System.Collections.Generic.IDictionary<string, object> f_hidUIChanges, [MarshalAs(UnmanagedType.U1)] bool f_boNotResumingFromStandby);
    void updateDisableCallControlOptWithAppMgr([MarshalAs(UnmanagedType.U1)] bool f_boDisableCallControl);
    void setThisHeadsetAsDefaultInPDS(string f_hStrHeadset);
    string getDefaultHeadsetFromPDS();
    void notifyDefaultHSChanged();
    void changeDefaultHeadset();
    [return: MarshalAs(UnmanagedType.U1)]
    bool IfAnyCallPresent();
    void displayAllUI();
    void updateUIComponentsAsPerConfig();
    System.Collections.Generic.List<RenneNex.CHeadsetInfo> getListOfPairedHeadsets();
    RenneNex.CHeadsetInfo getConnectedHeadset();
    string getCurrentLanguage();
    [return: MarshalAs(UnmanagedType.U1)]
    bool getAppLaunchOption();
    void setPrimaryUsagePageforHeadset(int f_nVendorDefinedSupport);
    [return: MarshalAs(UnmanagedType.U1)]
    bool getNotifyOfUpdateOption();
    string getRedialSoftphone();
    System.Collections.Generic.List<DorlaVel.CSoftphoneInfo> getLoggedInSoftphonesList();
    void setHSULaunchCompleted();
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
    void ResetDisableCallControlCheckBoxVal();
    [return: MarshalAs(UnmanagedType.U1)]
    bool changeAudioModeSetting([MarshalAs(UnmanagedType.U1)] bool f_boSetting);
    void completeInitialization();
    void informLanguageChanged(string f_hStrNewLanguage);
    void disconnectDefaultHS();
    [return: MarshalAs(UnmanagedType.U1)]
    bool deleteHeadset(RenneNex.CHeadsetInfo f_hHSToDelete);
    void manuallyCheckForApplicnUpdates();
    /// <summary>
    /// These two members match IHSUDownloadEventListener by name and signature, so one
    /// implementation can serve both interfaces.
    /// </summary>
    void getDownloadFileSize();
    void startDownload();
    [return: MarshalAs(UnmanagedType.U1)]
    bool isUpdateDownloaded();
    [return: MarshalAs(UnmanagedType.U1)]
    bool updateHSImageFile(string f_hStrModel);
    [return: MarshalAs(UnmanagedType.U1)]
    bool isDeviceVendorDefinedUsageSupported();
    [return: MarshalAs(UnmanagedType.U1)]
    bool isThisDeviceVendorDefinedUsageSupported(RenneNex.CHeadsetInfo f_hHeadset);
    void updateUIStatusTab();
    void refreshInstalledSFList();
}
