/*
 * Keeps one shared instance that parses a firmware-update XML index into a list of
 * CFWUFileInformation entries and lets callers look entries up by file type. The caller sets the
 * index URL, and readFWUInfoFile then reads the file found at getDFUFileDownloadLocn, clearing and
 * refilling the list. readFileData fills each entry from its element's subtree. The lookups return
 * the first matching entry, or null when none matches.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using RalteRia;

namespace GalsaZo
{
    public partial class CDownloadDFUFiles : IDisposable
    {
        /// <summary>
        /// Public, and refilled by each readFWUInfoFile call, so entries taken from it before a
        /// re-read are no longer in it afterwards.
        /// </summary>
        public List<CFWUFileInformation> m_hlstDownloadFiles;

        private static CDownloadDFUFiles m_hActiveInstance;

        private string m_hStrDFUFileURL;

        private CLogManager m_hLogManager;

        /// <summary>
        /// Creates the instance on the first call only; later calls return that instance and ignore
        /// their logger argument.
        /// </summary>
        public static CDownloadDFUFiles getInstance(CLogManager f_hLogManager)
        {
            if(null == m_hActiveInstance)
            {
                m_hActiveInstance = new CDownloadDFUFiles(f_hLogManager);
            }
            return m_hActiveInstance;
        }

        private void dispose()
        {
            if(null != m_hStrDFUFileURL)
            {
                m_hStrDFUFileURL = null;
            }

            if(null != m_hlstDownloadFiles)
            {
                m_hlstDownloadFiles.Clear();
                if (m_hlstDownloadFiles is IDisposable)
                {
                    (m_hlstDownloadFiles as IDisposable).Dispose();
                }
                m_hlstDownloadFiles = null;
            }
        }

        public void setDFUFileURL(string f_hStrDFUFileURL)
        {
            m_hStrDFUFileURL = f_hStrDFUFileURL;
        }

        public string getDFUFileURL()
        {
            return m_hStrDFUFileURL;
        }

        /// <summary>
        /// Joins the download folder from getDownloadPath, which is created if missing, with the
        /// file-name part of the URL. With the initial empty URL, the result is just the folder.
        /// </summary>
        public string getDFUFileDownloadLocn()
        {
            return string.Format(@"{0}{1}", CHSUUpdateUtilities.getDownloadPath(), Path.GetFileName(m_hStrDFUFileURL));
        }

        /// <summary>
        /// The list is cleared before parsing, so a failure partway leaves only the entries read so
        /// far. Setting XmlResolver to null stops the reader from resolving external resources such
        /// as DTDs. Elements other than file-information elements produce no entry, but Read still
        /// visits their children.
        /// </summary>
        public void readFWUInfoFile()
        {
            XmlTextReader hxmlReader = new XmlTextReader(getDFUFileDownloadLocn());
            hxmlReader.XmlResolver = null;
            CFWUFileInformation hFileInformation;
            m_hlstDownloadFiles.Clear();

            try
            {
                while (hxmlReader.Read())
                {
                    if (XmlNodeType.Element != hxmlReader.NodeType)
                    {
                        continue;
                    }

                    if (NorreTro.CFWUpdateStrings.FWU_VERSION_INFO_FILE_ROOT == hxmlReader.Name)
                    {
                        continue;
                    }

                    if (0 == hxmlReader.Name.CompareTo(NorreTro.CFWUpdateStrings.EMPTY_STRING))
                    {
                        continue;
                    }

                    // ReadSubtree limits readFileData to this element and its descendants.
                    if (0 == hxmlReader.Name.CompareTo(NorreTro.CFWUpdateStrings.FWU_ELEMENT_FILE_INFORMATION))
                    {
                        hFileInformation = new CFWUFileInformation(m_hLogManager);
                        readFileData(hxmlReader.ReadSubtree(), hFileInformation);
                        m_hlstDownloadFiles.Add(hFileInformation);
                    }
                }
            }
            catch (KeyNotFoundException ex)
            {
                // Every handler closes the reader, logs the message and rethrows the original
                // exception, so no partial read is reported as finished.
                hxmlReader.Close();
                writeToLog("GalsaZo::CDownloadDFUFiles::readFWUInfoFile", string.Concat("Exception : ", ex.Message));
                throw;
            }
            catch (System.Xml.XmlException ex)
            {
                hxmlReader.Close();
                writeToLog("GalsaZo::CDownloadDFUFiles::readFWUInfoFile", string.Concat("Exception : ", ex.Message));
                throw;
            }
            catch (InvalidOperationException ex)
            {
                hxmlReader.Close();
                writeToLog("GalsaZo::CDownloadDFUFiles::readFWUInfoFile", string.Concat("Exception : ", ex.Message));
                throw;
            }
            catch (FileNotFoundException ex)
            {
                hxmlReader.Close();
                writeToLog("GalsaZo::CDownloadDFUFiles::readFWUInfoFile", string.Concat("Exception : ", ex.Message));
                throw;
            }
            catch (DirectoryNotFoundException ex)
            {
                hxmlReader.Close();
                writeToLog("GalsaZo::CDownloadDFUFiles::readFWUInfoFile", string.Concat("Exception : ", ex.Message));
                throw;
            }
            catch (Exception ex)
            {
                hxmlReader.Close();
                writeToLog("GalsaZo::CDownloadDFUFiles::readFWUInfoFile", string.Concat("Exception : ", ex.Message));
                throw;
            }
            finally
            {
                if(null != hxmlReader)
                {
                    hxmlReader.Close();
                }
            }
            // Reached only when the whole file was read without an exception.
            writeToLog("GalsaZo::CDownloadDFUFiles::readFWUInfoFile", "End");
        }

        /// <summary>
        /// Drops the message when the logger, the function name or the message is null.
        /// </summary>
        public void writeToLog(string f_hStrFuncnName, string f_hStrMessage)
        {
            if (null != m_hLogManager && null != f_hStrFuncnName && null != f_hStrMessage)
            {
                string hStrLog = string.Format("{0}: {1}", f_hStrFuncnName, f_hStrMessage);
                m_hLogManager.writeLog(LogTypes.LOG_DEBUG, hStrLog);
            }
        }

        /// <summary>
        /// Matches on type and on extra information compared with the culture-sensitive CompareTo.
        /// A null f_hStrExtraInfo never matches, since CompareTo(null) is positive.
        /// </summary>
        public CFWUFileInformation getInfoOfThisFileType(NorreTro.DownloadFileType f_eFileType, string f_hStrExtraInfo)
        {
            CFWUFileInformation hFileInfo = null;
            foreach (CFWUFileInformation hFileData in m_hlstDownloadFiles)
            {
                if (hFileData.getDownloadFileType() == f_eFileType && 
                    0 == hFileData.getExtraInformation().CompareTo(f_hStrExtraInfo))
                {
                    hFileInfo = hFileData;
                    break;
                }
            }
            return hFileInfo;
        }

        /// <summary>
        /// Same first-match search, ignoring extra information.
        /// </summary>
        public CFWUFileInformation getInfoOfThisFileType(NorreTro.DownloadFileType f_eFileType)
        {
            CFWUFileInformation hFileInfo = null;
            foreach (CFWUFileInformation hFileData in m_hlstDownloadFiles)
            {
                if (hFileData.getDownloadFileType() == f_eFileType)
                {
                    hFileInfo = hFileData;
                    break;
                }
            }
            return hFileInfo;
        }

        /// <summary>
        /// Private, so getInstance is the only way to create the object.
        /// </summary>
        private CDownloadDFUFiles(CLogManager f_hLogManager)
        {
            m_hlstDownloadFiles = new List<CFWUFileInformation>();
            m_hStrDFUFileURL = string.Empty;
            m_hLogManager = f_hLogManager;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.dispose();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
