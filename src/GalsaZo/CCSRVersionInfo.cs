/*
 * Holds firmware-update details for one headset model: the model name, the base firmware URL,
 * version dictionaries per device path, and firmware file names keyed by component. The setters
 * also fill a shared CFWUFileInformation for the config file. The base URL is reused as the prefix
 * for release-note and firmware download addresses, so setFWU_URL should run before
 * setReleaseNoteURL and getDownloadFileDetails. Local paths come from
 * CHSUUpdateUtilities.getFWFileDestnPath using the model name, so setModelName must run before any
 * path is built. Disposal deletes the downloaded release note and firmware files before dropping
 * the state, and several interface members are empty stubs that return empty strings.
 */
using System;
using System.Collections.Generic;
using ZaldaLin;
using RalteRia;

namespace GalsaZo
{
    partial class CCSRVersionInfo : IFWUVersionInfo, IDisposable
    {
        private string m_hStrHSModel;

        private string m_hStrHSFWU_URL;

        private string m_hStrFWUInfoFile;

        private string m_hStrReleaseNoteURL;

        /// <summary>
        /// Maps a component name to a firmware file name. The same name is appended to the base URL
        /// for the download address and to the model folder for the local path, and only one name
        /// is kept per component.
        /// </summary>
        private IDictionary<string, string> m_hFWUFileList;

        /// <summary>
        /// Maps a device path to that device's version strings. Only the FWU_DONGLEVERSION entry is
        /// read, in getCurrentVersion(string).
        /// </summary>
        private IDictionary<string,Dictionary<string,string>> m_hVersionInformationList;
        private Version m_hCurrentVersion;

        private Version m_hNewVersion;

        private bool m_boHSConnected;

        private bool m_boCanBeUpdated;

        /// <summary>
        /// Descriptor for the config-file download, typed FWU_ConfFile in the constructor.
        /// setModelName stores the trimmed model as its extra information, setFWU_URL stores its
        /// download URL, and getConfigFileInfo hands out this same instance.
        /// </summary>
        private CFWUFileInformation m_hConfigFileInfo;

        private CLogManager m_hLogManager;

        public CCSRVersionInfo(CLogManager f_hLogManager)
        {
            m_hLogManager = f_hLogManager;
            m_hStrHSModel = string.Empty;
            m_hStrHSFWU_URL = string.Empty;
            m_hStrFWUInfoFile = string.Empty;
            m_hStrReleaseNoteURL = string.Empty;
            m_hFWUFileList = new Dictionary<string, string>();
            m_hVersionInformationList = new Dictionary<string, Dictionary<string, string>>();
            m_boHSConnected = true;
            m_boCanBeUpdated = true;
            m_hCurrentVersion = new Version("0.0.0.0");
            m_hNewVersion = new Version("0.0.0.0");
            m_hConfigFileInfo = new CFWUFileInformation(m_hLogManager);
            m_hConfigFileInfo.setDownloadFileType(NorreTro.DownloadFileType.FWU_ConfFile);
        }

        /// <summary>
        /// The release note is deleted first because its path is built from the model name and the
        /// release-note URL. Both fields are cleared below, and clearing them first would break the
        /// path lookup.
        /// </summary>
        private void dispose()
        {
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
            if (null != m_hStrFWUInfoFile)
            {
                m_hStrFWUInfoFile = null;
            }
            if (null != m_hNewVersion)
            {
                m_hNewVersion = null;
            }
            if (null != m_hCurrentVersion)
            {
                m_hCurrentVersion = null;
            }
            // Each file named in the list is passed to deleteThisFile before the list is cleared
            // and released.
            if (null != m_hFWUFileList)
            {
                foreach (string hStrComponent in m_hFWUFileList.Keys)
                {
                    CHSUUpdateUtilities.deleteThisFile(m_hFWUFileList[hStrComponent]);
                }
                m_hFWUFileList.Clear();
                if (m_hFWUFileList is IDisposable)
                {
                    (m_hFWUFileList as IDisposable).Dispose();
                }
                m_hFWUFileList = null;
            }
            if (null != m_hVersionInformationList)
            {
                if (m_hVersionInformationList is IDisposable)
                {
                    (m_hVersionInformationList as IDisposable).Dispose();
                }
                m_hVersionInformationList = null;
            }
        }

