using System;
using static CCommonUtilities;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

partial class CSDKWMsgListener : Form
{
    /// <summary>
    /// base value of user defined windows messages
    /// </summary>
    private const int WM_USER = 0x0400;
    /// <summary>
    /// window handle that posts a message to all top level windows
    /// </summary>
    private const int HWND_BROADCAST = 0xFFFF;

    /// <summary>
    /// softphone events listener object
    /// </summary>
    ISDKEventListener m_hEventListener;

    /// <summary>
    /// same class should not allow more than 1 instance
    /// </summary>
    static CSDKWMsgListener ms_hActiveInstance;
    /// <summary>
    /// registered message id announcing that the SDK has started
    /// </summary>
    int m_nSDKStartedMsg;
    /// <summary>
    /// registered message id announcing that HSU has started
    /// </summary>
    int m_nHSUStartedMsg;
    /// <summary>
    /// registered message id announcing that HSU is exiting
    /// </summary>
    int m_nExitingHSUMsg;
    /// <summary>
    /// window handle of the sdk
    /// </summary>
    IntPtr m_hSDKHandle;
    /// <summary>
    /// handle of SDK Log Manage
    /// </summary>
    RalteRia.CLogManager m_hLogManager;
    /// <summary>
    /// Controls whether the SDK is relaunch
    /// </summary>
    Boolean m_bSDKRelaunched;

