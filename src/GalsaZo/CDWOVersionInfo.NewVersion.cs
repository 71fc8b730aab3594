/*
 * Reads a headset model's firmware information XML and decides whether an update can be offered.
 * The headset and the base station are handled as two separate components. readNewVersionInfo
 * walks every element and keeps the trimmed text of the tags it knows. It then hands the collected
 * versions to setNewVersion, the two file names to setFWFileName keyed by component, and the
 * release note to setReleaseNoteURL. canFWBeUpdated gates on the update and connection flags, then
 * compares each component's new and current version strings through isNewer.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using NorreTro;
using ZaldaLin;

namespace GalsaZo
{
    internal partial class CDWOVersionInfo
    {
        /// <summary>
        /// Reads the model's firmware information file: offered headset and base-station versions,
        /// their firmware files and the release note.
        /// </summary>
        public virtual void readNewVersionInfo(System.Xml.XmlTextReader f_hReader)
        {
            if (null == f_hReader)
            {
                return;
            }

            // Only tags that appear in the file get a key here. A missing headset or base-station
            // version tag leaves its key out rather than storing an empty string.
            Dictionary<string, string> l_hNewVersionInfo = new Dictionary<string, string>();
            String l_hStrHSFile = string.Empty;
            String l_hStrBaseSFile = string.Empty;
            String l_hStrReleaseNote = string.Empty;

            while (f_hReader.Read())
            {
                if (XmlNodeType.Element != f_hReader.NodeType)
                {
                    continue;
                }

                // Tag names are matched case-sensitively. If a tag appears more than once, the
                // later value overwrites the earlier one.
                if (0 == f_hReader.Name.CompareTo(CAppUpdateStrings.FWU_VERSION_INFO_HEADSET_VERSION))
                {
                    l_hNewVersionInfo[CFWUpdateStrings.FWU_HEADSETVERSION] = f_hReader.ReadString().Trim();
                }
                else if (0 == f_hReader.Name.CompareTo(CAppUpdateStrings.FWU_VERSION_INFO_BASESTATION_VERSION))
                {
                    l_hNewVersionInfo[CFWUpdateStrings.FWU_BASESTATIONVERSION] = f_hReader.ReadString().Trim();
                }
                else if (0 == f_hReader.Name.CompareTo(CAppUpdateStrings.FWU_VERSION_INFO_HS_FW_FILE))
                {
                    l_hStrHSFile = f_hReader.ReadString().Trim();
                }
                else if (0 == f_hReader.Name.CompareTo(CAppUpdateStrings.FWU_VERSION_INFO_BASESTATION_FW_FILE))
                {
                    l_hStrBaseSFile = f_hReader.ReadString().Trim();
                }
                else if (0 == f_hReader.Name.CompareTo(CAppUpdateStrings.FWU_VERSION_INFO_RELEASE_NOTE))
                {
                    l_hStrReleaseNote = f_hReader.ReadString().Trim();
                }
            }

            setNewVersion(l_hNewVersionInfo);
            // The component keys here are the same constants used as version keys above, so each
            // file name pairs with its own version.
            setFWFileName(CFWUpdateStrings.FWU_HEADSETVERSION, l_hStrHSFile);
            setFWFileName(CFWUpdateStrings.FWU_BASESTATIONVERSION, l_hStrBaseSFile);
            setReleaseNoteURL(l_hStrReleaseNote);

            writeToLog("GalsaZo::CDWOVersionInfo::readNewVersionInfo", string.Format("{0}: headset {1}, base station {2}", m_hStrHSModel, m_hStrNewHSVersion, m_hStrNewBaseSVersion));
        }

        /// <summary>
        /// An update is offered while the unit may be updated, a headset is connected and the
        /// headset or the base station is offered a newer version than it has.
        /// </summary>
        public virtual bool canFWBeUpdated()
        {
            // Either flag being false blocks the offer, whatever the versions are.
            if (!m_boCanBeUpdated || !m_boHSConnected)
            {
                return false;
            }

            // The base station is checked only when the headset is not newer. For example, new
            // headset "2.0" against current "1.5" returns true at once.
            return isNewer(m_hStrNewHSVersion, m_hStrCurrentHSVersion) ||
                   isNewer(m_hStrNewBaseSVersion, m_hStrCurrentBaseSVersion);
        }

        /// <summary>
        /// Compares as versions ("63" is 63.0.0.0); "no new version" or text that is no version
        /// counts as not newer.
        /// </summary>
        private static bool isNewer(String f_hStrNewVersion, String f_hStrCurrentVersion)
        {
            // Any exception while converting or comparing is caught and counts as not newer. It
            // never escapes to the caller.
            try
            {
                Version l_hNewVersion = CHSUUpdateUtilities.convertToVersion(f_hStrNewVersion);
                Version l_hCurrentVersion = CHSUUpdateUtilities.convertToVersion(f_hStrCurrentVersion);
                if (null == l_hNewVersion)
                {
                    return false;
                }
                // If the current version converts to null but the new one does not, the new
                // version counts as newer.
                return (null == l_hCurrentVersion) || (l_hNewVersion > l_hCurrentVersion);
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