        /// <summary>
        /// The argument must not be null, since Trim is called on it. Leading and trailing
        /// whitespace is removed before the model is stored and copied into the config descriptor;
        /// inner spaces stay and are only stripped when folder or info-file names are built.
        /// </summary>
        public virtual void setModelName(string f_hStrHSModel)
        {
            string hStrHSModel = f_hStrHSModel.Trim();
            m_hStrHSModel = hStrHSModel;
            m_hConfigFileInfo.setExtraInformation(hStrHSModel);
        }

        public virtual string getHSModel()
        {
            return m_hStrHSModel;
        }

        public virtual void setDeviceID(string f_hStrDeviceID)
        {
        }

        public virtual string getDeviceID()
        {
            return string.Empty;
        }

        /// <summary>
        /// A null or empty URL is ignored, keeping the previous URL in both this object and the
        /// config descriptor.
        /// </summary>
        public virtual void setFWU_URL(string f_hStrHSFWU_URL)
        {
            if (!string.IsNullOrEmpty(f_hStrHSFWU_URL))
            {
                m_hStrHSFWU_URL = f_hStrHSFWU_URL;
                m_hConfigFileInfo.setDownloadURL(f_hStrHSFWU_URL);
            }
        }

        /// <summary>
        /// Built once and cached. If the model or URL is still empty, generateFWUInfoFileName
        /// returns an empty string, nothing useful is cached, and the next call tries again.
        /// </summary>
        public virtual string getFWUInfoFileName()
        {
            if (string.IsNullOrEmpty(m_hStrFWUInfoFile))
            {
                m_hStrFWUInfoFile = CHSUUpdateUtilities.generateFWUInfoFileName(m_hStrHSModel, m_hStrHSFWU_URL);
            }
            return m_hStrFWUInfoFile;
        }

        public virtual string getFWU_URL()
        {
            return m_hStrHSFWU_URL;
        }

        /// <summary>
        /// Stores or replaces the version dictionary for one device path; a null or empty path or a
        /// null dictionary is ignored. Keys are matched with string.Compare, which is
        /// case-sensitive, so a path that differs only in case is added as a second entry.
        /// </summary>
        public virtual void setCurrentVersion(string f_hStrDevicePath, Dictionary<string, string> f_hlstVersionInfo)
        {
            if(!string.IsNullOrEmpty(f_hStrDevicePath) && null != f_hlstVersionInfo)
            {
                bool boFound = false;
                foreach (string hStrComponent in m_hVersionInformationList.Keys)
                {
                    Dictionary<string, string> hDeviceInfo = m_hVersionInformationList[hStrComponent];
                    if(0 == string.Compare(f_hStrDevicePath, hStrComponent))
                    {
                        boFound = true;
                        // The loop is left right after the value is replaced, so enumeration of
                        // the key collection does not continue after the dictionary has changed.
                        m_hVersionInformationList[hStrComponent] = f_hlstVersionInfo;
                        break;
                    }
                }
                if(!boFound)
                {
                    m_hVersionInformationList.Add(f_hStrDevicePath, f_hlstVersionInfo);
                }
            }    
        }

        public virtual void setCurrentVersion(Dictionary<string, string> f_hlstVersionInfo)
        {
        }

        public virtual void setNewVersion(Dictionary<string, string> f_hlstVersionInfo)
        {
            if (null != f_hlstVersionInfo)
            {
                if (null == m_hNewVersion)
                {
                    m_hNewVersion = new Version("0.0.0.0");
                }
                foreach (string hStrComponent in f_hlstVersionInfo.Keys)
                {
                    Version hVersion = CHSUUpdateUtilities.convertToVersion(f_hlstVersionInfo[hStrComponent]);
                    if (hVersion > m_hCurrentVersion)
                    {
                        m_hNewVersion = hVersion;
                    }
                }
            }
        }

