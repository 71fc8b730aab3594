/*
 * Keeps the update state for the host application and a list of per-model firmware records, and
 * answers whether any update is available. The application side compares a current and a new
 * version string. Each model record is looked up by model name, created on demand through
 * createFWVersionObject, and disposed with this object. The destination of the setup file is built
 * once in the constructor from the common application data folder. Release-note paths are cached
 * on first read, so setReleaseNoteURL has to run before getReleaseNoteDestnFileName is first
 * called.
 */
using System;
using System.Collections.Generic;

using RalteRia;

using ZaldaLin;

using GalsaZo;

public partial class CHSUVersionInfo: IDisposable
{
    private String m_hStrDownloadURL;
    private String m_hStrWebAddress;
    private String m_hStrUpdateDestnLocation;
    private String m_hStrCurrentHSUVersion;
    private String m_hStrNewHSUVersion;
    private String m_hStrReleaseNoteURL;
    private String m_hStrReleaseNoteDestn;


    /// <summary>
    /// Holds at most one record per model name, because setThisHSModelInfo looks the name up before
    /// adding. The records are owned here and disposed in releaseResources.
    /// </summary>
    private List<IFWUVersionInfo> m_hlstFWUVersions;

    private CLogManager m_hLogManager;

    public CHSUVersionInfo(CLogManager f_hLogManager)
    {
        m_hLogManager = f_hLogManager;

        m_hStrCurrentHSUVersion = CAppUpdateStrings.FWU_NOT_SUPPORTED_CURRENT_VERSION;
        m_hStrNewHSUVersion = CAppUpdateStrings.FWU_NO_NEW_VERSION_AVAILABLE;
        m_hStrReleaseNoteURL = string.Empty;
        m_hlstFWUVersions = new List<IFWUVersionInfo>();
        
        // Computed once here, so getUpdateFileDestnPath needs no setup call later.
        setUpdateFileDestnPath();
    }

    private void releaseResources()
    {
        // Takes records from the front and disposes each one that implements IDisposable. The list
        // ends up empty rather than null, so later lookups still work.
        while (m_hlstFWUVersions.Count > 0)
        {
            IFWUVersionInfo l_hModelInfo = m_hlstFWUVersions[0];
            m_hlstFWUVersions.RemoveAt(0);
            IDisposable l_hDisposable = l_hModelInfo as IDisposable;
            if (null != l_hDisposable)
            {
                l_hDisposable.Dispose();
            }
        }

        if (null != m_hStrReleaseNoteURL)
        {
            m_hStrReleaseNoteURL = null;
        }
        if (null != m_hStrNewHSUVersion)
        {
            m_hStrNewHSUVersion = null;
        }
    }
    
    public String getHSUDownloadURL()
    {
        return m_hStrWebAddress;
    }

    public String getUpdateFileDestnPath()
    {
        return m_hStrUpdateDestnLocation;
    }

    public IFWUVersionInfo getThisHSModelInfo(String f_hStrHSModel)
    {
        if (string.IsNullOrEmpty(f_hStrHSModel))
        {
            return null;
        }

        IFWUVersionInfo l_hModelInfo = null;
        List<IFWUVersionInfo> l_hlstFWUVersions = m_hlstFWUVersions;
        if (null == l_hlstFWUVersions)
        {
            return null;
        }

        // Returns the first record whose model name matches under string.Compare, which is
        // case-sensitive. Gives null when nothing matches or the name is null or empty.
        foreach (IFWUVersionInfo l_tempModelInfo in l_hlstFWUVersions)
        {
            if (0 == string.Compare(f_hStrHSModel, l_tempModelInfo.getHSModel()))
            {
                l_hModelInfo = l_tempModelInfo;
                break;
            }
        }

        return l_hModelInfo;
    }

    public IFWUVersionInfo setThisHSModelInfo(String f_hStrModelName, String f_hStrFWU_URL)
    {
        if (null == m_hlstFWUVersions)
        {
            return null;
        }

        // An existing record is returned unchanged, even when f_hStrFWU_URL differs from its
        // stored URL. A new one is added only for a non-empty name, and only if
        // createFWVersionObject succeeds, which also needs a non-empty URL.
        IFWUVersionInfo l_hModelInfo = getThisHSModelInfo(f_hStrModelName);
        if((null == l_hModelInfo) && (false == string.IsNullOrEmpty(f_hStrModelName)))
        {
            l_hModelInfo = createFWVersionObject(f_hStrModelName, f_hStrFWU_URL);
            if (null != l_hModelInfo)
            {
                m_hlstFWUVersions.Add(l_hModelInfo);
            }
        }
        return l_hModelInfo;
    }

    public IFWUVersionInfo setThisHSModelInfo(IFWUVersionInfo f_hFWUVersionInfo)
    {
        if (null == m_hlstFWUVersions)
        {
            return null;
        }

        // f_hFWUVersionInfo must not be null, since it is dereferenced here. Whether found or
        // newly created, the stored record then receives the values through copyValues.
        IFWUVersionInfo l_hModelInfo = getThisHSModelInfo(f_hFWUVersionInfo.getHSModel());
        if (null == l_hModelInfo)
        {
            l_hModelInfo = setThisHSModelInfo(f_hFWUVersionInfo.getHSModel(), f_hFWUVersionInfo.getFWU_URL());
        }

        if (null != l_hModelInfo)
        {
            l_hModelInfo.copyValues(f_hFWUVersionInfo);
        }

        return l_hModelInfo;
    }

