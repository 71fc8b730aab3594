using System;
using PelteZaHSDefines;

/// <summary>
/// Headset results the discover-and-pair wizard shows.
/// </summary>
partial class CUIManager
{
    public void reportHSErrorState(HSEvents f_eHSEvent)
    {
        writeToLog("CUIManager::reportHSErrorState", f_eHSEvent.ToString());
        if (null == m_hfrmDiscoverAndPairHS)
        {
            return;
        }
        if (HSEvents.HANDSET_NOT_DISCOVERED == f_eHSEvent)
        {
            m_hfrmDiscoverAndPairHS.reportDiscoverFailed();
        }
        else if (HSEvents.PAIRING_FAILED == f_eHSEvent)
        {
            m_hfrmDiscoverAndPairHS.reportPairingFailed();
        }
    }

    public void reportHSSuccessEvents(HSEvents f_eHSEvent)
    {
        writeToLog("CUIManager::reportHSSuccessEvents", f_eHSEvent.ToString());
        if (null != m_hfrmDiscoverAndPairHS)
        {
            m_hfrmDiscoverAndPairHS.reportPairingDone();
        }
    }
}

partial class CCallCollection
{
    /// <summary>
    /// Number of outgoing calls still connecting, not yet answered by the far end.
    /// </summary>
    public int isThereAnActiveOutgoingCall()
    {
        int nCallCount = 0;
        foreach (SeldeTo.ICall hCall in InnerList)
        {
            if ((ZaldaLin.SFCallEvents.CALL_OUTGOING == hCall.getCallDirection()) && (ZaldaLin.CallState.CALL_RINGING == hCall.getCallState()))
            {
                ++nCallCount;
            }
        }
        return nCallCount;
    }
}

partial class CUIManager
{
    /// <summary>
    /// A headset's firmware is not updated while a call is going on.
    /// </summary>
    public bool canUpdateFirmware()
    {
        return (null != m_hUIEventListener) && (false == m_hUIEventListener.IfAnyCallPresent());
    }

    public void updateFirmwareOfThisHeadset(string f_hStrHeadsetName)
    {
        writeToLog("CUIManager::updateFirmwareOfThisHeadset", f_hStrHeadsetName);
        if ((null != m_hfrmFWUpdateStatus) && (false == m_hfrmFWUpdateStatus.IsDisposed))
        {
            // One firmware update at a time: the running one is brought up.
            m_hfrmFWUpdateStatus.Activate();
            return;
        }
        m_hFWUVersionInfo = new CFWUVersionInfo(f_hStrHeadsetName, getFirmwareUpdateURL());
        m_hfrmFWUpdateStatus = new BririRel.frmFWUpdateStatusWindow(this, f_hStrHeadsetName, m_hStrCurrentLanguage, m_hUIMgrLogInstance);
        m_hfrmFWUpdateStatus.FormClosed += new System.Windows.Forms.FormClosedEventHandler(onFWUpdateStatusWindowClosed);
        m_hfrmFWUpdateStatus.Show();
    }
}

/// <summary>
/// The firmware update of a connected headset: the status window's owner, which fetches the
/// model's firmware from the update server and has the firmware-update manager apply it.
/// </summary>
partial class CUIManager : IFWUStatusEventListener, FWUInterface.IFWUEventListener
{
    /// <summary>
    /// Milliseconds the firmware update may take before it counts as timed out.
    /// </summary>
    public const int FWU_UPDATE_TIMEOUT = 300000;

    /// <summary>
    /// Status window of the firmware update going on, null when none.
    /// </summary>
    public BririRel.frmFWUpdateStatusWindow m_hfrmFWUpdateStatus;

    /// <summary>
    /// Firmware versions, files and addresses of the headset model being updated.
    /// </summary>
    public CFWUVersionInfo m_hFWUVersionInfo;

    private HSUpdate.CFWUManager m_hFWUManager;

