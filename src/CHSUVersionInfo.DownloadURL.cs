using System;
using Microsoft.Win32;

using ZaldaLin;

public partial class CHSUVersionInfo
{
    /// <summary>
    /// The update folder is the update URL the installation keeps in the registry (the folder the
    /// version file came from); the setup of the new version lies there under the name it is saved
    /// and run with (PelteZa_setup.exe, which the client starts with setup.exe arguments).
    /// Without that setting both stay empty and the download fails.
    /// </summary>
    private void setHSUDownloadURL()
    {
        m_hStrDownloadURL = getHSUUpdateURL();

        if (string.IsNullOrEmpty(m_hStrDownloadURL) || string.IsNullOrEmpty(m_hStrNewHSUVersion))
        {
            m_hStrWebAddress = string.Empty;
            writeToLog("CHSUVersionInfo::setHSUDownloadURL", "No update URL or version, setup address not set");
            return;
        }

        // e.g. <update URL>PelteZa_setup.exe
        m_hStrWebAddress = string.Format("{0}{1}", m_hStrDownloadURL, CAppUpdateStrings.HSU_SETUP_FILENAME);

        writeToLog("CHSUVersionInfo::setHSUDownloadURL", "Setup address: " + m_hStrWebAddress);
    }

    /// <summary>
    /// The HSUUpdateURL value under the HeadSetup configs key, or empty.
    /// </summary>
    private String getHSUUpdateURL()
    {
        RegistryKey hKeyHSU = null;
        String hStrHSUUpdateURL = string.Empty;

        try
        {
            hKeyHSU = Registry.LocalMachine.OpenSubKey(CAppUpdateStrings.HSU_CONFIGS_REGISTRY_KEY_PATH);
            if (null != hKeyHSU)
            {
                object objData = hKeyHSU.GetValue(CAppUpdateStrings.HSU_REGNAME_HSU_UPDATE_URL);
                if (null != objData)
                {
                    hStrHSUUpdateURL = objData.ToString();
                }
            }
        }
        catch (Exception exc)
        {
            writeToLog("CHSUVersionInfo::getHSUUpdateURL", "Exception: " + exc.Message);
        }
        finally
        {
            if (null != hKeyHSU)
            {
                hKeyHSU.Close();
            }
        }

        return hStrHSUUpdateURL;
    }

    private void writeToLog(string f_hStrFuncnName, string f_hStrMessage)
    {
        if (null != m_hLogManager && null != f_hStrFuncnName && null != f_hStrMessage)
        {
            m_hLogManager.writeLog(RalteRia.LogTypes.DEVELOPER_LOG, string.Format("{0}: {1}", f_hStrFuncnName, f_hStrMessage));
        }
    }
}
