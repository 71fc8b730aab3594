/*
 * Holds the firmware update data for one device model made of a headset and a base station, as an
 * implementation of IFWUVersionInfo. Current and new versions are stored per component from
 * dictionaries keyed by FWU_HEADSETVERSION and FWU_BASESTATIONVERSION, and each pair is reduced to
 * one value by plain string comparison. Once the model name and firmware URL are set,
 * setFWFileName derives a web address and a local destination for each component.
 * getDownloadFileDetails and getDownloadedFiles then hand these out. Several paths are cached on
 * first read, so the fields they depend on must be set beforehand. Disposing deletes the
 * downloaded files and the release note, then clears the fields.
 */
using System;
using System.Collections.Generic;
using NorreTro;

using ZaldaLin;

using RalteRia;

namespace GalsaZo
{
    internal partial class CDWOVersionInfo : IFWUVersionInfo, IDisposable
    {
        /// <summary>
        /// Base URL of the model's firmware folder. Firmware and release-note file names are
        /// appended to it directly.
        /// </summary>
        private String m_hStrHSFWU_URL;
        private String m_hStrHSFWUInfoFileName;
        private String m_hStrFWUFileLocation;

        private String m_hStrCurrentHSVersion;
        private String m_hStrCurrentBaseSVersion;
        private String m_hStrNewHSVersion;
        private String m_hStrNewBaseSVersion;
        private String m_hStrReleaseNoteURL;
        /// <summary>
        /// Cached by getReleaseNoteDestnPath and not recomputed once non-empty.
        /// </summary>
        private String m_hStrReleaseNoteDestn;
        private String m_hStrHSModel;

        /// <summary>
        /// Web address and local destination per component, filled in pairs by setFWFileName. The
        /// destinations are also the files deleted on dispose.
        /// </summary>
        private String m_hStrHS_FWWebAddress;
        private String m_hStrBaseS_FWWebAddress;

        private String m_hStrHeadset_FWDestn;
        private String m_hStrBaseS_FWDestn;

        private bool m_boCanBeUpdated;
        private bool m_boHSConnected;

        /// <summary>
        /// Describes the info file for this model. The constructor marks it as eFileType_DWO_FW,
        /// setModelName stores the trimmed model as its extra information, and setFWU_URL stores
        /// the URL as its download address.
        /// </summary>
        private CFWUFileInformation m_hConfigFileInfo;

        private CLogManager m_hLogManager;

        public CDWOVersionInfo(CLogManager f_hLogManager)
        {
            m_hLogManager = f_hLogManager;

            m_hStrHSModel = string.Empty;

            m_hStrHSFWU_URL = string.Empty;
            m_hStrHSFWUInfoFileName = string.Empty;

            m_boCanBeUpdated = true;
            m_hStrCurrentHSVersion = CFWUpdateStrings.FWU_DW_OFFICE_CURRENT_VERSION;
            m_hStrCurrentBaseSVersion = CFWUpdateStrings.FWU_DW_OFFICE_CURRENT_VERSION;
            m_boHSConnected = true;
            m_hStrNewHSVersion = CAppUpdateStrings.FWU_NO_NEW_VERSION_AVAILABLE;
            m_hStrNewBaseSVersion = CAppUpdateStrings.FWU_NO_NEW_VERSION_AVAILABLE;

            m_hStrHS_FWWebAddress = string.Empty;
            m_hStrBaseS_FWWebAddress = string.Empty;
            m_hStrHeadset_FWDestn = string.Empty;
            m_hStrBaseS_FWDestn = string.Empty;

            m_hStrReleaseNoteURL = string.Empty;

            m_hConfigFileInfo = new CFWUFileInformation(f_hLogManager);
            m_hConfigFileInfo.setDownloadFileType(DownloadFileType.eFileType_DWO_FW);
        }

        private void releaseResources()
        {
            // Runs before the fields are cleared, because an uncached release-note path is derived
            // from m_hStrHSModel and m_hStrReleaseNoteURL.
            CHSUUpdateUtilities.deleteThisFile(getReleaseNoteDestnPath());
            if (null != m_hStrReleaseNoteURL)
            {
                m_hStrReleaseNoteURL = null;
            }
            if (null != m_hStrHSModel)
            {
                m_hStrHSModel = null;
            }
            if (null != m_hStrHSFWU_URL)
            {
                m_hStrHSFWU_URL = null;
            }
            if (null != m_hStrHSFWUInfoFileName)
            {
                m_hStrHSFWUInfoFileName = null;
            }
            if (null != m_hStrNewHSVersion)
            {
                m_hStrNewHSVersion = null;
            }
            if (null != m_hStrNewBaseSVersion)
            {
                m_hStrNewBaseSVersion = null;
            }
            if (null != m_hStrBaseS_FWDestn)
            {
                // Each component's firmware file is deleted before its path is dropped.
                CHSUUpdateUtilities.deleteThisFile(m_hStrBaseS_FWDestn);
                m_hStrBaseS_FWDestn = null;
            }
            if (null != m_hStrHeadset_FWDestn)
            {
                CHSUUpdateUtilities.deleteThisFile(m_hStrHeadset_FWDestn);
                m_hStrHeadset_FWDestn = null;
            }
            if (null != m_hStrHS_FWWebAddress)
            {
                m_hStrHS_FWWebAddress = null;
            }
            if (null != m_hStrBaseS_FWWebAddress)
            {
                m_hStrBaseS_FWWebAddress = null;
            }
        }

