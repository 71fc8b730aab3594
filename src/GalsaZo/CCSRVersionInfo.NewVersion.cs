using System;
using System.Collections.Generic;
using System.Xml;
using ZaldaLin;

namespace GalsaZo
{
    partial class CCSRVersionInfo
    {
        /// <summary>
        /// Reads the model's firmware information file: the offered dongle (or headset) version, its
        /// firmware file and the release note.
        /// </summary>
        public virtual void readNewVersionInfo(XmlTextReader f_hReader)
        {
            if (null == f_hReader)
            {
                return;
            }

            Dictionary<string, string> hNewVersionInfo = new Dictionary<string, string>();
            string hStrFWFile = string.Empty;
            string hStrReleaseNote = string.Empty;

            while (f_hReader.Read())
            {
                if (XmlNodeType.Element != f_hReader.NodeType)
                {
                    continue;
                }

                if (0 == f_hReader.Name.CompareTo(NorreTro.CFWUpdateStrings.FWU_DONGLEVERSION) ||
                    0 == f_hReader.Name.CompareTo(CAppUpdateStrings.FWU_VERSION_INFO_HEADSET_VERSION))
                {
                    hNewVersionInfo[NorreTro.CFWUpdateStrings.FWU_DONGLEVERSION] = f_hReader.ReadString().Trim();
                }
                else if (0 == f_hReader.Name.CompareTo(NorreTro.CFWUpdateStrings.FWU_VERSION_INFO_FW_FILE) ||
                         0 == f_hReader.Name.CompareTo(CAppUpdateStrings.FWU_VERSION_INFO_HS_FW_FILE))
                {
                    hStrFWFile = f_hReader.ReadString().Trim();
                }
                else if (0 == f_hReader.Name.CompareTo(CAppUpdateStrings.FWU_VERSION_INFO_RELEASE_NOTE))
                {
                    hStrReleaseNote = f_hReader.ReadString().Trim();
                }
            }

            setNewVersion(hNewVersionInfo);
            setFWFileName(NorreTro.CFWUpdateStrings.FWU_DONGLEVERSION, hStrFWFile);
            setReleaseNoteURL(hStrReleaseNote);

            writeToLog("GalsaZo::CCSRVersionInfo::readNewVersionInfo", string.Format("{0}: new version {1}", m_hStrHSModel, getNewVersion()));
        }

        /// <summary>
        /// An update is offered while the model may be updated, a headset is connected and the
        /// offered version is newer than the installed one.
        /// </summary>
        public virtual bool canFWBeUpdated()
        {
            if (!m_boCanBeUpdated || !m_boHSConnected || null == m_hNewVersion || null == m_hCurrentVersion)
            {
                return false;
            }

            return m_hNewVersion > m_hCurrentVersion;
        }
    }
}
