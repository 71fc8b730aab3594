using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Windows.Forms;
using RalteRia;
using System.Threading;
using ZaldaLin;
using System.Runtime;
using System.Runtime.ExceptionServices;
using Microsoft.Win32;
using SFAdapterInterface;
using DorraVik;

namespace AlbeLor
{
    public partial class CGaldeviaImpl : Form, ISFInterface
    {
        #region Member Variables
        ///<summary>
        /// Data members
        ///</summary>
        static CGaldeviaImpl ms_hActiveInstance = null;                //Property to save the active instance
        static String ms_hStrSoftPhoneID = null;                       //Variable to save the ID of the Softphone
        static Object ms_hSFEventListener = null;                   //Variable to save the SF Event listener
       
        static bool ms_boMuteStatus = false;                        //Mute Status of the Call
        static List<CGaldeviaCallImpl> ms_hlstGaldeviaCall = null;        //Galdevia Call List
        
        SF_ERROR m_eSFError = SF_ERROR.SF_SUCCESS;                  //Variable to save the Error of the System

        static CLogManager ms_hLogManager = null;                   //Log Manager instance
        static bool ms_boConnected = false;                         //Whether connected or not

        static String ms_hStrAudioIn = null;                        //Audio In String
        static String ms_hStrAudioOut = null;                       //Audio Out String
        static bool ms_boConsumeAudioInOutEvent = false;            //Consume Audio In and Audio Out Event

        Boolean m_boRedialNotSupported = false;

        static Thread ms_hThread = null;                            //Galdevia login Thread
        static IntPtr ms_hHwnd = IntPtr.Zero;                       //Window handle

        private const int WM_TAPINOTIFY = 3025;                     //TAPI notification message
        #endregion

        #region Destructor
        /// <summary>
        /// Releases the resources of this Class when it is disposed
        /// </summary>
        private void releaseInstance()
        {
            // Write the log to indicate the entry in this function
            writeToLog("AlbeLor::CGaldeviaImpl::~CGaldeviaImpl", "Start");

            //Call the disconnect
            disconnect();
        }
        #endregion

        #region getInstance

        /// <summary>
        /// Method to get an instance of the Galdevia Impl Class
        /// </summary>
        /// <param name="f_hSFEventListener"></param>
        /// <param name="f_hStrSoftPhoneID"></param>
        public static CGaldeviaImpl getInstance(Object f_hSFEventListener, String f_hStrSoftPhoneID)
        {
            // Write the log to indicate the entry in this function
            writeToLog("AlbeLor::CGaldeviaImpl::getInstance", "Start");
            
            // Only a call with no usable instance creates one; later calls get the same object and their
            // listener and softphone ID arguments are ignored.
            if (null == ms_hActiveInstance || ms_hActiveInstance.IsDisposed)
            {
                // Create an instance 
                ms_hActiveInstance = new CGaldeviaImpl(f_hSFEventListener, f_hStrSoftPhoneID);
                writeToLog("AlbeLor::CGaldeviaImpl::getInstance", "Returning the active instance                            of Galdevia Adapter");                
            }

            // Write the log to indicate the exit in this function
            writeToLog("AlbeLor::CGaldeviaImpl::getInstance", "End");

            return ms_hActiveInstance;
        }
        #endregion

        #region WndProc
        protected override void WndProc(ref Message f_mMsg)
        {
            // This message is handled here and not passed to the base window procedure, so its
            // only effect is the logged-in notice to the host.
            if (WM_TAPINOTIFY == f_mMsg.Msg)
            {
                // Inform PeltezaNC that Galdevia has logged in
                informAMGaldeviaLoggedIn();
            }
            else
            {
                base.WndProc(ref f_mMsg);
            }
        }
        #endregion WndProc
        
        #region dial
        public virtual bool dial()
        {
            // Dialling is reported as not done.
            return false;
        }
        #endregion