        // IFWUVersionInfo interface implementation - START

        public virtual void setModelName(String f_hStrHSModel)
        {
            // f_hStrHSModel must not be null, since Trim is called on it. The trimmed name is what
            // getHSModel returns and what lookups compare against.
            String l_hStrHSModel = f_hStrHSModel.Trim();
            m_hStrHSModel = l_hStrHSModel;
            m_hConfigFileInfo.setExtraInformation(l_hStrHSModel);
        }

        public virtual String getHSModel()
        {
            return m_hStrHSModel;
        }

        /// <summary>
        /// Device IDs are not kept for this model type: the setter does nothing and the getter
        /// returns an empty string.
        /// </summary>
        public virtual void setDeviceID(String f_hStrDeviceID)
        {

        }

        public virtual String getDeviceID()
        {
            return string.Empty;
        }

        public virtual void setFWU_URL(String f_hStrHSFWU_URL)
        {
            // A null or empty URL is ignored and the earlier URL stays.
            if (false == string.IsNullOrEmpty(f_hStrHSFWU_URL))
            {
                m_hStrHSFWU_URL = f_hStrHSFWU_URL;
                m_hConfigFileInfo.setDownloadURL(f_hStrHSFWU_URL);
            }
        }

        public virtual String getFWUInfoFileName()
        {
            // Generated once from the model name and URL and then cached, so both should be set
            // before the first call.
            if (string.IsNullOrEmpty(m_hStrHSFWUInfoFileName))
            {
                m_hStrHSFWUInfoFileName = CHSUUpdateUtilities.generateFWUInfoFileName(m_hStrHSModel, m_hStrHSFWU_URL);
            }
            return m_hStrHSFWUInfoFileName;
        }

        public virtual String getFWU_URL()
        {
            return m_hStrHSFWU_URL;
        }

        public virtual void setCurrentVersion(String f_hStrDevicePath, Dictionary<string, string> f_hlstVersionInfo)
        {
            // The device path plays no part; only the dictionary is used.
            setCurrentVersion(f_hlstVersionInfo);
        }

        public virtual void setCurrentVersion(Dictionary<string, string> f_hlstVersionInfo)
        {
            if ((null != f_hlstVersionInfo) && (f_hlstVersionInfo.Count > 0))
            {
                // Only the headset and base-station keys are read, matched by case-sensitive
                // string.Compare. Other keys are skipped, and a missing key keeps its earlier
                // value.
                foreach (String l_hStrKey in f_hlstVersionInfo.Keys)
                {
                    string l_hStrVersion = f_hlstVersionInfo[l_hStrKey];
                    if (0 == string.Compare(l_hStrKey, CFWUpdateStrings.FWU_HEADSETVERSION))
                    {
                        m_hStrCurrentHSVersion = l_hStrVersion;
                    }
                    else if (0 == string.Compare(l_hStrKey, CFWUpdateStrings.FWU_BASESTATIONVERSION))
                    {
                        m_hStrCurrentBaseSVersion = l_hStrVersion;
                    }
                }
            }
        }

        public virtual void setNewVersion(Dictionary<string, string> f_hlstVersionInfo)
        {
            if ((null != f_hlstVersionInfo) && (f_hlstVersionInfo.Count > 0))
            {
                // Same key rules as setCurrentVersion, writing the new-version fields instead.
                foreach (String l_hStrKey in f_hlstVersionInfo.Keys)
                {
                    string l_hStrVersion = f_hlstVersionInfo[l_hStrKey];
                    if (0 == string.Compare(l_hStrKey, CFWUpdateStrings.FWU_HEADSETVERSION))
                    {
                        m_hStrNewHSVersion = l_hStrVersion;
                    }
                    else if (0 == string.Compare(l_hStrKey, CFWUpdateStrings.FWU_BASESTATIONVERSION))
                    {
                        m_hStrNewBaseSVersion = l_hStrVersion;
                    }
                }
            }
        }

