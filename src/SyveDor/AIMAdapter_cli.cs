/*
 * Runs a hidden Windows Forms window that bridges a softphone interface and a separate plugin
 * window through posted window messages. The plugin announces itself with message 0x465, whose
 * wParam carries its window handle. Commands such as connect, disconnect and redial are then
 * posted to that handle by sendMessageToPlugin, which posts only while the handle is non-null and
 * still names a live window. Plugin events come back through WndProc, which decodes each message
 * by its offset from 0x465 and passes the call identifier from wParam to a handler. One active
 * instance is kept by getInstance, and the static participant, call list and log manager it shares
 * are cleared by releaseResources on an explicit dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using DalveRel;
using SyveDorDefs;
using ZaldaLin;
using System.Runtime.InteropServices;
using RalteRia;
using Microsoft.VisualC;

namespace SyveDor
{
    /// <summary>
    /// P/Invoke declarations for IsWindow and PostMessageW in user32, each in a raw HWND__ pointer
    /// form and an IntPtr form.
    /// </summary>
    internal static class NativeMethods
    {
        [DllImport("user32.dll")]
        internal static extern unsafe int IsWindow(HWND__* hWnd);

        /// <summary>
        /// PostMessageW queues the message and returns without waiting for the target window to
        /// process it.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern unsafe int PostMessageW(HWND__* hWnd, uint msg, UIntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        internal static extern int IsWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern int PostMessageW(IntPtr hWnd, uint msg, uint wParam, int lParam);
    }

    public partial class CAIMImpl : Form, SFAdapterInterface.ISFInterface
    {
        /// <summary>
        /// Plugin window handle, taken from the wParam of message 0x465 in WndProc; while it is
        /// null, sendMessageToPlugin posts nothing and returns false.
        /// </summary>
        private unsafe HWND__* m_hWndPlugin;
        /// <summary>
        /// Static, so every instance shares it; redial refuses to run while it is null or empty,
        /// and releaseResources clears it.
        /// </summary>
        private static string ms_hStrLastParticipant;
        /// <summary>
        /// When true, offHook posts 0x40c and releaseResources calls disconnect instead of emptying
        /// the handle information file.
        /// </summary>
        private bool m_boPluginIsRunning;
        /// <summary>
        /// Calls searched by getCallObjectOfThisID; a null list makes every lookup return null.
        /// </summary>
        private static List<CAIMCallImpl> ms_hlstCallList;
        private static CLogManager ms_hLogManager;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Single live form handed out by getInstance; replaced only once it is null or disposed.
        /// </summary>
        private static CAIMImpl ms_hActiveInstance;
        private static string ms_hStrSoftPhoneID;
        private static object ms_hSFEventListener;
        private SF_ERROR m_eSFError;
        /// <summary>
        /// Name of the file through which shareHandleForPlugin exchanges window handles with the
        /// plugin; releaseResources sets it to null.
        /// </summary>
        private string m_hStrHandleInfoFileName;

        /// <summary>
        /// Returns the existing instance unless it is null or disposed, so the arguments take
        /// effect only when a new form is built; a second call with a different ID still returns
        /// the first form.
        /// </summary>
        public static CAIMImpl getInstance(object f_hSFEventListener, string f_hStrSFID)
        {
            if (null == ms_hActiveInstance || ms_hActiveInstance.IsDisposed)
            {
                ms_hActiveInstance = new CAIMImpl(f_hSFEventListener, f_hStrSFID);
            }

            return ms_hActiveInstance;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool dial()
        {
            this.writeToLog("SyveDor::CAIMImpl::dial", "Start");

            this.writeToLog("SyveDor::CAIMImpl::dial", "End");

            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool redial(ref string f_StrRedialUser)
        {
            this.writeToLog("SyveDor::CAIMImpl::redial", "Start");

            // With no remembered participant there is nothing to redial, so it returns false
            // without posting anything and leaves f_StrRedialUser unchanged.
            if (string.IsNullOrEmpty(ms_hStrLastParticipant))
            {
                return false;
            }

            // The result only says whether the message could be posted; f_StrRedialUser is filled
            // in even when posting failed.
            bool l_boResult = this.sendMessageToPlugin(0x408, 0, 0);
            f_StrRedialUser = ms_hStrLastParticipant;

            this.writeToLog("SyveDor::CAIMImpl::redial", "End");
            return l_boResult;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool disconnect()
        {
            this.writeToLog("SyveDor::CAIMImpl::disconnect", "Start");

            // Returns false when the plugin handle is null or no longer a window; otherwise true
            // once the message is posted.
            bool l_boResult = this.sendMessageToPlugin(0x402, 0, 0);

            this.writeToLog("SyveDor::CAIMImpl::disconnect", "End");

            return l_boResult;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool connect()
        {
            this.writeToLog("SyveDor::CAIMImpl::connect", "Start");

            // Reading Handle creates the form's window if it does not exist yet, so the plugin
            // receives a handle it can post its replies to.
            IntPtr hWnd = this.Handle;
            bool l_boResult = this.sendMessageToPlugin(0x401, (int)hWnd.ToInt64(), 0);

            this.writeToLog("SyveDor::CAIMImpl::connect", "End");

            return l_boResult;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool muteCall([MarshalAs(UnmanagedType.U1)] bool f_bMuteStatus)
        {
            this.writeToLog("SyveDor::CAIMImpl::muteCall", "Start");

            bool l_boResult = false;

            this.writeToLog("SyveDor::CAIMImpl::muteCall", "End");

            return l_boResult;
        }

        public virtual string getID()
        {
            // Static value, so every instance reports the same ID.
            return ms_hStrSoftPhoneID;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool setAudioInOut(string f_hStrAudioIn, string f_hStrAudioOut)
        {
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool offHook()
        {
            this.writeToLog("SyveDor::CAIMImpl::offHook", "Start");

            // The message is posted only while the plugin is flagged as running, and the method
            // returns false in either case.
            if (m_boPluginIsRunning)
            {
                this.sendMessageToPlugin(0x40c, 0, 0);
            }

            this.writeToLog("SyveDor::CAIMImpl::offHook", "End");

            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool onHook()
        {
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool getMuteStatus()
        {
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool isSupportedSoftphone()
        {
            return true;
        }

        public virtual int getVendorSoftphoneID()
        {
            return 0;
        }

        /// <summary>
        /// Tears down shared and per-instance state in order: it notifies the plugin, drops the
        /// remembered strings, disconnects or empties the handle file, and then disposes the call
        /// list, the components and the log manager.
        /// </summary>
        private void releaseResources()
        {
            CLogManagerOptions l_hLogManagerOptions = null;

            l_hLogManagerOptions = CLogManagerOptions.getInstance();
            // Posts 0x40e under the same logging condition that makes manageEventLoggingInPlugin
            // post 0x40d, and posts it ahead of any disconnect message.
            if (l_hLogManagerOptions.getLogEnableStatus())
            {
                this.sendMessageToPlugin(0x40e, 0, 0);
            }

            if (null != ms_hStrLastParticipant)
            {
                ms_hStrLastParticipant = null;
            }

            if (null != this.m_hStrHandleInfoFileName)
            {
                this.m_hStrHandleInfoFileName = null;
            }

            // A running plugin is told to disconnect; otherwise only the shared handle file is
            // emptied.
            if (this.m_boPluginIsRunning)
            {
                this.disconnect();
            }
            else
            {
                this.emptyHandleInformationFile();
            }

            if ((null != ms_hlstCallList))
            {
                // List<T> does not implement IDisposable, so this cast yields null and only the
                // reference is dropped below.
                IDisposable l_hDisposeableCallList = ms_hlstCallList as IDisposable;
                if (null != l_hDisposeableCallList)
                {
                    l_hDisposeableCallList.Dispose();
                }

                ms_hlstCallList = null;
            }

            if (null != components)
            {
                components.Dispose();
            }

            // The log manager is disposed last, after every other teardown step has run.
            if (null != ms_hLogManager)
            {
                if (null != ms_hLogManager)
                {
                    ms_hLogManager.Dispose();
                }

                ms_hLogManager = null;
            }
        }

        /// <summary>
        /// Subtracting 0x465 maps message 0x465+N to case N; for example, 0x46A gives 5 (rejected)
        /// and 0x479 gives 20. Unhandled offsets, and messages below 0x465 whose offset is
        /// negative, reach base.WndProc so ordinary form messages keep working.
        /// </summary>
        protected override unsafe void WndProc(ref Message f_mMsg)
        {
            switch ((f_mMsg.Msg - 0x465))
            {
                case 0:
                    {
                        IntPtr l_hWParam = f_mMsg.WParam;

                        // Storing the plugin handle here is what lets sendMessageToPlugin start
                        // posting.
                        this.m_hWndPlugin = (HWND__*)(int)l_hWParam.ToInt64();

                        this.onPluginLoggedInMsgRecvd();

                        break;
                    }
                case 1:
                    {
                        this.onPluginLoggedOutMsgRecvd();

                        break;
                    }
                case 2:
                    {
                        IntPtr l_hWParam = f_mMsg.WParam;
                        int l_lCallIdentifier = (int)l_hWParam.ToInt64();

                        this.onIncomingCallMsgRecvd(l_lCallIdentifier);

                        break;
                    }
                case 3:
                    {
                        IntPtr l_hWParam = f_mMsg.WParam;
                        int l_lCallIdentifier = (int)l_hWParam.ToInt64();
                        bool l_boConfCall = false;

                        IntPtr l_hLParam = f_mMsg.LParam;
                        // The conference flag is set only when lParam is zero; any nonzero lParam
                        // means the call is not a conference call.
                        if (0 == l_hLParam.ToInt32())
                        {
                            l_boConfCall = true;
                        }

                        this.onOutGoingCallMsgRecvd(l_lCallIdentifier, l_boConfCall);

                        break;
                    }
                case 4:
                    {
                        IntPtr l_hWParam = f_mMsg.WParam;
                        int l_lCallIdentifier = (int)l_hWParam.ToInt64();

                        this.onCallAcceptedFromPluginMsgRecvd(l_lCallIdentifier);

                        break;
                    }
                // Offsets 5 and 6 (0x46A and 0x46B) are both handled as a rejected call.
                case 5:
                case 6:
                    {
                        IntPtr l_hWParam = f_mMsg.WParam;
                        int l_lCallIdentifier = (int)l_hWParam.ToInt64();

                        this.onCallRejectedMsgRecvd(l_lCallIdentifier);

                        break;
                    }
                case 7:
                    {
                        IntPtr l_hWParam = f_mMsg.WParam;
                        int l_lCallIdentifier = (int)l_hWParam.ToInt64();

                        this.onEndCallMsgRecvd(l_lCallIdentifier);

                        break;
                    }
                case 8:
                    {
                        IntPtr l_hWParam = f_mMsg.WParam;
                        int l_lCallIdentifier = (int)l_hWParam.ToInt64();

                        this.onCallCancelledMsgRecvd(l_lCallIdentifier);

                        break;
                    }
                case 9:

                case 10:

                case 11:
                    {
                        base.WndProc(ref f_mMsg);
                        break;
                    }
                case 12:
                    {
                        IntPtr l_hWParam = f_mMsg.WParam;
                        int l_lCallIdentifier = (int)l_hWParam.ToInt64();

                        this.onRedialingCallMsgRecvd(l_lCallIdentifier);

                        break;
                    }
                case 13:
                    {
                        IntPtr l_hWParam = f_mMsg.WParam;
                        int l_lCallIdentifier = (int)l_hWParam.ToInt64();

                        this.onCallMissedMsgRecvd(l_lCallIdentifier);

                        break;
                    }
                case 14:
                    {
                        IntPtr l_hWParam = f_mMsg.WParam;
                        int l_lCallIdentifier = (int)l_hWParam.ToInt64();

                        this.onCallFailedMsgRecvd(l_lCallIdentifier);

                        break;
                    }
                case 15:

                case 16:

                case 17:
                    {
                        base.WndProc(ref f_mMsg);
                        break;
                    }
                case 18:
                    {
                        this.onAudioDeviceChangedMsgRecvd();

                        break;
                    }
                case 19:
                    {
                        this.onConnectAcknowledgeMsgRecvd();

                        break;
                    }
                case 20:
                    {
                        base.WndProc(ref f_mMsg);
                        break;
                    }
                case 21:
                    {
                        IntPtr l_hWParam = f_mMsg.WParam;
                        int l_lCallIdentifier = (int)l_hWParam.ToInt64();
                        IntPtr l_hLParam = f_mMsg.LParam;
                        // lParam carries the new call state, which onSetCallStateMsgRecvd casts to
                        // AIMSecondarySessionStates.
                        int l_lCallState = (int)l_hLParam.ToInt64();

                        this.onSetCallStateMsgRecvd(l_lCallIdentifier, l_lCallState);

                        break;
                    }
                default:
                    {
                        base.WndProc(ref f_mMsg);
                        break;
                    }
            }
        }

        /// <summary>
        /// Prefers reading the plugin handle from an existing file and writes the adapter's own
        /// handle only when the file is missing or reading fails; on the successful read path it
        /// returns before the End log entry.
        /// </summary>
        private void shareHandleForPlugin()
        {
            this.writeToLog("SyveDor::CAIMImpl::shareHandleForPlugin", "Start");

            bool l_boAdapterHandleInfoFileExists = File.Exists(this.m_hStrHandleInfoFileName);
            if (l_boAdapterHandleInfoFileExists)
            {
                this.writeToLog("SyveDor::CAIMImpl::shareHandleForPlugin", "Reading Plugin Handle");
                if (this.readPluginHandle())
                {
                    return;
                }
            }

            this.writeToLog("SyveDor::CAIMImpl::shareHandleForPlugin", "Could not read plugin handle. Hence writing adapter handle");
            this.writeAdpaterHandle();

            this.writeToLog("SyveDor::CAIMImpl::shareHandleForPlugin", "End");
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private unsafe bool sendMessageToPlugin(int f_cnEvent, int f_lWParam, int f_lLParam)
        {
            // A window is posted to only when the stored handle is non-null and IsWindow reports a
            // live window, so a closed plugin window is skipped; PostMessageW's own return value
            // is ignored, and true means the post was issued.
            if ((!(IntPtr.Zero == ((IntPtr)this.m_hWndPlugin)) && (0 != NativeMethods.IsWindow(this.m_hWndPlugin))))
            {
                NativeMethods.PostMessageW(this.m_hWndPlugin, (uint)f_cnEvent, (UIntPtr)(uint)f_lWParam, (IntPtr)f_lLParam);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Linear search over the shared call list that returns the first call whose ID matches, or
        /// null when none matches or the list is null.
        /// </summary>
        private static CAIMCallImpl getCallObjectOfThisID(int f_lCallID)
        {
            CAIMCallImpl l_hCycCall = null;
            CAIMCallImpl l_hFoundCycCall = null;
            l_hCycCall = null;
            l_hFoundCycCall = null;

            if (null == ms_hlstCallList)
            {
                return null;
            }

            int l_lLoopIndex = 0;
            while (l_lLoopIndex < ms_hlstCallList.Count)
            {
                l_hCycCall = ms_hlstCallList[l_lLoopIndex];

                if (f_lCallID == l_hCycCall.getCallID())
                {
                    l_hFoundCycCall = l_hCycCall;
                    break;
                }

                ++l_lLoopIndex;
            }

            return l_hFoundCycCall;
        }

        /// <summary>
        /// Posts 0x40d to the plugin only when logging is enabled in the shared log options.
        /// </summary>
        private void manageEventLoggingInPlugin()
        {
            CLogManagerOptions l_hLogManagerOptions = null;
            l_hLogManagerOptions = CLogManagerOptions.getInstance();

            if (l_hLogManagerOptions.getLogEnableStatus())
            {
                this.sendMessageToPlugin(0x40d, 0, 0);
            }
        }

        private void onSetCallStateMsgRecvd(int f_lCallIdentifier, int f_lCallState)
        {
            CAIMCallImpl l_hCAIMCall = null;
            this.writeToLog("SyveDor::CAIMImpl::onSetCallStateMsgRecvd", "Start");

            // An unknown call identifier ends the handler without changing any call, and the End
            // log entry is skipped.
            l_hCAIMCall = getCallObjectOfThisID(f_lCallIdentifier);
            if (null == l_hCAIMCall)
            {
                return;
            }

            // The enum cast does not check the value, so an integer outside
            // AIMSecondarySessionStates is stored as it stands.
            AIMSecondarySessionStates l_eCurrentCallState = (AIMSecondarySessionStates)f_lCallState;
            l_hCAIMCall.setCallState(l_eCurrentCallState);

            this.writeToLog("SyveDor::CAIMImpl::onSetCallStateMsgRecvd", "End");
        }

        /// <summary>
        /// Creates the components container that releaseResources later disposes, and sets the
        /// form's size, caption and scaling.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            this.Size = new System.Drawing.Size(300, 300);
            this.Text = "CAIMImpl";
            this.Padding = new Padding(0);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        /// <summary>
        /// Managed teardown in releaseResources() runs only on an explicit dispose. The finally block makes sure
        /// the Form base is disposed even if releaseResources() throws.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool f_boDisposing)
        {
            if (!f_boDisposing)
            {
                base.Dispose(false);
                return;
            }

            try
            {
                this.releaseResources();
            }
            finally
            {
                base.Dispose(true);
            }
        }
    }
}