        #region disconnect
        /// <summary>
        /// disconnect method to release the resources
        /// </summary>
        public virtual unsafe bool disconnect()
        {
            // Write the log to indicate the entry in this function
            writeToLog("AlbeLor::CGaldeviaImpl::disconnect", "Start");

            //Release Redial string
            if (null != Module1.g_lpStrRedialUser)
            {
                // The native redial string is freed and its pointer set to null, so a second
                // disconnect skips it instead of freeing it again.
                Module1.@delete((void*)Module1.g_lpStrRedialUser);
                Module1.g_lpStrRedialUser = null;
                                
                writeToLog("AlbeLor::CGaldeviaImpl::disconnect", "Redial String deleted");
            }

            //Release Existing Calls
            if (null != ms_hlstGaldeviaCall)
            {
                // The using block calls Dispose only if the cast succeeds; a List<T> is not
                // IDisposable, so the cast gives null and the block just clears the reference.
                using (ms_hlstGaldeviaCall as IDisposable)
                {
                    ms_hlstGaldeviaCall = null;
                }
                
                writeToLog("AlbeLor::CGaldeviaImpl::disconnect", "Galdevia Call List deleted");
            }

            //Release Audio In
            if (null != ms_hStrAudioIn)
            {
                ms_hStrAudioIn = null;                
                
                writeToLog("AlbeLor::CGaldeviaImpl::disconnect", "Galdevia Audio In String deleted");
            }

            //Release Audio Out
            if (null != ms_hStrAudioOut)
            {
                ms_hStrAudioOut = null;                               
                writeToLog("AlbeLor::CGaldeviaImpl::disconnect", "Galdevia Audio Out String deleted");
            }

            //Close the Thread
            if (null != ms_hThread)
            {
                // Check if the thread is alive, then abort the thread
                if (ms_hThread.IsAlive)
                {
                    // While the login thread runs, it is aborted and lineShutdown is not called on
                    // this path.
                    ms_hThread.Abort();
                }
                // If the thread is not alive, as an abrupt abort might have occured,
                // close the Galdevia line
                else
                {
                    // The line is shut down here only when the login thread has already ended.
                    Module1.lineShutdown(Module1.g_hLineApp);
                    writeToLog("AlbeLor::CGaldeviaImpl::disconnect", "Galdevia Line Closed");                    
                }
                // With the reference cleared, a repeated disconnect takes the else branch below
                // and clears ms_boConnected.
                ms_hThread = null;                
                
                writeToLog("AlbeLor::CGaldeviaImpl::disconnect", "Galdevia login Thread deleted");
            }
            // Otherwise, it might a case where at lineGetIDASString for Audio InOut ,
            // it has been returned with SEVERE_FAILURE.
            else
            {
                // ms_boConnected is cleared only on this path; when a login thread existed, the
                // flag is left as it is.
                ms_boConnected = false;
            }
 
            // Release the Log Manager
            if (null != ms_hLogManager)
            {
                // The log manager is released last so that every earlier step of disconnect can
                // still be logged; after this, writeToLog drops all messages.
                using (ms_hLogManager as IDisposable)
                {
                    ms_hLogManager = null;
                }
            }
            // Returns true on every path, even when there was nothing to release.
            return true;
        }
        #endregion

        #region isRedialNotSupported
        public virtual bool isRedialNotSupported()
        {
            return m_boRedialNotSupported;
        }
        #endregion

        #region muteCall
        public virtual bool muteCall(bool f_bMuteStatus)
        {
            // Muting is reported as not done, and ms_boMuteStatus is left unchanged.
            return false;
        }

        #endregion

        #region getID
        /// <summary>
        /// getID method
        /// </summary>
        public virtual String getID()
        {
            return ms_hStrSoftPhoneID;
        }
        #endregion

        #region setAudioInOut
        public virtual bool setAudioInOut(String f_hStrAudioIn, String f_hStrAudioOut)
        {
            // The audio devices are not changed, and the call reports not done.
            return false;
        }

        #endregion

        #region onHook
        public virtual bool onHook()
        {
            // Reports success without acting on any call.
            return true;
        }
        #endregion

        #region getMuteStatus
        public virtual bool getMuteStatus()
        {
            // Always reports the call as not muted.
            return false;
        }
        #endregion

        #region isSupportedSoftphone
        /// <summary>
        /// Method to check whether the softphone supports Pelteza's Adapter Interface or not.
        /// </summary>
        public virtual bool isSupportedSoftphone()
        {
            return true;
        }
        #endregion

        #region getVendorSoftphoneID
        /// <summary>
        /// Method to get the ID of the Software
        /// </summary>
        public virtual int getVendorSoftphoneID()
        {
            return 0;
        }
        #endregion

        /// <summary>
        /// The capabilities passed in are ignored.
        /// </summary>
        public virtual void setCapabilities(int f_nSFCaps)
        {
        }

        #region writeToLog
        /// <param name="f_hStrFuncnName"></param>
        /// <param name="f_hStrMessage"></param>
        private static void writeToLog(String f_hStrFuncnName, String f_hStrMessage)
        {
            // Logging does nothing before a log manager exists or after disconnect has released
            // it, and it also does nothing for null arguments.
            if(null == ms_hLogManager ||
                null == f_hStrFuncnName ||
                null == f_hStrMessage)
            {
                return;
            }
            // For example, "disconnect" and "Start" become "Call - disconnect: Start".
            String hStrMessage = String.Format("Call - {0}: {1}",f_hStrFuncnName, f_hStrMessage);
            ms_hLogManager.writeLog(LogTypes.DETAILED, hStrMessage); 
        }
        #endregion
        
        #region Dispose
        /// <summary>
        /// Dispose method of this Class
        /// </summary>
        /// <param name="disposing"></param>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {                
                // The finally block makes sure the form is disposed even if releasing the phone
                // resources throws.
                try
                {
                    releaseInstance();
                }
                
                finally
                {
                    base.Dispose(disposing);
                }
                // Returning here keeps base.Dispose from running a second time for the disposing
                // case.
                return;
            }
            
            base.Dispose(disposing);            
        }
        #endregion
    }
}