        /// <summary>
        /// Per-path queries are not supported here and return an empty string.
        /// </summary>
        public virtual String getCurrentVersion(String f_hStrDevicePath)
        {
            return string.Empty;
        }

        public virtual String getCurrentVersion()
        {
            string l_hCurrentHSVersion = m_hStrCurrentHSVersion;
            // Reports the lower of the two current versions by text order, not numeric version
            // order. Headset "2.1" against base station "1.9" compares greater than zero, so "1.9"
            // is returned.
            if (String.Compare(m_hStrCurrentHSVersion, m_hStrCurrentBaseSVersion) > 0)
            {
                l_hCurrentHSVersion = m_hStrCurrentBaseSVersion;
            }
            return l_hCurrentHSVersion;
        }

        public virtual void resetCurrentVersion(String f_hStrComponent)
        {

        }

        public virtual void resetCurrentVersion()
        {
            // Restores the same defaults the constructor sets.
            m_hStrCurrentHSVersion = CFWUpdateStrings.FWU_DW_OFFICE_CURRENT_VERSION;
            m_hStrCurrentBaseSVersion = CFWUpdateStrings.FWU_DW_OFFICE_CURRENT_VERSION;
        }

        /// <summary>
        /// Returns an empty string whatever component is asked for.
        /// </summary>
        public virtual String getNewVersion(String f_hStrComponent)
        {
            return string.Empty;
        }

        public virtual String getNewVersion()
        {
            String l_hMinNewVersion = m_hStrNewHSVersion;
            // Reports the higher of the two new versions by text order. Headset "2.1" against base
            // station "1.9" does not compare lower, so "2.1" stays.
            if (String.Compare(m_hStrNewHSVersion, m_hStrNewBaseSVersion) < 0)
            { l_hMinNewVersion = m_hStrNewBaseSVersion; }
            return l_hMinNewVersion;
        }

        public virtual String getFWUFileLocation()
        {
            // Cached on first use. It reads m_hStrHSFWUInfoFileName directly, so unless
            // getFWUInfoFileName has already run, only the model folder is returned.
            if (string.IsNullOrEmpty(m_hStrFWUFileLocation))
            {
                String l_hStrFWFIleDespath = CHSUUpdateUtilities.getFWFileDestnPath(m_hStrHSModel);
                m_hStrFWUFileLocation = string.Format("{0}{1}", l_hStrFWFIleDespath, System.IO.Path.GetFileName(m_hStrHSFWUInfoFileName));
            }
            return m_hStrFWUFileLocation;
        }

        public virtual void copyValues(IFWUVersionInfo f_hFWUVersionInfo)
        {
            if (null != f_hFWUVersionInfo)
            {
                String l_hStrModelName = f_hFWUVersionInfo.getHSModel();
                String l_hStrTempModelName = getHSModel();
                int l_iCompare = string.Compare(l_hStrModelName, l_hStrTempModelName);
            }
        }

        public virtual void setReleaseNoteURL(String f_hStrReleaseNoteURL)
        {
            if (false == string.IsNullOrEmpty(f_hStrReleaseNoteURL))
            {
                // The name is appended to the firmware base URL, so setFWU_URL has to come first.
                m_hStrReleaseNoteURL = string.Format("{0}{1}", m_hStrHSFWU_URL, f_hStrReleaseNoteURL);
            }
        }

        public virtual String getReleaseNoteURL()
        {
            return m_hStrReleaseNoteURL;
        }

        public virtual String getReleaseNoteDestnPath()
        {
            // Cached once computed. The model folder and the file name from the release-note URL
            // are joined with a backslash.
            if (string.IsNullOrEmpty(m_hStrReleaseNoteDestn))
            {
                String l_hStrFWFIleDespath = CHSUUpdateUtilities.getFWFileDestnPath(m_hStrHSModel);
                m_hStrReleaseNoteDestn = string.Format("{0}\\{1}", l_hStrFWFIleDespath, System.IO.Path.GetFileName(m_hStrReleaseNoteURL));
            }
            return m_hStrReleaseNoteDestn;
        }

        public virtual String getFWWebAddress(String f_hStrComponent)
        {
            String l_hStrAddress = string.Empty;
            // Unknown, null or empty component names give an empty string.
            if (false == string.IsNullOrEmpty(f_hStrComponent))
            {
                if (0 == string.Compare(CFWUpdateStrings.FWU_HEADSETVERSION, f_hStrComponent))
                {
                    l_hStrAddress = m_hStrHS_FWWebAddress;
                }
                else if (0 == string.Compare(CFWUpdateStrings.FWU_BASESTATIONVERSION, f_hStrComponent))
                {
                    l_hStrAddress = m_hStrBaseS_FWWebAddress;
                }
            }
            return l_hStrAddress;
        }

