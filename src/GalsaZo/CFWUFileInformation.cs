#region Using
using System;
using System.Collections.Generic;
using RalteRia;
using NorreTro;
#endregion


namespace GalsaZo
{
    // Purpose is to store and manage the update information for one specific device/firmware
    // Every Update Control Component can have different type of device/firmware
    public class CFWUFileInformation : IDisposable
    {
        #region member variables
        private CLogManager m_hLogManager = null;
        //update server commands

        private DownloadFileType m_eFileType = default(DownloadFileType);//used as commands for update functions
        /// <summary>
        /// Starts as version 0.0 until setFileVersion is called. setFileVersion accepts null
        /// without a check.
        /// </summary>
        private Version m_hFileVersion = new Version();
        private string m_hStrDownloadURL = String.Empty; //the final location to the file resource
        private List<string> m_hDownloadFileList = new List<string>(); //the actual file name on the update server of the requested information
        private string m_hStrDeviceType = String.Empty; //this is needed to respond to the caller as a strange error can occur:
        /// <summary>
        /// Unlike the other strings, this starts as null, so getExtraInformation returns null until
        /// a non-empty value is set.
        /// </summary>
        private string m_hExtraInformation;
        #endregion


        /// <summary>
        /// pass the log manager instance for logging.
        /// </summary>
        /// <param name="f_hLogManager">the log manager instance for logging</param>
        public CFWUFileInformation(CLogManager f_hLogManager)
        {
        }

        /// <summary>
        /// free the resource of the class member variable.
        /// </summary>
        private void fc()
        {
            // After this runs, getFileVersion returns null, and addFileNameToList and
            // getDownloadFileList throw on the null list. Do not use the object after Dispose.
            if (null != m_hFileVersion)
            {
                m_hFileVersion = null;
            }

            if (null != m_hStrDownloadURL)
            {
                m_hStrDownloadURL = null;
            }

            if (null != m_hDownloadFileList)
            {
                m_hDownloadFileList.Clear();
                if (m_hDownloadFileList is IDisposable)
                    ((IDisposable)m_hDownloadFileList).Dispose();
                m_hDownloadFileList = null;
            }
        }

        /// <summary>
        /// set the file type of this update request.
        /// </summary>
        /// <param name="f_eFileType">file type</param>
        public void setDownloadFileType(DownloadFileType f_eFileType)
        {
            m_eFileType = f_eFileType;
        }

        /// <summary>
        /// get the file type of this update request.
        /// </summary>
        /// <returns>file type</returns>
        public DownloadFileType getDownloadFileType()
        {
            return m_eFileType;
        }

        /// <summary>
        /// get the file version.
        /// </summary>
        /// <returns>a structure of file version: major.minor.build.revision</returns>
        public Version getFileVersion()
        {
            return m_hFileVersion;
        }

        /// <summary>
        /// set the file version.
        /// </summary>
        /// <param name="f_hVersion">usually this is the version of the HSU product itself.</param>
        public void setFileVersion(Version f_hVersion)
        {
            m_hFileVersion = f_hVersion;
        }

        /// <summary>
        /// set the download file URL
        /// </summary>
        /// <param name="f_hStrDownloadURL">URL for the download file</param>
        public void setDownloadURL(string f_hStrDownloadURL)
        {
            // A null or empty argument is ignored and the previous address is kept, so the address
            // cannot be cleared this way. setDeviceType and setExtraInformation behave the same.
            if (!String.IsNullOrEmpty(f_hStrDownloadURL))
            {
                m_hStrDownloadURL = f_hStrDownloadURL;
            }
        }

        /// <summary>
        /// add a valid file name to the list.
        /// </summary>
        /// <param name="f_hStrFileName">file name</param>
        public void addFileNameToList(string f_hStrFileName)
        {
            if (!String.IsNullOrEmpty(f_hStrFileName))
            {
                foreach (string hFile in m_hDownloadFileList)
                {
                    // The duplicate test ignores case and keeps the first spelling. For example,
                    // "FW.bin" is dropped after "fw.bin". The list is scanned linearly on every
                    // add.
                    if (0 == String.Compare(f_hStrFileName, hFile, true))
                    {
                        //we have that info already...
                        return;
                    }
                }
                //add it to our list
                m_hDownloadFileList.Add(f_hStrFileName);
            }
        }

        /// <summary>
        /// Return the URL for the file.
        /// </summary>
        /// <returns>URLs for the files</returns>
        public List<string> getDownloadFileList()
        {
            // Builds a new list on each call, so changing the returned list leaves the stored
            // names untouched. It is empty when no names were added.
            List<string> hLstFileURL = new List<string>();
            string hStrUpdaterFileURL;
            foreach (string hFile in m_hDownloadFileList)
            {
                // Plain concatenation with no separator, so the base address must end in "/". For
                // example, ".../update/" plus "Fw_1.bin" gives ".../update/Fw_1.bin". Before any
                // address is set, only the bare file names come back.
                hStrUpdaterFileURL = String.Format("{0}{1}", m_hStrDownloadURL, hFile);
                hLstFileURL.Add(hStrUpdaterFileURL);
            }
            return hLstFileURL;
        }


        /// <summary>
        /// get the device type.
        /// </summary>
        /// <returns>device type</returns>
        public string getDeviceType()
        {
            return m_hStrDeviceType;
        }

        /// <summary>
        /// set the device type.
        /// </summary>
        /// <param name="f_hStrDeviceType">device type</param>
        public void setDeviceType(string f_hStrDeviceType)
        {
            if (!string.IsNullOrEmpty(f_hStrDeviceType))
            {
                m_hStrDeviceType = f_hStrDeviceType;
            }
        }

        /// <summary>
        /// get the extra information for the responded file.
        /// </summary>
        /// <returns>the HTTP Response message</returns>
        public string getExtraInformation()
        {
            return m_hExtraInformation;
        }

        /// <summary>
        /// set the extra information for the responded file.
        /// </summary>
        /// <param name="f_hStrExtraInformation">the HTTP Response message</param>
        public void setExtraInformation(string f_hStrExtraInformation)
        {
            if (!string.IsNullOrEmpty(f_hStrExtraInformation))
            {
                m_hExtraInformation = f_hStrExtraInformation;
            }
        }

        /// <summary>
        /// write a formatted log to the log file.
        /// </summary>
        /// <param name="f_hStrFuncnName">function name where this formatted log occurs.</param>
        /// <param name="f_hStrMessage">the log message</param>
        private void writeToLog(string f_hStrFuncnName, string f_hStrMessage)
        {
            // Writes nothing while the log manager or either argument is null.
            if (null != m_hLogManager && null != f_hStrFuncnName && null != f_hStrMessage)
            {
                string hStrLog = String.Format("{0}: {1}", f_hStrFuncnName, f_hStrMessage);
                m_hLogManager.writeLog(LogTypes.INFO, hStrLog);
            }
        }

		protected virtual void Dispose(bool disposing)
		{
		  if (disposing)
		  {
			 fc();
		  }
		}

		public void Dispose()
		{
		   Dispose(true);
		   // Keeps a finalizer declared in a derived class from running once the object has been
		   // disposed.
		   GC.SuppressFinalize(this);
		}        
    }
}
