/*
 * Copies the DFU file fields found in the elements after the reader's position into one
 * CFWUFileInformation through its setters, and ignores any other element. The reader is read to
 * its end and closed here, so the caller cannot reuse it. An exception from reading or from
 * version parsing reaches the caller after the close and skips the log line.
 */
using System;
using System.Xml;
using NorreTro;

namespace GalsaZo
{
    public partial class CDownloadDFUFiles
    {
        /// <summary>
        /// Fills one entry from a FileInformation element: its type, version, download URL, file
        /// names and extra information. A HeadsetConfig entry is a product configuration file
        /// (FWU_ConfFile); the type text of every entry is kept as its device type.
        /// </summary>
        private void readFileData(XmlReader f_hReader, CFWUFileInformation f_hFileInformation)
        {
            // A null reader or target returns at once; the reader is not closed and nothing is
            // logged.
            if (null == f_hReader || null == f_hFileInformation)
            {
                return;
            }

            try
            {
                while (f_hReader.Read())
                {
                    if (XmlNodeType.Element != f_hReader.NodeType)
                    {
                        continue;
                    }

                    string hStrName = f_hReader.Name;

                    if (0 == hStrName.CompareTo(CFWUpdateStrings.FWU_ELEMENT_DFUFILE_TYPE))
                    {
                        string hStrType = f_hReader.ReadString().Trim();
                        f_hFileInformation.setDeviceType(hStrType);
                        // The type text is stored whatever it is. Only a case-insensitive
                        // HeadsetConfig match also marks the entry as a configuration file.
                        if (0 == string.Compare(hStrType, CFWUpdateStrings.FWU_ELEMENT_DFUFILE_TYPE_HEADSETCONFIG, true))
                        {
                            f_hFileInformation.setDownloadFileType(DownloadFileType.FWU_ConfFile);
                        }
                    }
                    else if (0 == hStrName.CompareTo(CFWUpdateStrings.FWU_ELEMENT_DFUFILE_VERSION))
                    {
                        Version hVersion = CHSUUpdateUtilities.convertToVersion(f_hReader.ReadString());
                        if (null != hVersion)
                        {
                            f_hFileInformation.setFileVersion(hVersion);
                        }
                    }
                    else if (0 == hStrName.CompareTo(CFWUpdateStrings.FWU_ELEMENT_DFUFILE_DOWNLOADURL))
                    {
                        f_hFileInformation.setDownloadURL(f_hReader.ReadString().Trim());
                    }
                    else if (0 == hStrName.CompareTo(CFWUpdateStrings.FWU_ELEMENT_DFUFILE_DOWNLOADFILENAME))
                    {
                        // This runs once for each file name element, so one entry can list several
                        // names.
                        f_hFileInformation.addFileNameToList(f_hReader.ReadString().Trim());
                    }
                    else if (0 == hStrName.CompareTo(CFWUpdateStrings.FWU_ELEMENT_DFUFILE_EXTRAINFORMATION))
                    {
                        f_hFileInformation.setExtraInformation(f_hReader.ReadString().Trim());
                    }
                }
            }
            finally
            {
                // The reader is closed here even when a malformed element throws.
                f_hReader.Close();
            }

            writeToLog("GalsaZo::CDownloadDFUFiles::readFileData", string.Format("{0} {1} {2}",
                f_hFileInformation.getDeviceType(), f_hFileInformation.getFileVersion(), f_hFileInformation.getExtraInformation()));
        }
    }
}
