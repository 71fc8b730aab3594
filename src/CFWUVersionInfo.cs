/*
 * Holds the firmware update state for one headset model. That state covers the update site URL,
 * the current and new versions for headset and base station, the firmware file names, the download
 * addresses and the local paths for the firmware and release note. Most addresses and paths are
 * built lazily by getters from the model name and URL, then cached in fields until a setter clears
 * them. Local files go in a per-model folder under the user's local application data, named after
 * the model with spaces removed and created on demand. Dispose runs CleanUp, which deletes the
 * release note and both firmware files through the native DeleteFileW and then nulls the fields.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Security;
using ZaldaLin;

public class CFWUVersionInfo : System.IDisposable
{
    #region MEMBERVARIABLE
    string      m_hStrHSFWU_URL; // reqiured to concatenate the form this url and name of the firmware to get the full url
    /// <summary>
    /// Full URL of the update info file, built by generateFWUInfoFileName; an empty value makes
    /// getFWUInfoFileName rebuild it.
    /// </summary>
    string      m_hStrHSFWUInfoFileName;
    /// <summary>
    /// Cached local path of the info file, filled on the first getFWUFileLocation call and never
    /// cleared afterwards.
    /// </summary>
    string      m_hStrFWUFileLocation;

    string      m_hStrCurrentHSVersion; // only headset version
    string      m_hStrCurrentBaseSVersion; // only base station version
    
    string      m_hStrNewHSVersion; // only headset version
    string      m_hStrNewBaseSVersion; // only for base station version
    string      m_hStrReleaseNoteURL; // the url returned from the web site
    /// <summary>
    /// Assigned only in getReleaseNoteDestnPath, so once built it stays even if the release note
    /// URL changes later.
    /// </summary>
    string      m_hStrReleaseNoteDestn;

    string      m_hStrHSModel;
    string      m_hStrHS_FWWebAddress; // where the firmware is located on the website
    string      m_hStrBaseS_FWWebAddress; // where the firmware is located on the website
    string      m_hStrHeadset_FWFileName; // firmware file name
    string      m_hStrBaseS_FWFileName; // firmware file name
    string      m_hStrHeadset_FWDestn; // where the firmware should be saved to
    string      m_hStrBaseS_FWDestn; // where the firmware should be saved to
    /// <summary>
    /// Starts true in the constructor and is cleared only by setAsCannotBeUpdated.
    /// </summary>
    bool        m_boCanBeUpdated;
    Boolean     m_boHSConnected;
    #endregion

    /// <summary>
    /// DeleteFileW takes a null-terminated UTF-16 path and returns nonzero on success.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "DeleteFileW")]
    private static extern unsafe int DeleteFile(char* f_pFileName);

    public CFWUVersionInfo( string f_hStrHSModel, string f_hStrHSFWU_URL)
    {
        // Trim throws on a null model, so a model name is required.
        m_hStrHSModel = f_hStrHSModel.Trim();

        m_boCanBeUpdated = true;

        // Set to empty first, so a null or empty URL argument, which setFWU_URL ignores, leaves
        // the URL empty rather than null.
        m_hStrHSFWU_URL = string.Empty;
        setFWU_URL( f_hStrHSFWU_URL);
        m_hStrHSFWUInfoFileName = string.Empty;

        // Contains is case-sensitive; a model holding the office headset name gets that default
        // version on both sides, any other model gets the not-supported version.
        if( f_hStrHSModel.Contains( CAppUpdateStrings.FWU_DW_OFFICE_HEADSET_MODEL))
        {
            m_hStrCurrentHSVersion = CAppUpdateStrings.FWU_DW_OFFICE_CURRENT_VERSION;
            m_hStrCurrentBaseSVersion = CAppUpdateStrings.FWU_DW_OFFICE_CURRENT_VERSION;
        }
        else
        {
            m_hStrCurrentHSVersion = CAppUpdateStrings.FWU_NOT_SUPPORTED_CURRENT_VERSION;
            m_hStrCurrentBaseSVersion = CAppUpdateStrings.FWU_NOT_SUPPORTED_CURRENT_VERSION;
        }
        m_boHSConnected = true;

        m_hStrNewHSVersion = CAppUpdateStrings.FWU_NO_NEW_VERSION_AVAILABLE;
        m_hStrNewBaseSVersion = CAppUpdateStrings.FWU_NO_NEW_VERSION_AVAILABLE;

        m_hStrHS_FWWebAddress = string.Empty;
        m_hStrBaseS_FWWebAddress = string.Empty;
        m_hStrHeadset_FWFileName = string.Empty;
        m_hStrBaseS_FWFileName   = string.Empty;
        m_hStrHeadset_FWDestn    = string.Empty;
        m_hStrBaseS_FWDestn      = string.Empty;
        m_hStrReleaseNoteURL     = string.Empty;
    }

    /// <summary>
    /// The release note is deleted before m_hStrHSModel is nulled, because building the release
    /// note path may split the model name. Firmware paths that are still empty strings are
    /// harmless, since File.Exists returns false for them.
    /// </summary>
    private void CleanUp()
    {
        deleteThisFile( getReleaseNoteDestnPath());

        if( null != m_hStrReleaseNoteURL)                
        {
            m_hStrReleaseNoteURL = null;
        }

        if( null != m_hStrHSModel)                
        {
            m_hStrHSModel = null;
        }

        if( null != m_hStrHSFWU_URL)                
        {
            m_hStrHSFWU_URL = null;
        }

        if( null != m_hStrHSFWUInfoFileName)        
        {
            m_hStrHSFWUInfoFileName = null;
        }

        if( null != m_hStrNewHSVersion)                
        {
            m_hStrNewHSVersion = null;
        }
        if( null != m_hStrNewBaseSVersion)                
        {
            m_hStrNewBaseSVersion = null;
        }
        // Headset firmware files all will be deleted
        if( null != m_hStrBaseS_FWDestn)                
        {
            deleteThisFile(m_hStrBaseS_FWDestn);
            m_hStrBaseS_FWDestn = null;
        }
        if( null != m_hStrHeadset_FWDestn)                
        {
            deleteThisFile(m_hStrHeadset_FWDestn);
            m_hStrHeadset_FWDestn = null;
        }
        if( null != m_hStrBaseS_FWFileName)                
        {
            m_hStrBaseS_FWFileName = null;
        }
        if( null != m_hStrHeadset_FWFileName)                
        {
            m_hStrHeadset_FWFileName = null;
        }
        // Headset firmware web addresses all will be deleted
        if( null != m_hStrHS_FWWebAddress)                
        {
            m_hStrHS_FWWebAddress = null;
        }
        if( null != m_hStrBaseS_FWWebAddress)                
        {
            m_hStrBaseS_FWWebAddress = null;
        }
    }

#region PROPERTIES
    public string getHSModel()
    {
        return m_hStrHSModel;
    }

    /// <summary>
    /// Builds the name on demand and rebuilds it whenever the field is empty, for example when the
    /// model or URL was missing at the earlier call.
    /// </summary>
    public string getFWUInfoFileName()
    {
        if( string.IsNullOrEmpty( m_hStrHSFWUInfoFileName))
        {
            generateFWUInfoFileName();
        }
        return m_hStrHSFWUInfoFileName;
    }

    public string getFWU_URL()
    {
        return m_hStrHSFWU_URL;
    }

    /// <summary>
    /// A null or empty argument keeps the previous value, so one side can be updated alone.
    /// </summary>
    public void setCurrentVersion( string f_hStrHSVersion, string f_hStrBaseSVersion)
    {
        if( !string.IsNullOrEmpty( f_hStrHSVersion))
        {
            m_hStrCurrentHSVersion = f_hStrHSVersion;
        }
        if( !string.IsNullOrEmpty( f_hStrBaseSVersion))
        {
            m_hStrCurrentBaseSVersion = f_hStrBaseSVersion;
        }
    }
    /// <summary>
    /// Returns the lower of the two, and the headset version on a tie. For example, headset "2.1"
    /// and base "2.0.5" compare as versions, minor 1 &gt; 0, so "2.0.5" is returned.
    /// </summary>
    public string getCurrentVersion()
    {
        string l_hStrHSVersion =null;
        l_hStrHSVersion =m_hStrCurrentHSVersion ;
        // Compares the versions part by part as numbers when both parse as versions, otherwise as
        // text, and returns the lower one.
        if( compareVersions( m_hStrCurrentHSVersion, m_hStrCurrentBaseSVersion) > 0)
        {  // m_hStrCurrentHSVersion is greater than m_hStrCurrentBaseSVersion
            l_hStrHSVersion = m_hStrCurrentBaseSVersion;
        }

        return l_hStrHSVersion;
    }
    /// <summary>
    /// Restores the same defaults the constructor chose, testing the trimmed model name.
    /// </summary>
    public void resetCurrentVersion()
    {
        if( m_hStrHSModel.Contains( CAppUpdateStrings.FWU_DW_OFFICE_HEADSET_MODEL))
        {
            m_hStrCurrentHSVersion = CAppUpdateStrings.FWU_DW_OFFICE_CURRENT_VERSION;
            m_hStrCurrentBaseSVersion = CAppUpdateStrings.FWU_DW_OFFICE_CURRENT_VERSION;
        }
        else
        {
            m_hStrCurrentHSVersion = CAppUpdateStrings.FWU_NOT_SUPPORTED_CURRENT_VERSION;
            m_hStrCurrentBaseSVersion = CAppUpdateStrings.FWU_NOT_SUPPORTED_CURRENT_VERSION;
        }
    }
    
    public void setNewVersion( string f_hStrHSVersion, string f_hStrBaseSVersion)
    {
        if( !string.IsNullOrEmpty( f_hStrHSVersion))
        {
            m_hStrNewHSVersion = f_hStrHSVersion;
        }
        if( !string.IsNullOrEmpty( f_hStrBaseSVersion))
        {
            m_hStrNewBaseSVersion = f_hStrBaseSVersion;
        }
    }
    /// <summary>
    /// Headset "1.10" against base "1.9" parses as versions with 10 &gt; 9, so "1.10" is returned.
    /// Compared as text it would lose, because '1' sorts before '9'. On a tie the headset version
    /// wins.
    /// </summary>
    public string getNewVersion()
    {
        string l_hStrNewFW =null;
        l_hStrNewFW = m_hStrNewHSVersion;
        // Same comparison as in getCurrentVersion, but this one returns the higher of the two new
        // versions.
        if( compareVersions( m_hStrNewHSVersion, m_hStrNewBaseSVersion) < 0)
        {
            l_hStrNewFW = m_hStrNewBaseSVersion;
        }

        return l_hStrNewFW;
    }

    public Int32 getNewFWVersion()
    {
        return 0;
    }

    public void setFWUFileLocation( string f_hStrFWUFileLocation)
    {
    }
    /// <summary>
    /// Reads the info file field directly, so getFWUInfoFileName must run first. Otherwise the file
    /// name part is empty and the folder path alone gets cached.
    /// </summary>
    public string getFWUFileLocation()
    {
        string l_hStrFWUFileLocation = null;

        if( string.IsNullOrEmpty( m_hStrFWUFileLocation))
        {
            l_hStrFWUFileLocation = string.Format( "{0}{1}", getFWFileDestnPath(), Path.GetFileName( m_hStrHSFWUInfoFileName));
            m_hStrFWUFileLocation = l_hStrFWUFileLocation ;
        }
         
        return m_hStrFWUFileLocation;
    }

    /// <summary>
    /// Copies every string except the model, the info file location and the release note
    /// destination; neither flag is copied. Both objects then name the same firmware paths, so
    /// disposing either one deletes those files.
    /// </summary>
    public void copyValues( CFWUVersionInfo f_hFWUVersionInfo)
    {
        if( null == f_hFWUVersionInfo)
        {
            return;
        }

        // Copy the data from the passed in variable
        m_hStrHSFWU_URL = f_hFWUVersionInfo.m_hStrHSFWU_URL ;
        m_hStrHSFWUInfoFileName = f_hFWUVersionInfo.m_hStrHSFWUInfoFileName ;
        m_hStrCurrentHSVersion = f_hFWUVersionInfo.m_hStrCurrentHSVersion ;
        m_hStrCurrentBaseSVersion = f_hFWUVersionInfo.m_hStrCurrentBaseSVersion ;
        m_hStrNewHSVersion = f_hFWUVersionInfo.m_hStrNewHSVersion ;
        m_hStrNewBaseSVersion = f_hFWUVersionInfo.m_hStrNewBaseSVersion ;
        m_hStrReleaseNoteURL = f_hFWUVersionInfo.m_hStrReleaseNoteURL ;
        m_hStrHS_FWWebAddress = f_hFWUVersionInfo.m_hStrHS_FWWebAddress ;
        m_hStrBaseS_FWWebAddress = f_hFWUVersionInfo.m_hStrBaseS_FWWebAddress ;
        m_hStrHeadset_FWFileName = f_hFWUVersionInfo.m_hStrHeadset_FWFileName ;
        m_hStrBaseS_FWFileName = f_hFWUVersionInfo.m_hStrBaseS_FWFileName ;
        m_hStrHeadset_FWDestn = f_hFWUVersionInfo.m_hStrHeadset_FWDestn ;
        m_hStrBaseS_FWDestn = f_hFWUVersionInfo.m_hStrBaseS_FWDestn ;
    }

    /// <summary>
    /// The note name is appended to the update URL: with URL "X/" and note "notes.txt" the result
    /// is "X/notes.txt". Null or empty names keep the old URL.
    /// </summary>
    public void setReleaseNoteURL( string f_hStrReleaseNoteURL)
    { 
        if( !string.IsNullOrEmpty( f_hStrReleaseNoteURL))
        {
            m_hStrReleaseNoteURL = string.Format( "{0}{1}", m_hStrHSFWU_URL, f_hStrReleaseNoteURL);
        }
    }
    public string getReleaseNoteURL()
    {
        return m_hStrReleaseNoteURL;
    }

    /// <summary>
    /// Uses the file name part of the release note URL. If it runs before setReleaseNoteURL, the
    /// cached path ends in a separator with no file name. File.Exists is false for such a path, so
    /// CleanUp deletes nothing.
    /// </summary>
    public string getReleaseNoteDestnPath()
    {
        string l_hStrResult = null;

        if( string.IsNullOrEmpty( m_hStrReleaseNoteDestn))
        {
            l_hStrResult = string.Format( "{0}\\{1}", getFWFileDestnPath(), Path.GetFileName( m_hStrReleaseNoteURL));
            m_hStrReleaseNoteDestn = l_hStrResult;
        }

        return m_hStrReleaseNoteDestn; 
    }

    public void setHS_FWWebAddress( string f_hStrHSWebAddress)
    {
        if( !string.IsNullOrEmpty( f_hStrHSWebAddress))
        {
            m_hStrHS_FWWebAddress = f_hStrHSWebAddress;
        }
    }
    /// <summary>
    /// With no file name set yet, the cached address is the update URL alone, and it stays until
    /// setHS_FWFileName clears it.
    /// </summary>
    public string getHS_FWWebAddress()
    {
        string l_hStrResult = null;

        if( string.IsNullOrEmpty( m_hStrHS_FWWebAddress))
        {
            l_hStrResult = string.Format( "{0}{1}", getFWU_URL(), getHS_FWFileName());
            m_hStrHS_FWWebAddress = l_hStrResult;
        }
        return m_hStrHS_FWWebAddress; 
    }

    public void setBaseS_FWWebAddress( string f_hStrBaseS_FWWebAddress)
    {
        if( !string.IsNullOrEmpty( f_hStrBaseS_FWWebAddress))
        {
            m_hStrBaseS_FWWebAddress = f_hStrBaseS_FWWebAddress;
        }
    }
    /// <summary>
    /// Built the same way as the headset address, from the update URL and the base station file
    /// name.
    /// </summary>
    public string getBaseS_FWWebAddress()
    {
        string l_hStrResult = null;

        if( string.IsNullOrEmpty( m_hStrBaseS_FWWebAddress))
        {
            l_hStrResult = string.Format( "{0}{1}", getFWU_URL(), getBaseS_FWFileName());
            m_hStrBaseS_FWWebAddress = l_hStrResult;
        }

        return m_hStrBaseS_FWWebAddress; 
    }

    /// <summary>
    /// Null or empty names are ignored. A new name clears the address and destination, and the two
    /// getter calls build them anew from it.
    /// </summary>
    public void setHS_FWFileName( string f_hStrHSFileName)
    {
        if( !string.IsNullOrEmpty( f_hStrHSFileName))
        {
            m_hStrHeadset_FWFileName = f_hStrHSFileName;
            // Any address set earlier through setHS_FWWebAddress is discarded here and rebuilt
            // from the URL and the new name.
            m_hStrHS_FWWebAddress = string.Empty;
            m_hStrHeadset_FWDestn = string.Empty;

            // current web address has become invalid, generate a new calue
            getHS_FWWebAddress();
            // current file destination is invalid, generate a new calue
            getHS_FWFileDestn();
        }
    }
    public string getHS_FWFileName()
    {
        return m_hStrHeadset_FWFileName;
    }

    public void setBaseS_FWFileName( string f_hStrBaseSFileName)
    {
        if( !string.IsNullOrEmpty( f_hStrBaseSFileName))
        {
            // Clears the cached address and destination and rebuilds both at once, just as
            // setHS_FWFileName does for the headset.
            m_hStrBaseS_FWFileName = f_hStrBaseSFileName;
            m_hStrBaseS_FWWebAddress = string.Empty;
            m_hStrBaseS_FWDestn = string.Empty;

            // current web address has become invalid, generate a new calue
            getBaseS_FWWebAddress();
            // current file destination is invalid, generate a new calue
            getBaseS_FWFileDestn();
        }
    }
    public string getBaseS_FWFileName()
    {
        return m_hStrBaseS_FWFileName;
    }

    /// <summary>
    /// Calling getFWFileDestnPath also creates the folder, even when only the path string is
    /// wanted.
    /// </summary>
    public string getHS_FWFileDestn()
    {
        string l_hStrResult = null;
        if( string.IsNullOrEmpty( m_hStrHeadset_FWDestn))
        {
            l_hStrResult = string.Format( "{0}{1}", getFWFileDestnPath(), m_hStrHeadset_FWFileName);
            m_hStrHeadset_FWDestn = l_hStrResult;
        }
        return m_hStrHeadset_FWDestn; 
    }

    /// <summary>
    /// Cached on the first call; only setBaseS_FWFileName clears it so that it is rebuilt.
    /// </summary>
    public string getBaseS_FWFileDestn()
    {
        string l_hStrResult = null;
        if( string.IsNullOrEmpty( m_hStrBaseS_FWDestn))
        {
            l_hStrResult = string.Format( "{0}{1}", getFWFileDestnPath(), m_hStrBaseS_FWFileName);
            m_hStrBaseS_FWDestn = l_hStrResult;
        }
        return m_hStrBaseS_FWDestn; 
    }

    /// <summary>
    /// Recomputed on every call and not cached. The model is split on single spaces and the parts
    /// are joined again, so every space is dropped: "Model X 10" becomes "ModelX10", and double
    /// spaces only add empty parts. Tabs are kept. A null model throws here.
    /// </summary>
    public string getFWFileDestnPath()
    {
        string l_hStrFileDestn = null;
        string l_hStrProdName = null;
        string l_hStrAppDataDir = null;

        // Remove the space and the like
        char[]  l_charArray = null;
        l_charArray = new Char[1];
        l_charArray[0] = ' ';
        System.Collections.IEnumerator  l_hEnumerator = null;
        System.Text.StringBuilder       l_hStrBuilder = null;
        string[]    l_hStrArrayResult = null;
        l_hEnumerator = null;
        l_hStrBuilder = null;
        l_hStrProdName = null;
        l_hStrAppDataDir = null;
        l_hStrFileDestn = null;

        l_hStrArrayResult = m_hStrHSModel.Split( l_charArray);
        l_hEnumerator = l_hStrArrayResult.GetEnumerator();
        l_hStrBuilder = new System.Text.StringBuilder();

        while ( l_hEnumerator.MoveNext() )
        {              
            l_hStrBuilder = l_hStrBuilder.Append( l_hEnumerator.Current);
        }

        l_hStrProdName = l_hStrBuilder.ToString();

        l_hStrAppDataDir = Environment.GetFolderPath( Environment.SpecialFolder.LocalApplicationData);
        // The path is LocalApplicationData, then the two common folder strings, then the product
        // name, and it always ends in a backslash, so callers append file names directly.
        l_hStrFileDestn = string.Format( "{0}{1}{2}{3}\\", l_hStrAppDataDir, CAppUpdateStrings.HSU_UPDATE_INFO_COMMON_FOLDER, CAppUpdateStrings.HSU_FIRMWARE_COMMON_FOLDER, l_hStrProdName);
        if( !Directory.Exists( l_hStrFileDestn))
        {
            // CreateDirectory also creates any missing parent folders.
            Directory.CreateDirectory( l_hStrFileDestn);
        }

        return l_hStrFileDestn;
    }

    // Delete all of Headset and Base Station FW files; both newly downloaded as well as possibly old files
    public void deleteFiles()
    {
        deleteThisFile(getBaseS_FWFileDestn());
        deleteThisFile(getHS_FWFileDestn());
    }

    /**
     * @brief   Mark this HS Update as not to be updated; typically when headsetconnected () has detected that there is no headset 
     * connected to the device. In such cases, there is a chance that it will unnecesaryl update the headset anyways
     */
    public void setAsCannotBeUpdated()
    {
        // Only sets the flag; none of the other methods here check it.
        m_boCanBeUpdated = false;
    }

    /**
     * @brief   Indicate that there is no headset connected to the PC
     */
    public void noHeadsetConnected()
    {
        m_boHSConnected = false;
    }

    /**
     * @brief   Indicate headset that left to be connected
     */
    public void headsetConnected()
    {
        m_boHSConnected = true;
    }

