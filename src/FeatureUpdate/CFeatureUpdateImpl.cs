using System;
using System.Windows.Forms;
using RalteRia;
using NorreTro;


namespace FeatureUpdate
{
    public partial class CFeatureUpdateImpl : FUEventListener
    {
        #region Data members

        /// <summary>
        /// singleton object to make this class as a shared library.
        /// </summary>
        private static CFeatureUpdateImpl m_hActiveInstance = null;

        /// <summary>
        /// Object to work with the logging manager.
        /// </summary>
        private CLogManager m_hLogManager = null;

        /// <summary>
        /// Static, so it holds the handle of whichever instance was built last. It is read from
        /// Handle, which creates the native window if it does not exist yet.
        /// </summary>
        public unsafe static HWND__* m_hWnd;

        /// <summary>
        /// Receives events through handleFEUEvents. It is null until something assigns it, so check
        /// for null before each call.
        /// </summary>
        public IFEUEventListener m_hListener;

        #endregion

        #region Private methods


        /// <summary>
        /// Relese all managed object instance references.
        /// </summary>
        private void releaseManaged()
        {
            // The null check and reset let a repeated Dispose skip the log manager that was
            // already released.
            if (null != m_hLogManager)
            {
                m_hLogManager.Dispose();
                m_hLogManager = null;
            }

            // Runs on every disposing call, including the one the constructor makes when it fails.
            Module1.HidNotifyTerminate();

            // The next getInstance builds a new instance instead of handing back this disposed one.
            if (this == m_hActiveInstance)
            {
                m_hActiveInstance = null;
            }
        }
        #endregion //Private methods.

        #region Public methods

        /// <summary>
        /// get the singleton instance of the feature update class.
        /// </summary>
        /// <returns></returns>
        public static CFeatureUpdateImpl getInstance()
        {
           

            // The first call builds the form and its window on the calling thread. Window messages
            // go to the thread that created the handle, so that thread must pump messages.
            if (null == m_hActiveInstance)
            {
                // The field is set only after the constructor returns. If construction throws, the
                // field stays null and the next call tries again.
                m_hActiveInstance = new CFeatureUpdateImpl();
            }

            return m_hActiveInstance;
           
        }

        #endregion //Public methods

        #region Constructor


        /// <summary>
        /// Feature update constructor.
        /// </summary>
        unsafe private  CFeatureUpdateImpl()
        {
            string f_sAppName = null;

            try
            {
                //Define the application name
                f_sAppName = "FeatureUpdate";

                //instantiate the logmanager object to print the logs 
                m_hLogManager = new CLogManager(f_sAppName);

                //get the handle
                m_hWnd = (HWND__*)Handle.ToPointer();
            }
            catch
            {
                // Dispose releases the log manager, if one was created, and ends HID notification
                // before the exception leaves.
                Dispose();
                // A bare throw keeps the original exception and its stack trace.
                throw;
            }
        }


        #endregion //Constructor

        /// <summary>
        /// Event listener to DeviceNotification messages
        /// </summary>
        /// <param name="f_mMsg">windows messages structure</param>
        protected override unsafe void WndProc(ref Message f_mMsg)
        {
            //detect message
            int f_iMesgID = f_mMsg.Msg;

            switch (f_iMesgID)
            {
                // Both labels are constant sums of enum values, which a case label requires. The
                // sender must post exactly these IDs.
                case (int)window_messages.WM_USER + (int)HIDParserLib.connection_notification_message.dev_present:

                    // The cast to uint reinterprets the sign bit, so a wParam of -1 arrives as
                    // 4294967295.
                    uint f_lParam1 = (uint)f_mMsg.WParam.ToInt32();

                    uint f_lParam2 = (uint)f_mMsg.LParam.ToInt32();

                    devicePresent(f_lParam1, f_lParam2);

                    break;
                // Only wParam is passed on for a disconnect. lParam is ignored.
                case (int)window_messages.WM_USER + (int)HIDParserLib.connection_notification_message.dev_absent:
                    deviceAbsent((uint)f_mMsg.WParam.ToInt32());
                    break;
                // Other messages are not inspected. Every message, handled or not, still reaches
                // base.WndProc below.
                default:

                    break;
            }

            //pass the message to the base class this should be the last statement
            base.WndProc(ref f_mMsg);
        }

        /// <summary>
        /// releaseManaged runs before base.Dispose destroys the window. The finally makes base run
        /// even if releaseManaged throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    releaseManaged();
                }// end of try block
                finally
                {
                    base.Dispose(disposing);
                }
            }// end of if-statement disposeManaged
            else
            {
                // Finalizer path. Only the base form is released, and the log manager and HID
                // notification are left untouched.
                base.Dispose(disposing);
            }
        }
    }
}