    public List<IFWUVersionInfo> getListOfFWUVersions()
    {
        return m_hlstFWUVersions;
    }

    public bool isUpdateAvailable()
    {
        if (isHSUUpdateAvailable())
        {
            return true;
        }

        // One model that reports it can be updated is enough. With an empty list, the answer rests
        // on the application check above.
        foreach (IFWUVersionInfo l_hModelInfo in m_hlstFWUVersions)
        {
            if (l_hModelInfo.canFWBeUpdated())
            {
                return true;
            }
        }

        return false;
    }

    public String getCurrentHSUVersion()
    {
        return m_hStrCurrentHSUVersion;
    }

    public void setCurrentHSUVersion(String f_hStrCurrentHSUVersion)
    {
        m_hStrCurrentHSUVersion = f_hStrCurrentHSUVersion;
    }

    public String getNewHSUVersion()
    {
        return m_hStrNewHSUVersion;
    }

    public void setNewHSUVersion(String f_hStrNewHSUVersion)
    { 
        m_hStrNewHSUVersion = f_hStrNewHSUVersion;
        setHSUDownloadURL();
    }

    public String getReleaseNoteURL()
    {
        return m_hStrReleaseNoteURL;
    }

    public void setReleaseNoteURL(String f_hStrReleaseNoteURL)
    {
        // A null or empty name keeps the previous value. Otherwise the name is appended to
        // m_hStrDownloadURL with no separator, so prefix P and "notes.txt" give P followed by
        // "notes.txt".
        if (false == string.IsNullOrEmpty(f_hStrReleaseNoteURL))
        {
            m_hStrReleaseNoteURL = string.Format("{0}{1}", m_hStrDownloadURL, f_hStrReleaseNoteURL);
        }
    }

    public String getReleaseNoteDestnFileName()
    {
        // Cached after the first call, so a later setReleaseNoteURL no longer changes the returned
        // path.
        if (string.IsNullOrEmpty(m_hStrReleaseNoteDestn))
        {
            m_hStrReleaseNoteDestn = string.Format("{0}\\{1}", getUpdateFileDestn(), System.IO.Path.GetFileName(m_hStrReleaseNoteURL));
        }
        return m_hStrReleaseNoteDestn;
    }

    public bool isHSUUpdateAvailable()
    {
        // Both strings are parsed by System.Version, which throws on text that is not two to four
        // numeric parts. The comparison is numeric per part, so current "1.2.3" against new
        // "1.10.0" gives 2 < 10 and returns true.
        if ((false == string.IsNullOrEmpty(m_hStrCurrentHSUVersion)) && (false == string.IsNullOrEmpty(m_hStrNewHSUVersion)))
        {
            Version l_hCurrentVer = new Version(m_hStrCurrentHSUVersion);
            Version l_hNewVer = new Version(m_hStrNewHSUVersion);

            int l_iCompare = l_hCurrentVer.CompareTo(l_hNewVer);
            if (l_iCompare < 0)
            {
                return true;
            }
        }

        return false;
    }
    
    public void setFWCannotBeUpdated()
    {
        foreach (IFWUVersionInfo l_hModelInfo in m_hlstFWUVersions)
        {
            l_hModelInfo.setAsCannotBeUpdated(string.Empty);
        }
    }

    // HELPER Functions
    private void setUpdateFileDestnPath()
    {
         String l_hAppDataDir = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
         m_hStrUpdateDestnLocation = string.Format("{0}{1}", getUpdateFileDestn(), CAppUpdateStrings.HSU_SETUP_FILENAME);
    }

     private String getUpdateFileDestn()
     {
         String l_hAppDataDir = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
         // The folder and the two constants are joined with no separator of their own, so any path
         // separators must come from the constants.
         return string.Format("{0}{1}{2}", l_hAppDataDir, CAppUpdateStrings.HSU_UPDATE_INFO_COMMON_FOLDER, CAppUpdateStrings.HSU_UPDATE_INFO_HSU_FOLDER);
     }

    private IFWUVersionInfo createFWVersionObject(String f_hStrModelName, String f_hStrFWU_URL)
    {
        // Stays null unless both the name and the URL are non-empty.
        IFWUVersionInfo l_hFWInfo = null;
        if ((false == string.IsNullOrEmpty(f_hStrModelName)) && (false == string.IsNullOrEmpty(f_hStrFWU_URL)))
        {
            // A substring match on the model name picks the record type. Names containing
            // FWU_DW_OFFICE_HEADSET_MODEL get CDWOVersionInfo, and every other name gets
            // CCSRVersionInfo.
            if (f_hStrModelName.Contains(CAppUpdateStrings.FWU_DW_OFFICE_HEADSET_MODEL))
            {
                l_hFWInfo = new CDWOVersionInfo(m_hLogManager);
            }
            else
            {
                l_hFWInfo = new CCSRVersionInfo(m_hLogManager);
            }
            l_hFWInfo.setModelName(f_hStrModelName);
            l_hFWInfo.setFWU_URL(f_hStrFWU_URL);
            return l_hFWInfo;
        } 

        return l_hFWInfo;
    }

    #region IDisposable Members
    protected virtual void Dispose(bool disposing)
    {
        // Cleanup runs only on an explicit Dispose; with disposing false nothing is released.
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

    #endregion
}