        public virtual void setFWFileName(String f_hStrComponent, String f_hStrHSFileName)
        {
            // Both arguments must be non-empty, and keys other than the two components change
            // nothing. The file name is appended to the firmware URL for the web address and to
            // the model folder for the destination. For example, headset file "hs.bin" yields the
            // URL plus "hs.bin" and the folder plus "hs.bin".
            if ((false == string.IsNullOrEmpty(f_hStrComponent)) && (false == string.IsNullOrEmpty(f_hStrHSFileName)))
            {
                if (0 == string.Compare(CFWUpdateStrings.FWU_HEADSETVERSION, f_hStrComponent))
                {
                    m_hStrHS_FWWebAddress = string.Format("{0}{1}", getFWU_URL(), f_hStrHSFileName);
                    String l_hStrFWFIleDestn = CHSUUpdateUtilities.getFWFileDestnPath(m_hStrHSModel);
                    m_hStrHeadset_FWDestn = string.Format("{0}{1}", l_hStrFWFIleDestn, f_hStrHSFileName);
                
                }
                else if (0 == string.Compare(CFWUpdateStrings.FWU_BASESTATIONVERSION, f_hStrComponent))
                {
                    m_hStrBaseS_FWWebAddress = string.Format("{0}{1}", getFWU_URL(), f_hStrHSFileName);
                    String l_hStrFWFIleDestn = CHSUUpdateUtilities.getFWFileDestnPath(m_hStrHSModel);
                    m_hStrBaseS_FWDestn = string.Format("{0}{1}", l_hStrFWFIleDestn, f_hStrHSFileName);
                
                }
            }
        }

        public virtual String getFWFileName(String f_hStrComponent)
        {
            return string.Empty;
        }

        public virtual void deleteFiles()
        {
        }

        public virtual void setAsCannotBeUpdated(string f_hStrComponent)
        {
            // The component name is ignored; one flag covers the whole model.
            m_boCanBeUpdated = false;
        }

        public virtual void noHeadsetConnected()
        {
            m_boHSConnected = false;
        }

        public virtual void headsetConnected()
        {
            m_boHSConnected = true;
        }

        public virtual int getDownloadFileDetails(ref IDictionary<String, String> f_hlstFileDetails)
        {
            // Adds the base-station pair, then the headset pair, each keyed by web address. Add on
            // a Dictionary throws on a duplicate or null key, so both components need distinct
            // file names from setFWFileName first. The return value is the total entry count,
            // including entries the caller already had.
            if (null == f_hlstFileDetails)
            {
                return 0;
            }
            f_hlstFileDetails.Add(m_hStrBaseS_FWWebAddress, m_hStrBaseS_FWDestn);
            f_hlstFileDetails.Add(m_hStrHS_FWWebAddress, m_hStrHeadset_FWDestn);
            return f_hlstFileDetails.Count;
        }

        public virtual String getFWFileDirectory()
        {
            // Taken from the base-station destination alone, since setFWFileName puts both
            // components in the same model folder.
            return System.IO.Path.GetDirectoryName(m_hStrBaseS_FWDestn);
        }

        public virtual IDictionary<String, String> getDownloadedFiles()
        {
            // Builds a new dictionary on each call, keyed by the two file-kind constants and
            // holding the local destinations. These stay empty if setFWFileName was not called for
            // a component.
            IDictionary<String, String> l_hTempVersionInfo = new Dictionary<String, String>();
            l_hTempVersionInfo.Add(CFWUpdateStrings.FWU_VERSION_INFO_HS_FW_FILE, m_hStrHeadset_FWDestn);
            l_hTempVersionInfo.Add(CFWUpdateStrings.FWU_VERSION_INFO_BASESTATION_FW_FILE, m_hStrBaseS_FWDestn);
            return l_hTempVersionInfo;
        }

        public virtual CFWUFileInformation getConfigFileInfo()
        {
            return m_hConfigFileInfo;
        }

        // IFWUVersionInfo interface implementation - END

        private String getFWFileDestnPath()
        {
            return CHSUUpdateUtilities.getFWFileDestnPath(m_hStrHSModel);
        }

        private void writeToLog(string f_hStrFuncnName, string f_hStrMessage)
        {
            // Messages are dropped when no log manager was given. Otherwise they are written as
            // information, prefixed with the function name.
            if (null != m_hLogManager)
            {
                string l_hMessage = string.Format("{0}: {1}", f_hStrFuncnName, f_hStrMessage);
                m_hLogManager.writeLog(LogTypes.LogType_Information_1, l_hMessage);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // Files are deleted and fields cleared only on an explicit Dispose.
            if (disposing)
            {
                releaseResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
   }
}