        public virtual string getCurrentVersion(string f_hStrDevicePath)
        {
            if (m_hVersionInformationList.Count <= 0)
            {
                return getCurrentVersion();
            }
            else
            {
                Version hHeadsetVersion = null;
                foreach (string hStrComponent in m_hVersionInformationList.Keys)
                {
                    Dictionary<string, string> hDeviceInfo = m_hVersionInformationList[hStrComponent];
                    if (0 == string.Compare(f_hStrDevicePath, hStrComponent))
                    {
                        if (hDeviceInfo.ContainsKey(NorreTro.CFWUpdateStrings.FWU_DONGLEVERSION))
                        {
                            hHeadsetVersion = new Version(hDeviceInfo[NorreTro.CFWUpdateStrings.FWU_DONGLEVERSION]);
                        }
                        break;
                    }
                }

                string hStrHeadsetVersion = "1.0.2.0";
                if (null != hHeadsetVersion)
                {
                    hStrHeadsetVersion = hHeadsetVersion.ToString();
                }
                return hStrHeadsetVersion;
            }
        }

        public virtual string getCurrentVersion()
        {
            return string.Empty;
        }

        public virtual void resetCurrentVersion(string f_hStrComponent)
        {
            m_hCurrentVersion = new Version("0.0.0.0");
        }

        public virtual void resetCurrentVersion()
        {
            m_hCurrentVersion = new Version("0.0.0.0"); ;
        }

        /// <summary>
        /// The component argument is ignored; one new version is kept for the whole model.
        /// </summary>
        public virtual string getNewVersion(string f_hStrComponent)
        {
            return getNewVersion();
        }

        public virtual string getNewVersion()
        {
            // This default is also returned after disposal, when m_hNewVersion is null.
            string hStrNewVersion = "0.0.0.0";
            if (null != m_hNewVersion)
            {
                hStrNewVersion = m_hNewVersion.ToString();
            }
            return hStrNewVersion;
        }

        /// <summary>
        /// Uses the cached m_hStrFWUInfoFile, so the result contains the info file name only after
        /// getFWUInfoFileName has generated it. The destination folder already ends in a backslash,
        /// so the name is appended directly.
        /// </summary>
        public virtual string getFWUFileLocation()
        {
            return string.Format(@"{0}{1}", CHSUUpdateUtilities.getFWFileDestnPath(m_hStrHSModel), System.IO.Path.GetFileName(m_hStrFWUInfoFile));
        }

        public virtual void copyValues(IFWUVersionInfo f_hFWUVersionInfo)
        {
        }

        /// <summary>
        /// The relative name is prefixed with the current base URL, so setFWU_URL must have run
        /// first; base "base/" and "notes.txt" give "base/notes.txt". Empty input keeps the
        /// previous value.
        /// </summary>
        public virtual void setReleaseNoteURL(string f_hStrReleaseNoteURL)
        {
            if (!string.IsNullOrEmpty(f_hStrReleaseNoteURL))
            {
                m_hStrReleaseNoteURL = string.Format(@"{0}{1}", m_hStrHSFWU_URL, f_hStrReleaseNoteURL);
            }
        }

        public virtual string getReleaseNoteURL()
        {
            return m_hStrReleaseNoteURL;
        }

        /// <summary>
        /// Combines the model's firmware folder with the file-name part of the release-note URL.
        /// dispose calls this to find the file to delete, so it must still see the model and URL at
        /// that point.
        /// </summary>
        public virtual string getReleaseNoteDestnPath()
        {
            return string.Format(@"{0}\{1}", CHSUUpdateUtilities.getFWFileDestnPath(m_hStrHSModel), System.IO.Path.GetFileName(m_hStrReleaseNoteURL));
        }

        public virtual string getFWWebAddress(string f_hStrComponent)
        {
            return string.Empty;
        }