#endregion

    // PRIVATE METHODS
    private void generateFWUInfoFileName()
    {
        System.Text.StringBuilder       l_hStrBuilder = null;
        System.Collections.IEnumerator  l_hEnumerator = null;
        char[]      l_charArray = null;
        string      l_hStrProdName;
        string[]    l_hStrArrayResult = null;
        l_hEnumerator = null;
        l_hStrBuilder = null;
        l_hStrProdName = null;
        if( string.IsNullOrEmpty( m_hStrHSModel) ||  string.IsNullOrEmpty( m_hStrHSFWU_URL))
        {
            return;
        }

        // Remove the space and the like
        l_charArray = new Char[1];
        l_charArray[0] = ' ';
        l_hStrArrayResult = m_hStrHSModel.Split( l_charArray);
        l_hEnumerator = l_hStrArrayResult.GetEnumerator();
        l_hStrBuilder = new System.Text.StringBuilder();

        while ( l_hEnumerator.MoveNext() )
        {              
            l_hStrBuilder = l_hStrBuilder.Append( l_hEnumerator.Current);
        }

        l_hStrProdName = l_hStrBuilder.ToString();

        m_hStrHSFWUInfoFileName = string.Format( "{0}{1}{2}", m_hStrHSFWU_URL, l_hStrProdName, CAppUpdateStrings.XMLTAG_FWU_INFO_FILENAME_SUFFIX);
        return;
    }

    // compare two version strings numerically, falling back to text when either does not parse
    private static int compareVersions( string f_hStrFirst, string f_hStrSecond)
    {
        try
        {
            return new Version( f_hStrFirst).CompareTo( new Version( f_hStrSecond));
        }
        catch( Exception)
        {
            return string.Compare( f_hStrFirst, f_hStrSecond);
        }
    }

    // set the url for accessing the firmware (generally the product web site)
    private void setFWU_URL( string f_hStrHSFWU_URL)
    {
        if( !string.IsNullOrEmpty( f_hStrHSFWU_URL))
        {
            m_hStrHSFWU_URL = f_hStrHSFWU_URL;
        }
    }

    /// <summary>
    /// File.Exists is false for null, empty or invalid paths and for folders, so only real files
    /// reach the native call. Exceptions and the DeleteFile result are both ignored, so a failed
    /// delete passes silently.
    /// </summary>
    private void deleteThisFile( string f_hStrFileName)
    {
        if( File.Exists( f_hStrFileName))
        {
            unsafe 
            { 
                IntPtr l_ptrFileName = IntPtr.Zero;
                try
                {
                    // StringToHGlobalAuto copies the path into unmanaged memory with a terminating
                    // null; on Windows it is UTF-16, which DeleteFileW needs.
                    l_ptrFileName = Marshal.StringToHGlobalAuto( f_hStrFileName);
                    int delRes = DeleteFile((char*)l_ptrFileName.ToPointer());
                }
                catch( Exception)
                {
                }
                finally
                {
                    // Runs even when allocation failed, because FreeHGlobal does nothing with
                    // IntPtr.Zero.
                    Marshal.FreeHGlobal( l_ptrFileName);
                }
            }
        }
    }

#region IDispose
     /// <summary>
     /// Cleanup runs only for true; the false path releases nothing, since the class keeps no
     /// unmanaged memory between calls.
     /// </summary>
     protected virtual void  Dispose( Boolean f_bDisposeManagedResourceAsWll )
     { 
        if( f_bDisposeManagedResourceAsWll == true )
        {
            CleanUp();
        }
     }

     /// <summary>
     /// A second call reaches CleanUp with a null model and works only if the release note path was
     /// cached earlier; otherwise building that path throws.
     /// </summary>
     public void Dispose()
     {
         Dispose(true);
         // A finalizer added in a derived class will then not run after explicit disposal.
         GC.SuppressFinalize(this);
     }
#endregion IDispose

}
