/*
 * Builds the local folders and names used by the firmware update: a download folder under the
 * user's local application data, a subfolder per model, the remote info-file name, and config file
 * paths. getDownloadPath, getFWFileDestnPath and getConfigFileDownloadPath create their folder
 * when it is missing, so calling them changes the disk. Model names are stripped of spaces when
 * they become folder or info-file names.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using ZaldaLin;

namespace GalsaZo
{
    static partial class CHSUUpdateUtilities
    {
        /// <summary>
        /// Joins the local application data folder with two fixed folder constants, inserting no
        /// separator between the parts. The folder is created on any call that finds it missing.
        /// </summary>
        public static string getDownloadPath()
        {
            string hStrPath = string.Empty;
            string localApplicationDataFolderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            hStrPath = string.Format(@"{0}{1}{2}", localApplicationDataFolderPath, ZaldaLin.CAppUpdateStrings.HSU_UPDATE_INFO_COMMON_FOLDER,
                ZaldaLin.CAppUpdateStrings.HSU_FIRMWARE_COMMON_FOLDER);

            if (!Directory.Exists(hStrPath))
            {
                Directory.CreateDirectory(hStrPath);
            }

            return hStrPath;
        }

        /// <summary>
        /// Splitting on a single space and joining the parts removes every space, so "Model X 1"
        /// becomes folder "ModelX1". The result ends with a backslash, which callers rely on when
        /// they append file names directly. A null model throws.
        /// </summary>
        public static string getFWFileDestnPath(string f_hStrHSModel)
        {
            string sHSModel = new string(' ', 1);
            StringBuilder hStrHSModelRefined = new StringBuilder();
            foreach (string hStrData in f_hStrHSModel.Split(sHSModel.ToCharArray()))
            {
                hStrHSModelRefined = hStrHSModelRefined.Append(hStrData);
            }
            string hStrModel = hStrHSModelRefined.ToString();

            string hStrPath = string.Format(@"{0}{1}\", getDownloadPath(), hStrModel);
            if (!Directory.Exists(hStrPath))
            {
                Directory.CreateDirectory(hStrPath);
            }

            return hStrPath;
        }

        /// <summary>
        /// Joins the base URL, the model without spaces and the info-file suffix with no
        /// separators, so "base/" and "Model X" give "base/ModelX" plus the suffix. Returns an
        /// empty string when either input is null or empty.
        /// </summary>
        public static string generateFWUInfoFileName(string f_hStrHSModel, string f_hStrHSFWU_URL)
        {
            string hStrLocalFile = string.Empty;
            if (!string.IsNullOrEmpty(f_hStrHSModel) && !string.IsNullOrEmpty(f_hStrHSFWU_URL))
            {
                string sHSModel = new string(' ', 1);
                StringBuilder hStrHSModelRefined = new StringBuilder();
                foreach (string hStrData in f_hStrHSModel.Split(sHSModel.ToCharArray()))
                {
                    hStrHSModelRefined = hStrHSModelRefined.Append(hStrData);
                }
                string hStrModel = hStrHSModelRefined.ToString();

                hStrLocalFile = string.Format(@"{0}{1}{2}", f_hStrHSFWU_URL, hStrModel, ZaldaLin.CAppUpdateStrings.XMLTAG_FWU_INFO_FILENAME_SUFFIX);
                return hStrLocalFile;
            }
            return hStrLocalFile;
        }

        public static Version getLibraryVersion(string f_hStrFileName)
        {
            Version hVersion = new Version(0, 0, 0, 0);
            if (!string.IsNullOrEmpty(f_hStrFileName) && File.Exists(f_hStrFileName))
            {
                FileVersionInfo hFileInfo = FileVersionInfo.GetVersionInfo(f_hStrFileName);
                hVersion = new Version(hFileInfo.FileMajorPart, hFileInfo.FileMinorPart,
                    hFileInfo.FileBuildPart, hFileInfo.FilePrivatePart);
            }
            return hVersion;
        }

        public static string getConfigsFileFolder()
        {
            // Does not create the folder, unlike the download-path getters.
            return string.Format(@"{0}{1}{2}", getConfigurationFolder(), @"//PDS", ZaldaLin.CHeadSetupStrings.FIRMWARE_UPDATE_CONFIG_FOLDER_NAME);
        }

        /// <summary>
        /// The model name is used as given, spaces included, unlike getFWFileDestnPath.
        /// </summary>
        public static string getConfigFileForThisModel(string f_hStrHSModel)
        {
            return string.Format(@"{0}\{1}{2}", getConfigsFileFolder(), f_hStrHSModel, 
                ZaldaLin.CHeadSetupStrings.FIRMWARE_VALID_CONFIG_FILE_SUFFIX);
        }

        /// <summary>
        /// The three replacements run in order, each on the previous result, so text produced by
        /// one step can be changed by a later one. A null model returns null.
        /// </summary>
        public static string getFileNameAtServer(string f_hStrModel)
        {
            string hStrFileName = null;
            if (null != f_hStrModel)
            {
                hStrFileName = f_hStrModel.Replace(ZaldaLin.CHeadSetupStrings.FILE_NAME_PART_UNDERSCORE,
                        ZaldaLin.CHeadSetupStrings.FILE_NAME_PART_UNDERSCORE_AT_SERVER);
                hStrFileName = hStrFileName.Replace(ZaldaLin.CHeadSetupStrings.FILE_NAME_PART_HYPHEN,
                        ZaldaLin.CHeadSetupStrings.FILE_NAME_PART_HYPHEN_AT_SERVER);
                hStrFileName = hStrFileName.Replace(ZaldaLin.CHeadSetupStrings.FILE_NAME_PART_SPACE,
                        ZaldaLin.CHeadSetupStrings.FILE_NAME_PART_SPACE_AT_SERVER);
            }
            return hStrFileName;
        }

        public static string getConfigFileDownloadPath()
        {
            // Created if missing; getDownloadPath creates its parent first.
            string hStrDestinationPath = string.Format(@"{0}{1}", getDownloadPath(), NorreTro.CFWUpdateStrings.FWU_CONFIG_FILE_DOWNLOAD_TEMP_FOLDER_NAME);
 
            if (!Directory.Exists(hStrDestinationPath))
            {
                Directory.CreateDirectory(hStrDestinationPath);
            }
            return hStrDestinationPath;
        }

        public static string getConfigurationFolder()
        {
            string localApplicationDataFolderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            return string.Format(@"{0}{1}{2}", localApplicationDataFolderPath, ZaldaLin.CAppUpdateStrings.HSU_UPDATE_INFO_COMMON_FOLDER,
                ZaldaLin.CHeadSetupStrings.PELTEZA_APP_TITLE);
        }

        /// <summary>
        /// Returns the directory of the running executable, including the trailing backslash. If
        /// the path has no backslash, LastIndexOf gives -1 and the result is an empty string.
        /// </summary>
        public static string getApplicationExecutablePath()
        {
            string hApplicationPath = System.Windows.Forms.Application.ExecutablePath;
            int hnDelimiterLoc = hApplicationPath.LastIndexOf('\\');
            return hApplicationPath.Substring(0, hnDelimiterLoc + 1);
        }
    }
}