        /// <summary>
        /// Removing before adding replaces any earlier name for the same component. An empty
        /// component or file name is ignored.
        /// </summary>
        public virtual void setFWFileName(string f_hStrComponent, string f_hStrHSFileName)
        {
            if (!string.IsNullOrEmpty(f_hStrComponent) && !string.IsNullOrEmpty(f_hStrHSFileName))
            {
                if (m_hFWUFileList.ContainsKey(f_hStrComponent))
                {
                    m_hFWUFileList.Remove(f_hStrComponent);
                }
                m_hFWUFileList.Add(f_hStrComponent, f_hStrHSFileName);
            }
        }

        public virtual string getFWFileName(string f_hStrComponent)
        {
            return string.Empty;
        }

        public virtual string getFWFileDestn(string f_hStrComponent)
        {
            return string.Empty;
        }

        public virtual void deleteFiles()
        {
        }

        public virtual void setAsCannotBeUpdated(string f_hStrComponent)
        {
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

        /// <summary>
        /// For each component, adds an entry keyed by base URL plus file name, with the model
        /// folder plus file name as its value; base "base/" and "fw.bin" map "base/fw.bin" to the
        /// folder path ending in "fw.bin". Add is used, so a server path already in the caller's
        /// dictionary is not overwritten, and a Dictionary throws in that case. The return value is
        /// the caller dictionary's full count, including entries it held before the call; a null
        /// dictionary returns 0.
        /// </summary>
        public virtual int getDownloadFileDetails(ref IDictionary<string, string> f_hlstFileDetails)
        {
            if (null == f_hlstFileDetails)
            {
                return 0;
            }
            string hStrFileServerPath = string.Empty;
            string hStrFileNameLocal = string.Empty;
            string hStrFileNameAtServer = string.Empty;
            string hStrDestinationPath = CHSUUpdateUtilities.getFWFileDestnPath(m_hStrHSModel);
            foreach (string hStrComponent in m_hFWUFileList.Keys)
            {
                hStrFileNameLocal = m_hFWUFileList[hStrComponent];
                hStrFileServerPath = string.Format(@"{0}{1}", m_hStrHSFWU_URL, hStrFileNameLocal);
                hStrFileNameAtServer = string.Format(@"{0}{1}", hStrDestinationPath, hStrFileNameLocal);
                f_hlstFileDetails.Add(hStrFileServerPath, hStrFileNameAtServer);
            }
            return f_hlstFileDetails.Count;
        }

        public virtual string getFWFileDirectory()
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns at most one entry: the first component enumerated, keyed by FWU_DONGLE_PREFIX
        /// and paired with its local path. An empty file list gives an empty dictionary, and the
        /// break keeps a second Add from reusing the fixed key.
        /// </summary>
        public virtual IDictionary<string, string> getDownloadedFiles()
        {
            string hStrFileNameLocal = string.Empty;
            string hStrFileNameAtServer = string.Empty;
            IDictionary<string, string> hlstDownloadedFiles = new Dictionary<string, string>();

            string hStrDestinationPath = CHSUUpdateUtilities.getFWFileDestnPath(m_hStrHSModel);
            foreach (string hStrComponent in m_hFWUFileList.Keys)
            {
                hStrFileNameLocal = m_hFWUFileList[hStrComponent];
                hStrFileNameAtServer = string.Format(@"{0}{1}", hStrDestinationPath, hStrFileNameLocal);
                hlstDownloadedFiles.Add(NorreTro.CFWUpdateStrings.FWU_DONGLE_PREFIX, hStrFileNameAtServer);
                break;
            }
            return hlstDownloadedFiles;
        }

        public virtual CFWUFileInformation getConfigFileInfo()
        {
            return m_hConfigFileInfo;
        }

        private void writeToLog(string f_hStrFuncnName, string f_hStrMessage)
        {
            if (null != m_hLogManager)
            {
                string hStrLog = string.Format("{0}: {1}", f_hStrFuncnName, f_hStrMessage);
                m_hLogManager.writeLog(LogTypes.LOG_DEBUG, hStrLog);
            }
        }

        /// <summary>
        /// Only the disposing path releases state; nothing is done when called with false.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.dispose();
            }
        }

        /// <summary>
        /// Runs the cleanup in dispose(), which deletes the downloaded files, then suppresses
        /// finalization.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
