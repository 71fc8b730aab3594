/*
 * Declares the contract for a firmware-update version record and two native callback signatures.
 * Callers give it a model name, device ID and update URL. They store current and new versions per
 * component or device path, then query file names, locations and release-note paths. copyValues
 * takes another record's values. Boolean returns cross to native code as a single byte.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace GalsaZo
{
    public interface IFWUVersionInfo
    {
        void readNewVersionInfo(XmlTextReader f_hReader);

        void setModelName(string f_hStrHSModel);

        string getHSModel();

        void setDeviceID(string f_hStrDeviceID);

        string getDeviceID();

        void setFWU_URL(string f_hStrHSFWU_URL);

        string getFWUInfoFileName();

        string getFWU_URL();

        /// <summary>
        /// There are two overloads: one keyed by a device path and one for the whole record.
        /// getCurrentVersion has the same split.
        /// </summary>
        void setCurrentVersion(string f_hStrDevicePath, Dictionary<string, string> f_hlstVersionInfo);
        void setCurrentVersion(Dictionary<string, string> f_hlstVersionInfo);
        
        void setNewVersion(Dictionary<string, string> f_hlstVersionInfo);

        string getCurrentVersion(string f_hStrDevicePath);

        string getCurrentVersion();

        void resetCurrentVersion(string f_hStrComponent);

        void resetCurrentVersion();

        string getNewVersion(string f_hStrComponent);

        string getNewVersion();

        string getFWUFileLocation();

        void copyValues(IFWUVersionInfo f_hFWUVersionInfo);

        /// <summary>
        /// U1 marshals this bool as one byte, not as the default four-byte Win32 BOOL.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool canFWBeUpdated();

        void setReleaseNoteURL(string f_hStrReleaseNoteURL);

        string getReleaseNoteURL();

        string getReleaseNoteDestnPath();

        string getFWWebAddress(string f_hStrComponent);
        void setFWFileName(string f_hStrComponent, string f_hStrHSFileName);
        string getFWFileDirectory();
        string getFWFileName(string f_hStrComponent);

        void deleteFiles();

        void setAsCannotBeUpdated(string f_hStrComponent);

        void noHeadsetConnected();
        void headsetConnected();

        #region Enhacements
        /// <summary>
        /// The dictionary is passed by ref, so an implementation may replace the caller's instance
        /// as well as fill it.
        /// </summary>
        int getDownloadFileDetails(ref IDictionary<string,string> f_hlstFileDetails);
        IDictionary<string, string> getDownloadedFiles();
        CFWUFileInformation getConfigFileInfo();
        #endregion
    }

    /// <summary>
    /// A native callback that takes five pointers to signed-byte strings. Callers must supply them
    /// from unsafe code.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe delegate bool isDriverInstalledDelegate(sbyte* f_pcProviderName, sbyte* f_pcDeviceDesc, sbyte* f_pcVID, sbyte* f_pcPID, sbyte* f_pcDriverVersion);
    
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal delegate bool isMachine64BitDelegate();
}