    /// <summary>
    /// The HSUUpdateURL setting of the installation (the update server's folder), or empty.
    /// </summary>
    private static string getFirmwareUpdateURL()
    {
        object objData = null;
        using (Microsoft.Win32.RegistryKey hKeyHSU = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(ZaldaLin.CAppUpdateStrings.HSU_CONFIGS_REGISTRY_KEY_PATH))
        {
            if (null != hKeyHSU)
            {
                objData = hKeyHSU.GetValue(ZaldaLin.CAppUpdateStrings.HSU_REGNAME_HSU_UPDATE_URL);
            }
        }
        return (null == objData) ? string.Empty : objData.ToString();
    }

    /// <summary>
    /// A path the code builds with backslashes, in this system's form.
    /// </summary>
    private static string toLocalPath(string f_hStrPath)
    {
        if ((null == f_hStrPath) || ('\\' == System.IO.Path.DirectorySeparatorChar))
        {
            return f_hStrPath;
        }
        return f_hStrPath.Replace('\\', System.IO.Path.DirectorySeparatorChar);
    }

    /// <summary>
    /// Reads the model's firmware information file (FWInfo.xml on the update server): new headset
    /// and base station versions and their firmware file names.
    /// </summary>
    /// <returns>false when the file cannot be had or names no firmware file</returns>
    public bool readFirmwareInfo(CFWUVersionInfo f_hFWUVersion)
    {
        string hStrHSVersion = string.Empty;
        string hStrBSVersion = string.Empty;
        string hStrHSFile = string.Empty;
        string hStrBSFile = string.Empty;
        string hStrInfoFile = f_hFWUVersion.getFWUInfoFileName();

        writeToLog("CUIManager::readFirmwareInfo", hStrInfoFile);
        if (string.IsNullOrEmpty(hStrInfoFile))
        {
            return false;
        }
        try
        {
            System.Xml.XmlDocument hXmlDoc = new System.Xml.XmlDocument();
            hXmlDoc.XmlResolver = null;
            using (System.Net.WebClient hClient = new System.Net.WebClient())
            {
                hXmlDoc.LoadXml(hClient.DownloadString(hStrInfoFile));
            }
            foreach (System.Xml.XmlNode hNode in hXmlDoc.DocumentElement.ChildNodes)
            {
                if (hNode.Name == ZaldaLin.CAppUpdateStrings.FWU_VERSION_INFO_HEADSET_VERSION)
                {
                    hStrHSVersion = hNode.InnerText.Trim();
                }
                else if (hNode.Name == ZaldaLin.CAppUpdateStrings.FWU_VERSION_INFO_BASESTATION_VERSION)
                {
                    hStrBSVersion = hNode.InnerText.Trim();
                }
                else if (hNode.Name == ZaldaLin.CAppUpdateStrings.FWU_VERSION_INFO_HS_FW_FILE)
                {
                    hStrHSFile = hNode.InnerText.Trim();
                }
                else if (hNode.Name == ZaldaLin.CAppUpdateStrings.FWU_VERSION_INFO_BASESTATION_FW_FILE)
                {
                    hStrBSFile = hNode.InnerText.Trim();
                }
            }
        }
        catch (Exception hException)
        {
            writeToLog("CUIManager::readFirmwareInfo", "Exception: " + hException.Message);
            return false;
        }
        f_hFWUVersion.setNewVersion(hStrHSVersion, hStrBSVersion);
        f_hFWUVersion.setHS_FWFileName(hStrHSFile);
        f_hFWUVersion.setBaseS_FWFileName(hStrBSFile);
        return !(string.IsNullOrEmpty(hStrHSFile) && string.IsNullOrEmpty(hStrBSFile));
    }

    /// <summary>
    /// The firmware files to fetch: server address and local destination of each.
    /// </summary>
    private System.Collections.Generic.List<string[]> getFirmwareFiles()
    {
        System.Collections.Generic.List<string[]> hlstFiles = new System.Collections.Generic.List<string[]>();
        if (!string.IsNullOrEmpty(m_hFWUVersionInfo.getHS_FWFileName()))
        {
            hlstFiles.Add(new string[] { m_hFWUVersionInfo.getHS_FWWebAddress(), toLocalPath(m_hFWUVersionInfo.getHS_FWFileDestn()) });
        }
        if (!string.IsNullOrEmpty(m_hFWUVersionInfo.getBaseS_FWFileName()))
        {
            hlstFiles.Add(new string[] { m_hFWUVersionInfo.getBaseS_FWWebAddress(), toLocalPath(m_hFWUVersionInfo.getBaseS_FWFileDestn()) });
        }
        return hlstFiles;
    }

