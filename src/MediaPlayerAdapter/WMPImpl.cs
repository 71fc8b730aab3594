/*
 * Controls playback in a separate helper process by posting window messages to its window handle,
 * behind one lazily created instance. Callers get the instance through getInstance, which also
 * stores the first non-null log manager. pauseMedia and playMedia then connect through
 * connectToWMPRemotingProcess and post a pause or play command. A static flag records whether a
 * pause was posted here, so pause is sent once and play is sent only to undo it. writeToLog drops
 * messages while no log manager is set.
 */
using System;
using System.Runtime.Remoting;
using MediaPlayerDefines;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels;
using System.IO;
using System.Windows.Forms;
using RalteRia;


namespace MediaPlayerAdapter
{
	public partial class WMPImpl : System.Windows.Forms.Form, IMediaPlayerFunctions
	{
		private const uint UWM_PLAY_WMP = 1125;
		private const uint UWM_PAUSE_WMP = 1126;
		private const uint UWM_SET_LOG_MANGER = 1128;

       	/// <summary>
       	/// Set when a pause is posted and cleared when play is posted or the instance is
       	/// constructed.
       	/// </summary>
       	static private bool ms_boMediaAlreadyPaused;

        static IntPtr ms_hWNDMediaPlayer;
		static WMPImpl ms_hActiveInstance; // wmp singelton

		static CLogManager ms_hLogManager;
        static IntPtr ms_hThisWnd;

		private IntPtr m_hRemotingWMPWnd;

		/// <summary>
		/// Later non-null log managers passed here are ignored once one is stored, though
		/// setAsLogManager can still replace it.
		/// </summary>
		public static WMPImpl getInstance( CLogManager f_hLogManager )
		{
			if ( ms_hActiveInstance == null )
			{
				ms_hActiveInstance = new WMPImpl();
			}
			//set ms_hLogManager once (since it is static, and function should alwayse get same LogManager)
			if( (ms_hLogManager == null) && (null!=f_hLogManager) )
			{
				ms_hLogManager = f_hLogManager;
			}
			return ms_hActiveInstance;
		}
		public static WMPImpl getInstance()
		{
			if ( ms_hActiveInstance == null )
			{
				ms_hActiveInstance = new WMPImpl();
			}
			return ms_hActiveInstance;
		}

		public virtual void pauseMedia( )
		{
			writeToLog("MediaPlayerAdapter::WMPImpl::pauseMedia","Start");
			if(isRunning())
			{
				if( connectToWMPRemotingProcess() )
				{
                    if(false==ms_boMediaAlreadyPaused)
                    {
                        Module1.PostMessageW(m_hRemotingWMPWnd, UWM_PAUSE_WMP, 0, 0);
                        ms_boMediaAlreadyPaused = true;
                    }
				}
				writeToLog("MediaPlayerAdapter::WMPImpl::pauseMedia","End");
			}
		}

		public virtual void playMedia( )
		{
			writeToLog("MediaPlayerAdapter::WMPImpl::playMedia","Start");
			if( connectToWMPRemotingProcess())
			{
                // When no pause was posted here, nothing is sent. Otherwise play is posted, then
                // the code waits 700 ms before connecting again.
                if (true == ms_boMediaAlreadyPaused) 
                {
                    Module1.PostMessageW(m_hRemotingWMPWnd, UWM_PLAY_WMP, 0, 0);
                    ms_boMediaAlreadyPaused = false;
                    System.Threading.Thread.Sleep(700);
                    connectToWMPRemotingProcess();  
                }
				
			}
			writeToLog("MediaPlayerAdapter::WMPImpl::playMedia","End");
		}

		public virtual bool isRunning( )
		{
			return checkIfWMPRunning();
		}

		public virtual void setAsLogManager(object f_hLogManager)
		{
			// The cast throws InvalidCastException if the argument is not a CLogManager. The post
			// goes to whatever handle the last connect stored.
			ms_hLogManager = (CLogManager)f_hLogManager; // sets the LogManager inside this process
			Module1.PostMessageW(m_hRemotingWMPWnd, UWM_SET_LOG_MANGER, 0, 0);
			writeToLog("MediaPlayerAdapter::WMPImpl::setAsLogManager",getRemotingProcessPath());
		}

		public static bool isInstalled( )
		{
			writeToLog("MediaPlayerAdapter::WMPImpl::isInstalled","");
			return true; // WMP allways installed in windows
		}


		
		protected override void WndProc( ref Message f_mMsg )
		{
			base.WndProc(ref f_mMsg);
		}


		private WMPImpl()
		{

			bool boRetVal = false;

			try
			{
				writeToLog("MediaPlayerAdapter::WMPImpl::WMPImpl","");
				
				// Reading Handle makes WinForms create the form's window, and the handle is then
				// kept statically.
				ms_hThisWnd = this.Handle;
				ms_boMediaAlreadyPaused = false;
				writeToLog("MediaPlayerAdapter::WMPImpl::WMPImpl",getRemotingProcessPath());   
				boRetVal = true;
			}
			finally
			{
				// If anything above throws, the half-built form is disposed before the exception
				// propagates.
				if (!boRetVal) 
				{
					this.Dispose(true);
				}
			}
		}

		
		private static void writeToLog( string f_hStrFuncnName, string f_hStrComment )
		{
			if(null!=ms_hLogManager)
			{
				ms_hLogManager.writeLog(LogTypes.Info,String.Format("{0}::{1}",f_hStrFuncnName,f_hStrComment));
			}
		}

		private string getRemotingProcessPath()
		{
			string strCurrentDir = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
			// For example, an executable in C:\App gives C:\App\Media
			// Interface\RemotingWithWMP.exe.
			return String.Format("{0}\\{1}\\{2}", strCurrentDir, "Media Interface","RemotingWithWMP.exe");
		}

		private System.ComponentModel.Container components = null;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Size = new System.Drawing.Size(300, 300);
			this.Text = "WMPImpl";
			this.Padding = new System.Windows.Forms.Padding(0);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose( bool disposing )
		{
			// Base disposal still runs even if disposing the components throws.
			if( disposing ){ try{ if( components != null ) components.Dispose(); } finally{ base.Dispose(true); } return; }
			base.Dispose( disposing);
		}


	}
}
