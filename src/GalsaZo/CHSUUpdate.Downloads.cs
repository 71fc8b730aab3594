using System;
using System.Collections.Generic;
using System.Xml;
using ZaldaLin;
using NorreTro;
using NordeTra;

namespace GalsaZo
{
    public partial class CHSUUpdate
    {
        /***Functions***/

        /// <summary>
        /// Asks the server for the size of the setup file of the offered version. The answer comes
        /// back through getDownloadSize: m_LFileSize and AU_EVENT_FILESIZE_AVAILABLE, or 3076 on failure.
        /// </summary>
        public void getDownloadFileSize()
        {
            writeToLog("GalsaZo::CHSUUpdate::getDownloadFileSize", "Start");

            string strExcepn = string.Empty;
            string strSetupFileDownloadURL = null;

            if (null != m_hUpdateVersionInfo)
            {
                strSetupFileDownloadURL = m_hUpdateVersionInfo.getHSUDownloadURL();
            }

            if (string.IsNullOrEmpty(strSetupFileDownloadURL))
            {
                writeToLog("GalsaZo::CHSUUpdate::getDownloadFileSize", "Ending as no setup file is known, check for updates first");
                getDownloadSize(false, strSetupFileDownloadURL, 0, "No setup file known");
                return;
            }

            if (null == m_hDownloadMgr)
            {
                m_hDownloadMgr = CDownloadManager.getInstance();
            }

            List<String> lstFiles = new List<String>();
            lstFiles.Add(strSetupFileDownloadURL);

            if (!m_hDownloadMgr.getDownloadSizeOfTheseFiles(lstFiles, ref strExcepn))
            {
                getDownloadSize(false, strSetupFileDownloadURL, 0, strExcepn);
            }

            writeToLog("GalsaZo::CHSUUpdate::getDownloadFileSize", "End");
        }

        /***Functions***/

        /// <summary>
        /// True once the setup file is downloaded: the setup is being run, or the update waits for
        /// the reboot. A second download is not to be started then.
        /// </summary>
        public bool hasUpdateBeenDownloaded()
        {
            return (AUState.AU_STATE_UPDATING_HSU == m_eAUState) ||
                   (AUState.AU_STATE_WAITING_FOR_REBOOT == m_eAUState);
        }

        /* Fetches the release note the version file names into the update folder, where the
           version dialog looks for it. A note the server does not have is no error. */
        private void downloadReleaseNote()
        {
            writeToLog("GalsaZo::CHSUUpdate::downloadReleaseNote", "Start");

            if (null == m_hUpdateVersionInfo || string.IsNullOrEmpty(m_hUpdateVersionInfo.getReleaseNoteURL()))
            {
                writeToLog("GalsaZo::CHSUUpdate::downloadReleaseNote", "Ending as no release note is named");
                return;
            }

            if (null == m_hDownloadMgr)
            {
                m_hDownloadMgr = CDownloadManager.getInstance();
            }

            writeToLog("GalsaZo::CHSUUpdate::downloadReleaseNote", "Set file type as RELEASE_NOTE");

            string strExcepn = string.Empty;
            CDownloadFileInfo hReleaseNoteInfo = new CDownloadFileInfo(m_hUpdateVersionInfo.getReleaseNoteURL(),
                                                                       m_hUpdateVersionInfo.getReleaseNoteDestnFileName());
            if (0 == m_hDownloadMgr.downloadThisFile(hReleaseNoteInfo, ref strExcepn, true, (int)DownloadFileType.FILE_TYPE_RELEASE_NOTE))
            {
                writeToLog("GalsaZo::CHSUUpdate::downloadReleaseNote", "Download not started: " + strExcepn);
            }

            writeToLog("GalsaZo::CHSUUpdate::downloadReleaseNote", "End");
        }

        /* Reads one headset model of the version file: its model name and the address of its
           firmware folder. The model gets its entry in the version info, with the firmware its
           FWInfo.xml there offers. */
        private void readHSFWUInformation(XmlReader f_hXmlReader)
        {
            string strHSModel = string.Empty;
            string strHSUrl = string.Empty;

            writeToLog("GalsaZo::CHSUUpdate::readHSFWUInformation", "Start");

            if (null == f_hXmlReader)
            {
                return;
            }

            try
            {
                while (f_hXmlReader.Read())
                {
                    if (XmlNodeType.Element != f_hXmlReader.NodeType)
                    {
                        continue;
                    }

                    if (0 == f_hXmlReader.Name.CompareTo(CAppUpdateStrings.XMLTAG_FW_UPDATE_HEADSET_MODEL))
                    {
                        strHSModel = f_hXmlReader.ReadString().Trim();
                    }
                    else if (0 == f_hXmlReader.Name.CompareTo(CAppUpdateStrings.XMLTAG_FW_UPDATE_HEADSET_FWURL))
                    {
                        strHSUrl = f_hXmlReader.ReadString().Trim();
                    }
                }

                // A model without a firmware address gets no entry.
                if (!string.IsNullOrEmpty(strHSModel) && !string.IsNullOrEmpty(strHSUrl))
                {
                    readFWUVersionInfo(m_hUpdateVersionInfo.setThisHSModelInfo(strHSModel, strHSUrl));
                }
            }
            catch (XmlException exXml)
            {
                writeToLog("GalsaZo::CHSUUpdate::readHSFWUInformation", "Exception : " + exXml.Message);
            }
            finally
            {
                f_hXmlReader.Close();
            }

            writeToLog("GalsaZo::CHSUUpdate::readHSFWUInformation", "End");
        }

        /* Reads the firmware the model's FWInfo.xml on the update server offers. A file the server
           does not have leaves the model with no new version. */
        private void readFWUVersionInfo(IFWUVersionInfo f_hFWUVersion)
        {
            XmlTextReader hReader = null;

            if (null == f_hFWUVersion)
            {
                return;
            }

            try
            {
                hReader = new XmlTextReader(f_hFWUVersion.getFWUInfoFileName());
                hReader.XmlResolver = null;
                f_hFWUVersion.readNewVersionInfo(hReader);
            }
            catch (Exception exc)
            {
                writeToLog("GalsaZo::CHSUUpdate::readFWUVersionInfo", "Exception : " + exc.Message);
            }
            finally
            {
                if (null != hReader)
                {
                    hReader.Close();
                }
            }
        }

        /* Notes whether the machine runs a 64-bit Windows */
        private void getTargetMachineOSInfo()
        {
            m_boTargetIs64Bit = Environment.Is64BitOperatingSystem;

            writeToLog("GalsaZo::CHSUUpdate::getTargetMachineOSInfo", "64 bit: " + m_boTargetIs64Bit.ToString());
        }
    }
}