    /// <summary>
    /// Asks for the size of the model's firmware files. The status window asks from its Load
    /// handler, which writes its own status text after this call: the size (or the failure) comes
    /// back through the window's message queue, after the handler.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public bool getFirmwareFileSize()
    {
        writeToLog("CUIManager::getFirmwareFileSize", "Start");
        if ((null == m_hfrmFWUpdateStatus) || (null == m_hFWUVersionInfo))
        {
            return false;
        }
        m_hfrmFWUpdateStatus.BeginInvoke(new System.Windows.Forms.MethodInvoker(giveFirmwareFileSize));
        return true;
    }

    /// <summary>
    /// Finds the size of the model's firmware files on the server and gives it to the status
    /// window, which then asks for the download; a server that cannot give them ends the update.
    /// </summary>
    private void giveFirmwareFileSize()
    {
        long LTotalSize = 0;
        System.Collections.Generic.List<string> hlstDestinations = new System.Collections.Generic.List<string>();

        try
        {
            if (false == readFirmwareInfo(m_hFWUVersionInfo))
            {
                m_hfrmFWUpdateStatus.downloadFailed_FW();
                return;
            }
            foreach (string[] hFile in getFirmwareFiles())
            {
                System.Net.WebRequest hRequest = System.Net.WebRequest.Create(hFile[0]);
                if (hRequest is System.Net.HttpWebRequest)
                {
                    hRequest.Method = "HEAD";
                }
                using (System.Net.WebResponse hResponse = hRequest.GetResponse())
                {
                    LTotalSize += hResponse.ContentLength;
                }
                hlstDestinations.Add(hFile[1]);
            }
        }
        catch (Exception hException)
        {
            writeToLog("CUIManager::giveFirmwareFileSize", "Exception: " + hException.Message);
            m_hfrmFWUpdateStatus.downloadFailed_FW();
            return;
        }
        writeToLog("CUIManager::giveFirmwareFileSize", string.Format("{0} file(s), {1} bytes", hlstDestinations.Count, LTotalSize));
        m_hfrmFWUpdateStatus.setFWBinaryFileSize(hlstDestinations, LTotalSize);
    }