    /// <summary>
    /// posts a message to the message queue of a window
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "PostMessageW")]
    private static extern bool PostMessage(IntPtr hWnd, uint Msg, uint wParam, uint lParam);

    /// <summary>
    /// returns the singleton instance of this class, creating it if needed
    /// </summary>
    /// <param name="f_hEventListener"></param>
    /// <param name="f_hLogManger"></param>
    /// <returns></returns>
    public static CSDKWMsgListener getInstance(ISDKEventListener f_hEventListener, RalteRia.CLogManager f_hLogManger)
    {
        // Only the first call uses its arguments; later calls return the existing window with the
        // listener and log manager it was built with.
        if (null == ms_hActiveInstance)
        {
            ms_hActiveInstance = new CSDKWMsgListener(f_hEventListener, f_hLogManger);
        }
        return ms_hActiveInstance;
    }

    private CSDKWMsgListener(ISDKEventListener f_hEventListener, RalteRia.CLogManager f_hLogManager)
    {
        bool l_bSuccess = false;
        try
        {
            InitializeComponent();
            
            m_bSDKRelaunched = false;
            this.m_hEventListener = f_hEventListener;
            m_hSDKHandle = IntPtr.Zero;
            this.m_hLogManager = f_hLogManager;
            // The log manager is assigned first so the log lines written while registering are not
            // dropped, and the ids must be registered before the broadcast below reads
            // m_nHSUStartedMsg.
            initializeMessages();

            // Reading Handle here creates the window handle, so the broadcast carries a handle the
            // SDK can post back to.
            broadcastHSUStartedMessage();
        
            l_bSuccess = true;
        }
        finally
        {
            if (!l_bSuccess)
            {
                // If construction throws, the form is disposed before the exception propagates,
                // and getInstance never stores the half-built object.
                base.Dispose(true);
            }
        }
    }

    /// <summary>
    /// A function that registers windows messages
    /// </summary>
    private void initializeMessages()
    {
        //Obtain a message id for the message unique to the SDK and HSU
        registerWindowsMessage(ZensaBex.CSFSDKStringDefines.SDK_STARTED_MESSAGE, ref m_nSDKStartedMsg);

        writeToLog("CSDKWMsgListener::initializeMessages()", "" + ZensaBex.CSFSDKStringDefines.SDK_STARTED_MESSAGE + ": " + m_nSDKStartedMsg);

        registerWindowsMessage(ZensaBex.CSFSDKStringDefines.INFORM_SDK_HSU_STARTED_MESSAGE, ref m_nHSUStartedMsg);

        writeToLog("CSDKWMsgListener::initializeMessages()", "" + ZensaBex.CSFSDKStringDefines.INFORM_SDK_HSU_STARTED_MESSAGE + ": " + m_nHSUStartedMsg);

        registerWindowsMessage(ZensaBex.CSFSDKStringDefines.INFORM_SDK_EXITING_HSU_MESSAGE, ref m_nExitingHSUMsg);

        writeToLog("CSDKWMsgListener::initializeMessages()", "" + ZensaBex.CSFSDKStringDefines.INFORM_SDK_EXITING_HSU_MESSAGE + ": " + m_nExitingHSUMsg);
    }

    /// <summary>
    /// A function that sends the message that informs SDK that HSU is started
    /// </summary>
    private void broadcastHSUStartedMessage()
    {
        //Send HSU started message broadcast for any process listening for this message
        PostMessage((IntPtr)HWND_BROADCAST, (uint)m_nHSUStartedMsg, (uint)(this.Handle.ToInt64()), 0);
    }

    /// <summary>
    /// A function that informs listening application of newly logged in VSF
    /// </summary>
    /// <param name="l_nSFID"></param>
    private void informAMSFLoggedIn(int l_nSFID)
    {
        if (null != m_hEventListener)
        {
            m_hEventListener.handleSDKEvents(ZensaBex.SDKEvents.SDK_VENDOR_SOFTPHONE_LOGGEDIN, l_nSFID);
        }

    }

    /// <summary>
    /// A function that informs listening application about recently logged out VSF
    /// </summary>
    /// <param name="l_nSFID"></param>
    private void informAMSFLoggedOut(int l_nSFID)
    {
        if (null != m_hEventListener)
        {
            m_hEventListener.handleSDKEvents(ZensaBex.SDKEvents.SDK_VENDOR_SOFTPHONE_LOGGEDOUT, l_nSFID);
        }
    }


    /// <summary>
    /// A function that informs SDK that HSU is started
    /// </summary>
    public void informHSUStarted()
    {
        // The DLL is already up!, send HSU is up
        if (m_hSDKHandle != IntPtr.Zero)
        {
            // The handle is cut to 32 bits to fit the uint wParam.
            uint l_nHandle = (uint)this.Handle.ToInt64();
            // Send message to SDK indicating HSU Startup
            PostMessage(m_hSDKHandle, (uint)m_nHSUStartedMsg, l_nHandle, (uint)0);
        }
        else
        {
            // DLL is not up - Broadcast the HSU started message to whoever is listening
            broadcastHSUStartedMessage();
        }
    }

    
    /// <summary>
    /// A function that informs Headset Connected to softphone Manager
    /// </summary>
    public void informHeadsetConnected()
    {
        if (m_hSDKHandle != IntPtr.Zero)
        {
            uint l_nHandle = (uint)this.Handle.ToInt64();
            // Send message to SDK indicating that the headset is connected
            PostMessage(m_hSDKHandle, WM_USER + 310, (uint)0, (uint)0);
        }
    }
    
    /// <summary>
    /// A function that informs Headset Disconnected to softphone Manager
    /// </summary>
    public void informHeadsetDisconnected()
    {
        if (m_hSDKHandle != IntPtr.Zero)
        {
            uint l_nHandle = (uint)this.Handle.ToInt64();
            // Send message to SDK indicating that the headset is disconnected
            PostMessage(m_hSDKHandle, WM_USER + 311, (uint)0, (uint)0);
        }
    }

    /// <summary>
    /// A function that informs SDK that HSU is exiting
    /// </summary>
    public void informSDKExitingHSU()
    {
        // Broadcast a message that HSU is exiting so that listening applications can exit as well
        PostMessage((IntPtr)HWND_BROADCAST, (uint)m_nExitingHSUMsg, 0, (uint)0);
    }

    /// <summary>
    /// handle the events that occur
    /// </summary>
    /// <param name="f_hMsg"></param>
    protected override void WndProc(ref Message f_hMsg)
    {
        switch (f_hMsg.Msg)
        {
            // wParam carries the SDK window handle, cast through int like the handle below. A zero
            // stored handle means a first connect; any other value means the SDK came back while a
            // handle was already held.
            case WM_USER + 201:
                IntPtr l_hHandleToSDKPtr = f_hMsg.WParam;
                long l_nHandleToSDK = (long)l_hHandleToSDKPtr;
                int l_nSDKHandle = (int)l_nHandleToSDK;
                // On a relaunch, login state is cleared before the new handle is stored, so later
                // posts go to the new window.
                if (m_hSDKHandle == IntPtr.Zero)
                {
                    // Keep flag off as this is first time MSSDK got connected.
                    m_bSDKRelaunched = false;
                    m_hSDKHandle = (IntPtr)l_nSDKHandle;
                }
                else
                {
                    // MSSDK is relaunched
                    m_bSDKRelaunched = true;
                    // Cleanup all login information for the SF till now in SDK Logic, so that it can fresh log in.
                    m_hEventListener.CleanUpSFLoginInfoAsSDKRelaunched();
                    m_hSDKHandle = (IntPtr)l_nSDKHandle;
                }

                break;

            // lParam is the softphone id and wParam its handle.
            case WM_USER + 303:
                IntPtr l_hSFIDPtr = f_hMsg.LParam;
                IntPtr l_hSFHandlePtr = f_hMsg.WParam;
                int l_nSFID = (int)l_hSFIDPtr;
                long l_nSFHandle = (long)l_hSFHandlePtr;
                informAMSFConnected(l_nSFID, l_nSFHandle, m_bSDKRelaunched);
                // The relaunch flag is reported with the first connect after a relaunch and then
                // cleared, so later connects report false.
                m_bSDKRelaunched = false;

                //SDK connection is established now, inform the same to SDK
                informSDKConnectionEstablished();

                break;
            default:

                // Registered message ids are only known at run time, so they cannot be case labels
                // and are matched here instead.
                if (m_nSDKStartedMsg == f_hMsg.Msg)
                {
                    IntPtr l_hHandlePtr = f_hMsg.WParam;
                    long l_nHandle = (long)l_hHandlePtr;
                    // Only the low 32 bits of wParam are kept, sign-extended back into an IntPtr.
                    // Unlike WM_USER + 201, this replaces the stored handle without setting the
                    // relaunch flag.
                    m_hSDKHandle = (IntPtr)(int)l_nHandle;
                    m_hEventListener.handleSDKEvents(ZensaBex.SDKEvents.SDK_STARTED, 0);

                    // Once SDK is started, inform SDK that HSU has started
                    informHSUStarted();
                }

                break;
        }
        // Every message, handled or not, still goes to the default processing.
        base.WndProc(ref f_hMsg);
    }

    /// <summary>
    /// A function that informs AMSF is connected and its handle
    /// </summary>
    /// <param name="f_nSFID"></param>
    /// <param name="f_nVSFHandle"></param>
    /// <param name="f_IsSDKRelaunched"></param>
    private void informAMSFConnected(int f_nSFID, long f_nVSFHandle, Boolean f_IsSDKRelaunched)
    {
        if (null != m_hEventListener)
        {
            // The generic connected event goes out before vendorSoftPhoneConnected, which also
            // carries the softphone handle.
            m_hEventListener.handleSDKEvents(ZensaBex.SDKEvents.SDK_VENDOR_SOFTPHONE_CONNECTED, f_nSFID);
            m_hEventListener.vendorSoftPhoneConnected(f_nSFID, f_nVSFHandle, f_IsSDKRelaunched);
        }
    }

    /// <summary>
    /// Inform SDK about softphone capabilities
    /// </summary>
    /// <param name="f_nSFID"></param>
    /// <param name="f_nSFCaps"></param>
    private void informAMSFCapabilities(int f_nSFID, int f_nSFCaps)
    {
        if (null != m_hEventListener)
        {
            m_hEventListener.setSoftphoneCapabilities(f_nSFID, f_nSFCaps);
        }
    }

    /// <summary>
    /// A function that informs AMSF is disconnected
    /// </summary>
    /// <param name="l_nSFID"></param>
    private void informAMSFDisconnected(int l_nSFID)
    {
        if (null != m_hEventListener)
        {
            m_hEventListener.handleSDKEvents(ZensaBex.SDKEvents.SDK_VENDOR_SOFTPHONE_DISCONNECTED, l_nSFID);
        }
    }

    /// <summary>
    /// inform SDK that connection is established
    /// </summary>
    private void informSDKConnectionEstablished()
    {
        //The DLL is already up!, send connection established
        if (m_hSDKHandle != IntPtr.Zero)
        {
            uint l_nHSUHandle = (uint)this.Handle.ToInt64();
            // Send message to SDK indicating that the connection is established
            PostMessage(m_hSDKHandle, WM_USER + 305, 0, (uint)0);
        }
    }

    /// <summary>
    /// A function that writes to log file
    /// </summary>
    /// <param name="f_hStrFuncnName"></param>
    /// <param name="f_hStrMessage"></param>
    private void writeToLog(string f_hStrFuncnName, string f_hStrMessage)
    {
        String l_hStrMessage = null;

        //log is not enable and return
        if (null == m_hLogManager)
        {
            return;
        }

        // A null name or message drops the entry without any error.
        if (null == f_hStrFuncnName || null == f_hStrMessage)
        {
            return;
        }

        l_hStrMessage = "";
        l_hStrMessage = string.Format("{0}: {1}", f_hStrFuncnName, f_hStrMessage);
        m_hLogManager.writeLog(RalteRia.LogTypes.HSU_LOGS, l_hStrMessage);
    }
    /// <summary>
    /// A function that resets resources
    /// </summary>
    public void freeResources()
    {
        // Clearing the static field lets the next getInstance build a new window, which registers
        // the messages and broadcasts the start again.
        if (null != ms_hActiveInstance)
        {
            ms_hActiveInstance.Dispose();
            ms_hActiveInstance = null;
        }
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool disposing)
    {
        // Managed components are disposed only on the disposing path; the finalizer path goes
        // straight to the base class.
        if (disposing)
        {
            try
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(true);
            }
        }
        else
        {
            base.Dispose(false);
        }
    }

    /// <summary>
    /// A function that initializes the window
    /// </summary>        
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.Size = new System.Drawing.Size(300, 300);
        this.Name = "CSDKWMsgListener";
        this.Text = "SDKWMsgListener";
        this.Padding = new System.Windows.Forms.Padding(0);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ResumeLayout(false);
    }
    #endregion
}
