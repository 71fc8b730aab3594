/// <summary>
/// Callbacks from the software-update and release-note windows.
/// </summary>
public interface ISoftwareUpdateEventListener
{
    /// <summary>
    /// The argument is the path of the downloaded installer to run.
    /// </summary>
    void updateHeadSetup(string f_hStrFileDownloadLocn);
    void manuallyCheckForApplicnUpdates();
    void displayReleaseNote(string f_hStrReleaseNoteFile);
    /// <summary>
    /// Both close callbacks let the owner release its references to those windows.
    /// </summary>
    void releaseNoteWndClosed();
    void SWUpdateWndClosed();
    /// <summary>
    /// Whether a headset's firmware may be updated now, and the update of the named headset.
    /// </summary>
    bool canUpdateFirmware();
    void updateFirmwareOfThisHeadset(string f_hStrHeadsetName);
}