    /// <summary>
    /// Starts fetching the firmware files; the status window follows their size on disk.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public bool startDownladingFWBinaries()
    {
        writeToLog("CUIManager::startDownladingFWBinaries", "Start");
        try
        {
            foreach (string[] hFile in getFirmwareFiles())
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(hFile[1]));
                if (System.IO.File.Exists(hFile[1]))
                {
                    System.IO.File.Delete(hFile[1]);
                }
                // Fetched on a pool thread, so the download does not wait on this thread's messages.
                string[] hThisFile = hFile;
                System.Threading.ThreadPool.QueueUserWorkItem(delegate { downloadFirmwareFile(hThisFile[0], hThisFile[1]); });
            }
        }
        catch (Exception hException)
        {
            writeToLog("CUIManager::startDownladingFWBinaries", "Exception: " + hException.Message);
            m_hfrmFWUpdateStatus.downloadFailed_FW();
            return false;
        }
        return true;
    }

    /// <summary>
    /// Fetches one firmware file; a failed download ends the update in the window's
    /// download-failed state.
    /// </summary>
    private void downloadFirmwareFile(string f_hStrAddress, string f_hStrDestination)
    {
        try
        {
            using (System.Net.WebClient hClient = new System.Net.WebClient())
            {
                hClient.DownloadFile(f_hStrAddress, f_hStrDestination);
            }
            return;
        }
        catch (Exception hException)
        {
            writeToLog("CUIManager::downloadFirmwareFile", "Error: " + hException.Message);
        }
        BririRel.frmFWUpdateStatusWindow hWindow = m_hfrmFWUpdateStatus;
        if ((null != hWindow) && (false == hWindow.IsDisposed))
        {
            hWindow.BeginInvoke(new System.Windows.Forms.MethodInvoker(hWindow.downloadFailed_FW));
        }
    }

    /// <summary>
    /// The firmware files are here: the firmware-update manager applies them to the headset
    /// through the USB HID adapter; its events come back through handleFWUEvents.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public bool startFirmwareUpgrade()
    {
        string hStrHSFile = m_hFWUVersionInfo.getHS_FWFileName();
        string hStrBSFile = m_hFWUVersionInfo.getBaseS_FWFileName();
        bool boStarted = false;

        writeToLog("CUIManager::startFirmwareUpgrade", "Start");
        FWUInterface.CFWUpdateInfo hUpdateInfo = new FWUInterface.CFWUpdateInfo(
            default(NorreTro.FWUPart),
            toLocalPath(m_hFWUVersionInfo.getFWFileDestnPath()),
            null, null, null,
            string.IsNullOrEmpty(hStrHSFile) ? null : System.IO.Path.GetFileNameWithoutExtension(hStrHSFile),
            string.IsNullOrEmpty(hStrBSFile) ? null : System.IO.Path.GetFileNameWithoutExtension(hStrBSFile),
            FWU_UPDATE_TIMEOUT);
        m_hFWUManager = HSUpdate.CFWUManager.getInstance(this);
        boStarted = m_hFWUManager.start(NorreTro.FWUAdapter.USB_HID, hUpdateInfo);
        if (false == boStarted)
        {
            handleFWUEvents(NorreTro.FWUEvents.eFWUEventTimeOut, NorreTro.FWU_DeviceType.EN_HOSTUSB_DEVICE, 0);
        }
        return boStarted;
    }

    /// <summary>
    /// Events of the firmware update, shown in the status window. On completion the headset runs
    /// the new version.
    /// </summary>
    public void handleFWUEvents(NorreTro.FWUEvents f_eFWUEvents, NorreTro.FWU_DeviceType f_eDeviceType, uint f_unPercentComplete)
    {
        writeToLog("CUIManager::handleFWUEvents", string.Format("{0} {1} {2}", f_eFWUEvents, f_eDeviceType, f_unPercentComplete));
        if ((NorreTro.FWUEvents.eFWUEventPlugged == f_eFWUEvents) || (NorreTro.FWUEvents.eFWUEventUnplugged == f_eFWUEvents))
        {
            // Device presence is not a step of the update.
            return;
        }
        if ((NorreTro.FWUEvents.eFWUEventComplete == f_eFWUEvents) && (null != m_hFWUVersionInfo))
        {
            m_hFWUVersionInfo.setCurrentVersion(m_hFWUVersionInfo.getNewVersion(), m_hFWUVersionInfo.getNewVersion());
            writeToLog("CUIManager::handleFWUEvents", m_hFWUVersionInfo.getHSModel() + " firmware now " + m_hFWUVersionInfo.getCurrentVersion());
        }
        if ((null != m_hfrmFWUpdateStatus) && (false == m_hfrmFWUpdateStatus.IsDisposed))
        {
            m_hfrmFWUpdateStatus.showFirmwareUpdateStatus(f_eFWUEvents, f_eDeviceType, f_unPercentComplete);
        }
    }

    private void onFWUpdateStatusWindowClosed(object f_hObjSender, System.Windows.Forms.FormClosedEventArgs f_hEvtArgs)
    {
        writeToLog("CUIManager::onFWUpdateStatusWindowClosed", "");
        if (null != m_hFWUManager)
        {
            // The manager and its adapter live as long as the window of their update.
            m_hFWUManager.stop();
            m_hFWUManager.Dispose();
            m_hFWUManager = null;
        }
        m_hfrmFWUpdateStatus = null;
    }
}
