/*
 * Bridges call events from an AccCoreLib client session to a separate adapter window, and carries
 * the adapter's commands back to the calls, all through posted window messages. Client events for
 * incoming, outgoing, connecting and offline secondary sessions create, update or remove
 * CAIMSecondarySessionImpl objects in a static list. Each call gets a rising integer call ID,
 * which becomes the wParam of messages posted to the adapter. The adapter's messages arrive in
 * WndProc and act on those calls by ID. Accept, reject and end set a one-shot state, so the next
 * client event of that state is swallowed rather than reported a second time. The adapter's window
 * handle is learned from a connect message, and a handle file is written or emptied depending on
 * whether an adapter is connected.
 */
using System;
using System.Runtime.InteropServices;
using AccCoreLib;
using RalteRia;
using BribeDex;

namespace TorneTix
{
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.Guid("70723163-7A73-5153-5231-30456D556770")]
	public partial class CTorneTix : System.Windows.Forms.Form, AccCoreLib.IAccPlugin, ISecSessionEventListener
	{
		/// <summary>
		/// Static client session. Shutdown nulls it first, and while it is null handleIncomingCall
		/// and handleOutgoingCall return without tracking anything.
		/// </summary>
		private static AccCoreLib.AccSession ms_hAccSession;
		private AccCoreLib.IAccPluginInfo m_hPluginInfo;
		/// <summary>
		/// Window handle of the adapter that both sendAIMEventToAdapter overloads post to. Zero
		/// means no adapter; it is set from WM_CONNECT and reset to zero on WM_DISCONNECT.
		/// </summary>
		private static IntPtr ms_hWndAdapter;
		/// <summary>
		/// Sent as wParam only with WM_LOGGED_IN; all other events from the one-argument overload
		/// carry zero there.
		/// </summary>
		private static IntPtr ms_hPluginHandle;
		/// <summary>
		/// Instance flag. It becomes true after WM_CONNECT or WM_REGISTER_AS_LOGGED_IN and false
		/// after WM_DISCONNECT. Shutdown uses it to choose between posting WM_LOGGED_OUT and
		/// emptying the handle file.
		/// </summary>
		private bool m_boAdapterIsWorking;
		/// <summary>
		/// One-shot flag. While it is true, handleOutgoingCall swallows the next outgoing-call
		/// event and clears the flag, so that one event creates no call object.
		/// </summary>
		private static bool ms_boConsumeOutgoingCallEvent			= false;
		/// <summary>
		/// Single pending state to swallow, ASS_ONLINE or ASS_OFFLINE, set just before an
		/// adapter-driven accept, end or reject. The matching client handler resets it to
		/// ASS_UNKNOWN and returns, and the failure paths also reset it. Only one state can be
		/// pending, so a second action overwrites the first.
		/// </summary>
		private static AccCoreLib.AccSecondarySessionState ms_eConsumeThisState;
		/// <summary>
		/// Log writer. onEnableLoggingEventRecvd creates it, and WM_DISABLE_LOGGING or
		/// releaseResources disposes it. It is also handed to each new call object.
		/// </summary>
		private static CLogManager ms_hLogManager;
		/// <summary>
		/// Tracked calls. The lookups return list positions, so removal goes through this list, and
		/// each removed entry is disposed.
		/// </summary>
		private static System.Collections.Generic.List<CAIMSecondarySessionImpl>	ms_hlstCallCollection;
		
		/// <summary>
		/// Listener passed to every new call object. While it is null, createCallObject returns
		/// null and no call is tracked.
		/// </summary>
		private static CTorneTix ms_hThisInstance;
		/// <summary>
		/// Last identity stored by onAIMSessionChangeEventHandler; releaseResources clears it.
		/// </summary>
		private static string ms_hStrSessionIdentity;
		/// <summary>
		/// True while a conference call object created by handleConnectingCallState exists. Any
		/// offline event clears it, so the next untracked connecting session starts a new
		/// conference object.
		/// </summary>
		private static bool ms_boConferenceCallActive		= false;	
		/// <summary>
		/// Source of call IDs. getNewCallID increments before returning, so the first call gets ID
		/// 1.
		/// </summary>
		private static int ms_lCallObjectCounter			= 0;	
		/// <summary>
		/// Path of the file that shareHandleForAdapter checks and that the read, write and empty
		/// helpers work on.
		/// </summary>
		private static string ms_hStrHandleInfoFileName;
		private static bool ms_boSessionActive = false;

		/// <summary>
		/// Designer container, created in InitializeComponent and disposed in releaseResources.
		/// </summary>
		private System.ComponentModel.Container components;

		// Messages received from the adapter.
		private const int WM_CONNECT						= 1025;
		private const int WM_DISCONNECT						= 1026;
		private const int WM_ACCEPT_CALL					= 1027;
		private const int WM_REJECT_CALL					= 1028;
		private const int WM_END_CALL						= 1029;
		private const int WM_CONFERENCE_OPERATIONS			= 1030;
		private const int WM_AUDIO_OPERATIONS				= 1031;
		private const int WM_REDIAL							= 1032;
		private const int WM_REGISTER_AS_LOGGED_IN			= 1035;
		private const int WM_OFFHOOK						= 1036;
		private const int WM_ENABLE_LOGGING					= 1037;
		private const int WM_DISABLE_LOGGING				= 1038;

		// Messages sent to the adapter.
		private const int WM_LOGGED_IN						= 1125;
		private const int WM_LOGGED_OUT						= 1126;
		private const int WM_INCOMING_CALL					= 1127;
		private const int WM_OUTGOING_CALL					= 1128;
		private const int WM_CALL_ACCEPTED					= 1129;
		private const int WM_CALL_INCOMING_REJECTED			= 1130;
		private const int WM_CALL_OUTGOING_REJECTED			= 1131;
		private const int WM_CALL_ENDED						= 1132;
		private const int WM_CALL_CANCELLED					= 1133;
		private const int WM_CALL_MISSED					= 1138;
		private const int WM_UNHANDLED_STATE_CHANGE			= 1139;
		private const int WM_CONNECTED						= 1144;
		private const int WM_CONSUME_STATE_CHANGE			= 1146;

		/// <summary>
		/// Compared with the reason of an Offline state change. For an outgoing call, E_USER_CANCEL
		/// selects WM_CALL_OUTGOING_REJECTED; for an incoming call, E_HANDLE_NOT_FOUND selects
		/// WM_CALL_MISSED.
		/// </summary>
		private const int E_USER_CANCEL						= -2147220880;
		private const int E_HANDLE_NOT_FOUND				= -2147220872;

		/// <summary>
		/// Returns nonzero when the handle names an existing window. Both post helpers check it, so
		/// a closed adapter window gets no message.
		/// </summary>
		[DllImport("user32.dll")]
		private static extern int IsWindow(IntPtr hWnd);

		/// <summary>
		/// PostMessageW queues the message and returns without waiting, so the adapter handles
		/// events after the posting method has moved on.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "PostMessageW")]
		private static extern int PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

		/// <summary>
		/// Called from Dispose(true). The call list is emptied, disposing each call, before the log
		/// manager is disposed, so the calls that were given the log manager are gone first and the
		/// start line is still logged.
		/// </summary>
		private void releaseResources()
		{
			writeToLog("TorneTix::CTorneTix::~CTorneTix","Start");							

			if (null != ms_hlstCallCollection)
			{
				emptySecondarySessionList();
				ms_hlstCallCollection			=null;
			}

			if (null != ms_hStrSessionIdentity)
			{
				ms_hStrSessionIdentity			=null;
			}
			
			if (null != ms_hLogManager)
			{
				ms_hLogManager.Dispose();	
				ms_hLogManager=null;
			}

			if (components != null)
			{
				components.Dispose();
			}

		}

		/// <summary>
		/// Plugin shutdown. Nulling the session first makes later incoming and outgoing events
		/// return early. The call list is then emptied. If the adapter is connected it gets
		/// WM_LOGGED_OUT; otherwise the handle file is emptied.
		/// </summary>
		public virtual void Shutdown( )
		{
			writeToLog("TorneTix::CTorneTix::Shutdown","Start");
			
			ms_hAccSession		=null;
			emptySecondarySessionList();

			if (m_boAdapterIsWorking)
			{
				writeToLog("TorneTix::CTorneTix::Shutdown","Inform adapter logging out.");
				sendAIMEventToAdapter(WM_LOGGED_OUT);
			}
			else
			{
				emptyHandleInformationFile();
			}

			writeToLog("TorneTix::CTorneTix::Shutdown","End");
		}

		/// <summary>
		/// Listener callback, also called after a successful accept, end or reject. It posts
		/// WM_CONSUME_STATE_CHANGE with the call ID as wParam and, as lParam, the call object's
		/// current state read through getCallState. An unknown ID posts nothing.
		/// </summary>
		public virtual void callStateChanged(int f_lCallID,SyveDorDefs.AIMSecondarySessionStates f_eCallState ) 
		{
			CAIMSecondarySessionImpl hCall					= null;
			writeToLog("TorneTix::CTorneTix::callStateChanged","Start");

			hCall											=getThisCall(f_lCallID);

			if( null == hCall ) 
			{
				writeToLog("TorneTix::CTorneTix::callStateChanged","Ending as call object not found in list.");
				return;
			}

			writeToLog(f_lCallID,"TorneTix::CTorneTix::callStateChanged","Inform adapter to set call state.");
			
			sendAIMEventToAdapter(	WM_CONSUME_STATE_CHANGE,f_lCallID,(int)hCall.getCallState());

			writeToLog(f_lCallID,"TorneTix::CTorneTix::callStateChanged","End");
		}

		/// <summary>
		/// Posts WM_UNHANDLED_STATE_CHANGE with lParam 0, then removes and disposes the call. It
		/// also resets ms_eConsumeThisState to ASS_UNKNOWN, so no later client event is swallowed
		/// for an action that did not take place.
		/// </summary>
		public virtual void callActionFailed(int f_lCallID)
		{
			CAIMSecondarySessionImpl thisCall				=null;
			writeToLog(f_lCallID,"TorneTix::CTorneTix::callActionFailed","Start");

			thisCall										=getThisCall(f_lCallID);
			if( null == thisCall ) {
				writeToLog(f_lCallID,"TorneTix::CTorneTix::callActionFailed","Ending as call object not found.");
				return;
			}

			writeToLog(f_lCallID,"TorneTix::CTorneTix::callActionFailed","Inform adapter that call action has failed.");
			
			sendAIMEventToAdapter(WM_UNHANDLED_STATE_CHANGE,f_lCallID,0);
			
			writeToLog(f_lCallID,"TorneTix::CTorneTix::callActionFailed","Remove the call from the call list.");

			// Looked up again by ID; if no call is found, nothing is removed.
			CAIMSecondarySessionImpl hThisCall				=getThisCall (f_lCallID);
			if(null != hThisCall) 
			{
				ms_hlstCallCollection.Remove(hThisCall);
				hThisCall.Dispose(); 
			}
			ms_eConsumeThisState=AccSecondarySessionState.ASS_UNKNOWN;

			writeToLog(f_lCallID,"TorneTix::CTorneTix::callActionFailed","End");	
		}

		/// <summary>
		/// Runs when the assembly is registered for COM. It creates or opens the plugin key under
		/// HKEY_LOCAL_MACHINE, named with the type's GUID, and sets its Name value; writing there
		/// needs rights to that hive.
		/// </summary>
		[System.Runtime.InteropServices.ComRegisterFunctionAttribute]
		public static void RegisterFunction (System.Type f_hPluginType)
		{
			string hStrPluginKeyName		= null;
			Microsoft.Win32.RegistryKey registryKeyLocalMachine											= null;
			Microsoft.Win32.RegistryKey registryKeyAimPlugins											= null;

			hStrPluginKeyName =getPluginKeyName(f_hPluginType);

			registryKeyLocalMachine = Microsoft.Win32.Registry.LocalMachine;
			registryKeyAimPlugins = registryKeyLocalMachine.CreateSubKey(hStrPluginKeyName);

			registryKeyAimPlugins.SetValue("Name", SyveDorDefs.AIMStringDefines.AIM_PLUGIN_NAME);
			registryKeyAimPlugins.Close();
			registryKeyLocalMachine	.Close();
		}

		/// <summary>
		/// Runs on COM unregistration and deletes the key built by getPluginKeyName. DeleteSubKey
		/// throws if that key is missing or has subkeys.
		/// </summary>
		[System.Runtime.InteropServices.ComUnregisterFunctionAttribute]
		public static void UnregisterFunction (System.Type f_hPluginType)
		{
			string hStrPluginKeyName											=null;
			Microsoft.Win32.RegistryKey registryKeyLocalMachine						= null;

			hStrPluginKeyName =getPluginKeyName(f_hPluginType);

			registryKeyLocalMachine = Microsoft.Win32.Registry.LocalMachine;
			registryKeyLocalMachine.DeleteSubKey(hStrPluginKeyName);
			registryKeyLocalMachine.Close();
		}

		/// <summary>
		/// Dispatches adapter messages. Each message, handled or not, is still passed to
		/// base.WndProc afterwards. Call IDs arrive in wParam and are narrowed to int to match the
		/// IDs from getNewCallID.
		/// </summary>
		protected override void WndProc (ref System.Windows.Forms.Message f_mMsg)
		{
			switch(f_mMsg.Msg)
			{
				case WM_CONNECT:                        
                {
					System.IntPtr     hHandleAdapter	=f_mMsg.WParam;
					// Only the low 32 bits of wParam are kept as the adapter handle. The handle is
					// stored before onConnectMsgRecvd runs, because its WM_CONNECTED reply is
					// posted to this handle.
					ms_hWndAdapter						=new IntPtr((int)hHandleAdapter.ToInt64());
					onConnectMsgRecvd();
                }
                    break;

                case WM_DISCONNECT:                     
                {
					onDisconnectMsgRecvd();
                }
                    break;

                case WM_ACCEPT_CALL:                    
                {
					System.IntPtr     hCallID			=f_mMsg.WParam;
					int lCallID							=(int)hCallID.ToInt64();
					onAcceptCallMsgRecvd(lCallID);
                }
                    break;

                case WM_REJECT_CALL:                    
                {
					System.IntPtr     hCallID			=f_mMsg.WParam;
					int lCallID							=(int)hCallID.ToInt64();
					onRejectCallMsgRecvd(lCallID);
                }
                    break;

                case WM_END_CALL:                       
                {
					System.IntPtr     hCallID			= f_mMsg.WParam;
					int lCallID							= (int)hCallID.ToInt64();
					onEndCallMsgRecvd(lCallID);
                }
                    break;

                // Conference and audio operation messages take no action here and only reach
                // base.WndProc.
                case WM_CONFERENCE_OPERATIONS:          
                {
					//unused case
                }
                    break;

                case WM_AUDIO_OPERATIONS:  
                {
					//unused case
                }
                    break;

                case WM_REDIAL:   
				{
					onRedialLastInviteeMsgRecvd();
				}
                    break;

                case WM_REGISTER_AS_LOGGED_IN:          
                {
					onLoggedInAcknowldedgeMsgRecvd();
                }
                    break;

				case WM_OFFHOOK:
				{
					onOffHookEventRecvd();
				}
					break;

				case WM_ENABLE_LOGGING:
				{
					// Turns the shared log-enable option on, then onEnableLoggingEventRecvd
					// recreates the log manager.
					CLogManagerOptions		hLogOptions = null;
					hLogOptions		=CLogManagerOptions.getInstance();
					hLogOptions.		setLogEnableStatus					(true);
					
					onEnableLoggingEventRecvd();

				}
					break;

				case WM_DISABLE_LOGGING:
				{
					// Turns the option off and disposes the log manager; it stays gone until the
					// next WM_ENABLE_LOGGING.
					CLogManagerOptions		hLogOptions = null;
					hLogOptions		=CLogManagerOptions.getInstance();
					hLogOptions.		setLogEnableStatus					(false);
					if(null != ms_hLogManager)
					{
						ms_hLogManager.Dispose();
						ms_hLogManager=null;
					}
				}
					break;
			}

			base.WndProc( ref f_mMsg );			
		}


		/// <summary>
		/// Posts a call event with explicit parameters, the call ID in wParam. Nothing is sent
		/// while no adapter handle is known or the handle no longer names a window; the event is
		/// then dropped, not queued.
		/// </summary>
		private static void sendAIMEventToAdapter(int f_nAIMEvent, int f_lWParam, int f_lLParam)
		{
			writeToLog("TorneTix::CTorneTix::sendAIMEventToAdapter","Start");

			if (IntPtr.Zero == ms_hWndAdapter)
			{
				writeToLog("TorneTix::CTorneTix::sendAIMEventToAdapter","Message not sent as handle not set.");
				return;
			}

			if (0 == IsWindow(ms_hWndAdapter))
			{
				writeToLog("TorneTix::CTorneTix::sendAIMEventToAdapter","Message not sent as handle not of valid window.");
				return;
			}

			PostMessage(ms_hWndAdapter, (uint)f_nAIMEvent, new IntPtr(f_lWParam), new IntPtr(f_lLParam) );
			writeToLog("TorneTix::CTorneTix::sendAIMEventToAdapter","End");
		}


		/// <summary>
		/// Variant without parameters. wParam is this plugin's handle for WM_LOGGED_IN and zero
		/// otherwise, and lParam is zero. The same drop rules apply as in the other overload.
		/// </summary>
		private static void sendAIMEventToAdapter(int f_nAIMEvent)
		{
			writeToLog("TorneTix::CTorneTix::sendAIMEventToAdapter","Start");

			if (IntPtr.Zero == ms_hWndAdapter)
			{
				writeToLog("TorneTix::CTorneTix::sendAIMEventToAdapter","Message not sent as handle not set.");
				return;
			}

			if (0 == IsWindow(ms_hWndAdapter))
			{
				writeToLog("TorneTix::CTorneTix::sendAIMEventToAdapter","Message not sent as handle invalid.");
				return;
			}
			if (WM_LOGGED_IN != f_nAIMEvent)
			{
				PostMessage(ms_hWndAdapter, (uint)f_nAIMEvent, IntPtr.Zero, IntPtr.Zero );
			}
			else
			{
				PostMessage(ms_hWndAdapter, (uint)f_nAIMEvent, ms_hPluginHandle, IntPtr.Zero );
			}
		
			writeToLog("TorneTix::CTorneTix::sendAIMEventToAdapter","End");
		}

		/// <summary>
		/// Builds the plugin's registry path relative to HKEY_LOCAL_MACHINE, ending in the type
		/// GUID in braces in the hyphenated form Guid.ToString gives. Both registration functions
		/// use it, so they address the same key.
		/// </summary>
		private static string getPluginKeyName(System.Type f_hPluginType)
		{
			string hStrPluginKeyName = null;

			hStrPluginKeyName = "";
			hStrPluginKeyName = hStrPluginKeyName + "Software\\America Online\\AIM\\Plugins\\"
				+ "{" + f_hPluginType.GUID.ToString() + "}";

			return hStrPluginKeyName;
		}

		/// <summary>
		/// Wraps a client secondary session in a new call object with the next call ID, the given
		/// direction and conference flag, and this instance as listener. When ms_hThisInstance is
		/// unset it returns null before getNewCallID runs, so no ID is used up.
		/// </summary>
		private static CAIMSecondarySessionImpl createCallObject(AccSession f_hAccSession, IAccSecondarySession f_hSecondarySession,AccSecondarySessionState f_eSecondaryState, SyveDorDefs.AIMCallDirection f_eCalDirection, bool f_boConferenceCall)
		{
			CAIMSecondarySessionImpl hSecondarySession = null;
			ISecSessionEventListener hEventListener = null;

			writeToLog("TorneTix::CTorneTix::createCallObject","Start");

			hEventListener =ms_hThisInstance;
			if(null == hEventListener)
			{
				writeToLog("TorneTix::CTorneTix::createCallObject","Ending as event listener not initialized.");
				return null;
			}
			hSecondarySession=new CAIMSecondarySessionImpl(getNewCallID(),hEventListener,f_hSecondarySession,f_eSecondaryState,f_eCalDirection,ms_hLogManager, f_boConferenceCall);
            writeToLog(hSecondarySession.getCallID(),"TorneTix::CTorneTix::createCallObject","Object created");
			writeToLog("TorneTix::CTorneTix::createCallObject","End");			
			return hSecondarySession;
		}

		/// <summary>
		/// Tracks a new incoming session. It returns without action if the session is shut down,
		/// the secondary session is already tracked, or the list is missing. Otherwise it adds the
		/// call and posts WM_INCOMING_CALL with its ID and lParam 0.
		/// </summary>
		private static void handleIncomingCall(AccSession f_hAccSession, IAccSecondarySession f_hSecondarySession,AccSecondarySessionState f_eSecondaryState)
		{
			CAIMSecondarySessionImpl hCall					=null;
			
			writeToLog("TorneTix::CTorneTix::handleIncomingCall","Start");
			if( null == ms_hAccSession )
			{
				writeToLog("TorneTix::CTorneTix::handleIncomingCall","Ending as Session Invalid.");
				return; 
			}

			if (null != getThisCall(f_hSecondarySession)) {
				writeToLog("TorneTix::CTorneTix::handleIncomingCall","Ending as Secondary Session already in list.");
				return;
			}

			if (null != ms_hlstCallCollection)
			{
				writeToLog("TorneTix::CTorneTix::handleIncomingCall","Create call object.");
				hCall = createCallObject(f_hAccSession,f_hSecondarySession,f_eSecondaryState,SyveDorDefs.AIMCallDirection.CALL_INCOMING , false);
				if (null==hCall)
				{
					writeToLog("TorneTix::CTorneTix::handleIncomingCall","Error while creating call object.");
					return;
				}
				ms_hlstCallCollection.Add(hCall);
				writeToLog(hCall.getCallID(),"TorneTix::CTorneTix::handleIncomingCall","Inform adapter for incoming call.");
				sendAIMEventToAdapter(WM_INCOMING_CALL,hCall.getCallID(),0);
			}

			writeToLog("TorneTix::CTorneTix::handleIncomingCall","End");
		}

		/// <summary>
		/// Like handleIncomingCall but for outgoing sessions, with one extra step: a pending
		/// ms_boConsumeOutgoingCallEvent swallows this event before the list is checked. The post
		/// is WM_OUTGOING_CALL with lParam 1, whereas handleConnectingCallState posts the same
		/// message with lParam 0 for a conference call.
		/// </summary>
		private static void handleOutgoingCall(AccSession f_hAccSession, IAccSecondarySession f_hSecondarySession,AccSecondarySessionState f_eSecondaryState)
		{
			CAIMSecondarySessionImpl hCall					=null;


			writeToLog("TorneTix::CTorneTix::handleOutgoingCall","Start");

			if( null == ms_hAccSession )
			{
				writeToLog("TorneTix::CTorneTix::handleOutgoingCall","Session Invalid.");
				return;
			}

			if (ms_boConsumeOutgoingCallEvent)
			{
				writeToLog("TorneTix::CTorneTix::handleOutgoingCall","Consuming Outgoing call event.");
				// Cleared here, so each setting of the flag swallows one event.
				ms_boConsumeOutgoingCallEvent = false;
				writeToLog("TorneTix::CTorneTix::handleOutgoingCall","End");
				return;
			}

			if (null == ms_hlstCallCollection)
			{
				writeToLog("TorneTix::CTorneTix::handleOutgoingCall","End as call collection empty.");
				return;
			}

			if (null != getThisCall(f_hSecondarySession)) {
				writeToLog("TorneTix::CTorneTix::handleOutgoingCall","Ending as Secondary Session already in list.");
				return;
			}			
			hCall =createCallObject(f_hAccSession,f_hSecondarySession,f_eSecondaryState,SyveDorDefs.AIMCallDirection.CALL_OUTGOING, false);
			if (null == hCall)
			{
				writeToLog("TorneTix::CTorneTix::handleOutgoingCall","End as object not created.");
				return;
			}

			ms_hlstCallCollection.Add(hCall);
			writeToLog(hCall.getCallID(),"TorneTix::CTorneTix::handleOutgoingCall","Inform adapter of outgoing call.");
			sendAIMEventToAdapter(WM_OUTGOING_CALL,hCall.getCallID(),1);
			writeToLog("TorneTix::CTorneTix::handleOutgoingCall","End");
		}

		/// <summary>
		/// The client reported a session online. If an accept from the adapter left ASS_ONLINE
		/// pending, the event is swallowed and the pending state cleared, because
		/// onAcceptCallMsgRecvd reports the state through callStateChanged. Otherwise a tracked
		/// call gets WM_CALL_ACCEPTED and its state is set to ASS_ONLINE.
		/// </summary>
		private static void informCallIsAccepted(IAccSecondarySession f_hSecondarySession)
		{
			CAIMSecondarySessionImpl call							=null;
			
			writeToLog("TorneTix::CTorneTix::informCallIsAccepted","Start");

			if (ms_eConsumeThisState == AccSecondarySessionState.ASS_ONLINE)
			{	
				ms_eConsumeThisState		=AccSecondarySessionState.ASS_UNKNOWN;
				writeToLog("TorneTix::CTorneTix::informCallIsAccepted","Consuming Online event.");
				return;
			}

			if (null == ms_hlstCallCollection)
			{
				writeToLog("TorneTix::CTorneTix::informCallIsAccepted","End as collection invalid");
				return;
			}

			call	=getThisCall(f_hSecondarySession);
			if (null != call)
			{	
				writeToLog("TorneTix::CTorneTix::informCallIsAccepted","Inform adapter call is accepted.");
				
				sendAIMEventToAdapter(WM_CALL_ACCEPTED,call.getCallID(),0);

				call.setCallState(AccSecondarySessionState.ASS_ONLINE);
			}
			else
			{
				writeToLog("TorneTix::CTorneTix::informCallIsAccepted","Call object not found.");
			}
			writeToLog("TorneTix::CTorneTix::informCallIsAccepted","End");
		}


		/// <summary>
		/// The client reported a session offline, and one adapter event is chosen from the call's
		/// history and the reason. An accepted call gives WM_CALL_ENDED. An outgoing call gives
		/// WM_CALL_OUTGOING_REJECTED for E_USER_CANCEL, else WM_CALL_CANCELLED. An incoming call
		/// gives WM_CALL_MISSED for E_HANDLE_NOT_FOUND, else WM_CALL_INCOMING_REJECTED. Any other
		/// case gives WM_UNHANDLED_STATE_CHANGE. The call is then marked offline, removed and
		/// disposed.
		/// </summary>
		private static void handleWhenCallStateBecomesOffline(IAccSecondarySession f_hSecondarySession,AccResult f_hAccStateChangeReason)
		{
			CAIMSecondarySessionImpl hCall							=null;
			bool boIsnativeCallEvent								=true;

			writeToLog("TorneTix::CTorneTix::handleWhenCallStateBecomesOffline","Start");
			
			// Any offline event ends conference tracking, even for a call that is not the
			// conference call and even when the event is then swallowed.
			if(ms_boConferenceCallActive)
			{
				ms_boConferenceCallActive		= false;
			}

			// Swallows the Offline event caused by an end or reject from the adapter; those paths
			// remove the call themselves.
			if (AccSecondarySessionState.ASS_OFFLINE == ms_eConsumeThisState)
			{		
				ms_eConsumeThisState		=AccSecondarySessionState.ASS_UNKNOWN;	
				writeToLog("TorneTix::CTorneTix::handleWhenCallStateBecomesOffline","Consume offline event and end.");
				return;
			}

			if (null == ms_hlstCallCollection)
			{
				writeToLog("TorneTix::CTorneTix::handleWhenCallStateBecomesOffline","Call collection invalid.");			
				return;
			}

			hCall							=getThisCall(f_hSecondarySession);

			if (null == hCall)
			{
				writeToLog("TorneTix::CTorneTix::handleWhenCallStateBecomesOffline","Call object not found.");				
				return;
			}
			
			if (hCall.hasCallBeenAccepted())
			{
				writeToLog(hCall.getCallID(),"TorneTix::CTorneTix::handleWhenCallStateBecomesOffline","Inform adapter ending active call.");
				sendAIMEventToAdapter(WM_CALL_ENDED,hCall.getCallID(),0);
				boIsnativeCallEvent															= false;

			}	
			else if (SyveDorDefs.AIMCallDirection.CALL_OUTGOING == hCall.getCallDirection())
			{
				if ( E_USER_CANCEL == (int)f_hAccStateChangeReason)
				{
					writeToLog(hCall.getCallID(),"TorneTix::CTorneTix::handleWhenCallStateBecomesOffline","Inform adapter call rejected");
					sendAIMEventToAdapter(WM_CALL_OUTGOING_REJECTED,hCall.getCallID(),0);
				}
				else
				{
					writeToLog(hCall.getCallID(),"TorneTix::CTorneTix::handleWhenCallStateBecomesOffline","Inform adapter call cancelled");
					sendAIMEventToAdapter(WM_CALL_CANCELLED,hCall.getCallID(),0);
				}
				boIsnativeCallEvent												=false;

			}
			else if (SyveDorDefs.AIMCallDirection.CALL_INCOMING == hCall.getCallDirection())
			{
				if ( E_HANDLE_NOT_FOUND == (int)f_hAccStateChangeReason)
				{
					writeToLog(hCall.getCallID(),"TorneTix::CTorneTix::handleWhenCallStateBecomesOffline","Inform adapter call missed");
					sendAIMEventToAdapter(WM_CALL_MISSED,hCall.getCallID(),0);
				}
				else
				{
					writeToLog(hCall.getCallID(),"TorneTix::CTorneTix::handleWhenCallStateBecomesOffline","Inform adapter call rejected");
					sendAIMEventToAdapter(WM_CALL_INCOMING_REJECTED,hCall.getCallID(),0);
				}
				boIsnativeCallEvent												=false;
			}
			// Reached only when the call was not accepted and its direction is neither outgoing
			// nor incoming.
			if (boIsnativeCallEvent)
			{
				writeToLog(hCall.getCallID(),"TorneTix::CTorneTix::handleWhenCallStateBecomesOffline","Inform adapter unhandled call.");
				sendAIMEventToAdapter(WM_UNHANDLED_STATE_CHANGE,hCall.getCallID(),0);
			}
			
			// The call is removed after the post, so the adapter gets the event first; after
			// removal, later adapter messages with this ID find no call.
			hCall.setCallState(AccSecondarySessionState.ASS_OFFLINE);
			ms_hlstCallCollection.Remove(hCall);
			hCall.Dispose();	
			
			writeToLog("TorneTix::CTorneTix::handleWhenCallStateBecomesOffline","End");
		}


		/// <summary>
		/// Handles a connecting session; a session that is already tracked is ignored. The first
		/// untracked one creates a conference call object, posted as WM_OUTGOING_CALL with lParam
		/// 0. Later untracked ones, while ms_boConferenceCallActive is set, are attached to that
		/// object as its owner session, so lookups for them resolve to the conference call.
		/// </summary>
		private static void handleConnectingCallState(AccSession f_hAccSession,IAccSecondarySession f_hSecondarySession,AccSecondarySessionState f_eSecondaryState)
		{
			CAIMSecondarySessionImpl thisCall				=null;
			CAIMSecondarySessionImpl conferenceCall		=null;			
			
			writeToLog("TorneTix::CTorneTix::handleConnectingCallState","Start");			
			
			thisCall = getThisCall(f_hSecondarySession);
			if (null!=thisCall)
			{
				writeToLog(thisCall.getCallID(),"TorneTix::CTorneTix::handleConnectingCallState","Ending as Call not of conference type");							
				return;
			}
			
			writeToLog("TorneTix::CTorneTix::handleConnectingCallState","Call object not found.");
			if (ms_boConferenceCallActive)
			{
				conferenceCall=getConferenceCallObject( );
				writeToLog("TorneTix::CTorneTix::handleConnectingCallState","Set as conference chat session object");
				conferenceCall.setAsConferenceOwnerSession(f_hSecondarySession);				
			}
			else
			{
				writeToLog("TorneTix::CTorneTix::handleConnectingCallState","Conference call not yet active.");
				// The flag is set before creation and reset if creation fails, so it stays false
				// when no conference object was added.
				ms_boConferenceCallActive=true;
				
				writeToLog("TorneTix::CTorneTix::handleConnectingCallState","Create conference call object");
				conferenceCall = createCallObject(f_hAccSession,f_hSecondarySession,AccSecondarySessionState.ASS_CONNECTING,SyveDorDefs.AIMCallDirection.CALL_OUTGOING, true);
				if (null == conferenceCall)
				{
					ms_boConferenceCallActive=false;
					writeToLog("TorneTix::CTorneTix::handleConnectingCallState","conference call object not created.");
					return;
				}
				
				ms_hlstCallCollection.Add(conferenceCall);
				writeToLog("TorneTix::CTorneTix::handleConnectingCallState","Inform of conference call.");
				sendAIMEventToAdapter(WM_OUTGOING_CALL,conferenceCall.getCallID(),0);
				
				writeToLog("TorneTix::CTorneTix::handleConnectingCallState","End");			
			}
		}


		/// <summary>
		/// Pre-increment: with the counter at 0 the first ID is 1, then 2, and so on.
		/// </summary>
		private static int getNewCallID()	
		{
			ms_lCallObjectCounter=ms_lCallObjectCounter+1;
			return ms_lCallObjectCounter;
		}

		/// <summary>
		/// Reads the session Identity and stores it. If reading throws, the exception is logged and
		/// the previous identity stays in place.
		/// </summary>
		private static void onAIMSessionChangeEventHandler(AccSession f_hAccSession,AccSessionProp f_hAccSessionProperty)
		{
			string hStrIdentity			= null;

			writeToLog("TorneTix::CTorneTix::onAIMSessionChangeEventHandler","Start");
			try
			{
				hStrIdentity = f_hAccSession.Identity;
				writeToLog("TorneTix::CTorneTix::onAIMSessionChangeEventHandler",hStrIdentity);
				ms_hStrSessionIdentity			=hStrIdentity;
				writeToLog("TorneTix::CTorneTix::onAIMSessionChangeEventHandler"
					,"Identity: "+ms_hStrSessionIdentity);
			}
			catch ( System.Exception e )
			{
				writeToLog("TorneTix::CTorneTix::onAIMSessionChangeEventHandler",string.Format("Exception: {0}",e.Message));
			}

			writeToLog("TorneTix::CTorneTix::onAIMSessionChangeEventHandler","End");						
		}

		/// <summary>
		/// Logs only; property changes of secondary sessions change no state here.
		/// </summary>
		private static void onAIMSecondarySessionChange(AccSession f_hAccSession, IAccSecondarySession f_hSecondarySession,int f_nSecondarySessionProperty)
		{
			writeToLog("TorneTix::CTorneTix::onAIMSecondarySessionChange","");

		}

		/// <summary>
		/// Logs only; joined participants are not tracked.
		/// </summary>
		private static void onAIMParticipantJoined(AccSession f_hAccSession, IAccSecondarySession f_hSecondarySession, IAccParticipant f_hParticipant)
		{
			writeToLog("TorneTix::CTorneTix::onAIMParticipantJoined","Start");
			writeToLog("TorneTix::CTorneTix::onAIMParticipantJoined","Code Inactive");			
			writeToLog("TorneTix::CTorneTix::onAIMParticipantJoined","End");
		}

		/// <summary>
		/// The body is empty, so stream state changes have no effect.
		/// </summary>
		private static void onAIMAvStreamStateChange(AccSession f_hAccSession, IAccAvSession f_hAVSession,string f_hStrUserName, AccAvStreamType f_hAVStream, AccSecondarySessionState f_hSecondaryState, AccResult f_hAccStateChangeReason)
		{
		}

		/// <summary>
		/// Logs only; preference changes change no state.
		/// </summary>
		private static void onAIMPreferenceChangeEvent( AccSession f_hAccSession,string f_hStrChangedPreference,AccResult f_hAccStateChangeReason )
		{
			writeToLog("TorneTix::CTorneTix::onAIMPreferenceChangeEvent","Start");
			writeToLog("TorneTix::CTorneTix::onAIMPreferenceChangeEvent","End");
		}

		/// <summary>
		/// Returns the list index of the call whose own session, or whose conference owner session,
		/// is the given one, or -1 when none matches or the argument is null. The loop does not
		/// stop at a match, so with duplicates the last index wins. Only a null session returns
		/// before the list is read, so the list must exist.
		/// </summary>
		private static int isThisCallPresent(IAccSecondarySession f_hSecondarySession)
		{
			int lIndex;
			int lRetVal										= -1;
			CAIMSecondarySessionImpl hCSecondarySession	=null;

			hCSecondarySession=null;
			writeToLog("TorneTix::CTorneTix::isThisCallPresent","IAccSecondarySession^ ");

			if (null == f_hSecondarySession)
			{
					return lRetVal;
			}
			for (lIndex				=0; lIndex < ms_hlstCallCollection.Count; lIndex++)
			{
				hCSecondarySession	= ms_hlstCallCollection[lIndex];


				if ( f_hSecondarySession == hCSecondarySession.m_hSecondarySession ) 
				{
					lRetVal					= lIndex;
				}				
				else if (hCSecondarySession.matchesWithConferenceOwnerSession(f_hSecondarySession))
				{
					writeToLog (hCSecondarySession.getCallID(),"TorneTix::CTorneTix::isThisCallPresent","matchesWithConferenceOwnerSession");			
					lRetVal					= lIndex;
				}
			}
			writeToLog("TorneTix::CTorneTix::isThisCallPresent",string.Format("Required call index = {0:D}", lRetVal) );
			
			return lRetVal;
		}

		/// <summary>
		/// Index of the call with this ID, or -1. As in the session overload, the last match wins
		/// and the list must exist.
		/// </summary>
		private static int isThisCallPresent(int f_lCallID)
		{
			int lIndex;
			int lRetVal										= -1;
			CAIMSecondarySessionImpl hCSecondarySession	=null;

			hCSecondarySession=null;
			writeToLog(f_lCallID, "TorneTix::CTorneTix::isThisCallPresent","long");
			for (lIndex				=0; lIndex < ms_hlstCallCollection.Count; lIndex++)
			{
				hCSecondarySession	= ms_hlstCallCollection[lIndex];

				if (f_lCallID == hCSecondarySession.getCallID()) 
				{
					lRetVal					= lIndex;
				}				
			}
			writeToLog("TorneTix::CTorneTix::isThisCallPresent",string.Format("Required call index = {0:D}", lRetVal) );
			
			return lRetVal;
		}

		/// <summary>
		/// Resolves a session to its call object through isThisCallPresent, or returns null when
		/// the index is -1.
		/// </summary>
		private static CAIMSecondarySessionImpl getThisCall(IAccSecondarySession f_hSecondarySession)
		{
			CAIMSecondarySessionImpl hCSecondarySession	=null;
			int							lIndex				= 0;
			lIndex												= isThisCallPresent(f_hSecondarySession);
			hCSecondarySession									=null;

			writeToLog("TorneTix::CTorneTix::getThisCall","IAccSecondarySession^ ");			
			if (0 <= lIndex)
			{
				hCSecondarySession			= ms_hlstCallCollection[lIndex];
				writeToLog(hCSecondarySession.getCallID(),"TorneTix::CTorneTix::getThisCall","Call object found.");
			}
			else
			{
				writeToLog("TorneTix::CTorneTix::getThisCall","Call object not found.");
			}
			
			return hCSecondarySession;
		}

		/// <summary>
		/// The same lookup by call ID; the adapter message handlers use it to find the call named
		/// in wParam.
		/// </summary>
		private static CAIMSecondarySessionImpl getThisCall(int f_lCallID)
		{
			CAIMSecondarySessionImpl hCSecondarySession	=null;
			int							lIndex				= 0;
			lIndex												= isThisCallPresent(f_lCallID);
			hCSecondarySession									=null;

			writeToLog(f_lCallID,"TorneTix::CTorneTix::getThisCall","long");			
			if (0 <= lIndex)
			{
				hCSecondarySession			= ms_hlstCallCollection[lIndex];
				writeToLog(hCSecondarySession.getCallID(),"TorneTix::CTorneTix::getThisCall","Call object found");
			}
			else
			{
				writeToLog("TorneTix::CTorneTix::getThisCall","Call object not found");
			}
			
			return hCSecondarySession;
		}

		/// <summary>
		/// Removes and disposes the call at the found index, and returns true only when a call was
		/// removed.
		/// </summary>
		private static bool removeThisCall(IAccSecondarySession f_hSecondarySession)
		{
			int lIndex											= 0;
			bool boRetVal										= false;
			CAIMSecondarySessionImpl call													=null;

			lIndex	= isThisCallPresent(f_hSecondarySession);
			writeToLog("TorneTix::CTorneTix::removeThisCall","IAccSecondarySession^ ");
			if (0 <= lIndex)
			{
				call													= ms_hlstCallCollection[lIndex];
				writeToLog(call.getCallID(),"TorneTix::CTorneTix::removeThisCall","Remove IAccSecondarySession^ " );
				ms_hlstCallCollection.RemoveAt(lIndex);
				call.Dispose();
				boRetVal		= true;
			}

			return boRetVal;
		}

		/// <summary>
		/// Removes the call with this ID and disposes it. It returns false when no call has that
		/// ID, so a second removal changes nothing.
		/// </summary>
		private static bool removeThisCall(int f_lCallID)
		{
			bool boRetVal										= false;
			CAIMSecondarySessionImpl hThisCall					=null;

			hThisCall = getThisCall(f_lCallID);
			writeToLog(f_lCallID,"TorneTix::CTorneTix::removeThisCall","long");
			if (null != hThisCall)
			{
				ms_hlstCallCollection.Remove(hThisCall);
				hThisCall.Dispose();
				boRetVal		= true;
			}

			return boRetVal;
		}

		/// <summary>
		/// Returns the first call flagged as a conference call, or null when there is none. lIndex
		/// is advanced before the check, so the loop ends after at most one pass.
		/// </summary>
		private static CAIMSecondarySessionImpl getConferenceCallObject( )
		{
			int lIndex												= 0;
			CAIMSecondarySessionImpl hCall							= null;
			CAIMSecondarySessionImpl hConferenceCall				= null;


			hConferenceCall											=null;
			writeToLog("TorneTix::CTorneTix::getConferenceCallObject","");
			while (lIndex < ms_hlstCallCollection.Count)
			{
				hCall												= ms_hlstCallCollection[lIndex++];
				if (hCall.isConferenceCall())
				{
					hConferenceCall	=hCall;
					break;
				}
			}
			return hConferenceCall;
		}

		/// <summary>
		/// Removes calls from the front and disposes each until the list is empty; the list object
		/// itself stays. It expects a non-null list.
		/// </summary>
		private static void emptySecondarySessionList( )
		{
			CAIMSecondarySessionImpl hThisCall				=null;
			while (0 < ms_hlstCallCollection.Count)
			{
				hThisCall	= ms_hlstCallCollection[0];
				ms_hlstCallCollection.RemoveAt(0);
				hThisCall.Dispose();
			}
		}

		/// <summary>
		/// If the handle file exists and readAdapterHandleFromFile succeeds, nothing is written.
		/// Otherwise, including when the read fails, writePluginHandleToFile runs.
		/// </summary>
		private static void shareHandleForAdapter()
		{
			writeToLog("TorneTix::CTorneTix::shareHandleForAdapter","Start");
			bool boFileExists								= System.IO.File.Exists(ms_hStrHandleInfoFileName);

			if (boFileExists)
			{
				writeToLog("TorneTix::CTorneTix::shareHandleForAdapter","File exists.");
				if (readAdapterHandleFromFile())
				{
					writeToLog("TorneTix::CTorneTix::shareHandleForAdapter","Reading file done.");
					return;
				}

			}

			writePluginHandleToFile();
			writeToLog("TorneTix::CTorneTix::shareHandleForAdapter","End");
		}

	/// <summary>
	/// Adapter connected: it is marked as working, WM_CONNECTED is posted as acknowledgement, and
	/// the handle file is emptied. ms_hWndAdapter must already hold the handle, or the
	/// acknowledgement is dropped.
	/// </summary>
	private void onConnectMsgRecvd()	
	{
		writeToLog("TorneTix::CTorneTix::onConnectMsgRecvd","Start");

		m_boAdapterIsWorking	= true;

		writeToLog("TorneTix::CTorneTix::onConnectMsgRecvd","Inform adapter of connect acknowledge.");
		sendAIMEventToAdapter(WM_CONNECTED);
		emptyHandleInformationFile();

		writeToLog("TorneTix::CTorneTix::onConnectMsgRecvd","End");
	}
	/// <summary>
	/// Adapter gone: clearing the handle turns every later post into a logged no-op until the next
	/// WM_CONNECT, and the plugin handle is written to the file.
	/// </summary>
	private void onDisconnectMsgRecvd()	
	{
		writeToLog("TorneTix::CTorneTix::onDisconnectMsgRecvd","Start");
		m_boAdapterIsWorking	= false;
		ms_hWndAdapter			= IntPtr.Zero;
		writePluginHandleToFile();
		writeToLog("TorneTix::CTorneTix::onDisconnectMsgRecvd","End");
	}
	/// <summary>
	/// Adapter confirmed the login; the same state change as a connect, but with no reply posted.
	/// </summary>
	private void onLoggedInAcknowldedgeMsgRecvd()	
	{
		writeToLog("TorneTix::CTorneTix::onLoggedInAcknowldedgeMsgRecvd","");
		m_boAdapterIsWorking	= true;
		emptyHandleInformationFile();
	}
	/// <summary>
	/// The adapter asked to accept the call with this ID; an unknown ID does nothing. On failure,
	/// the pending consume is cleared, the adapter is told through callActionFailed, and removal is
	/// attempted. On success, the current state is reported through callStateChanged.
	/// </summary>
	private void onAcceptCallMsgRecvd(int f_lCallID)
	{
		CAIMSecondarySessionImpl hThisCall				=null;
		
		writeToLog("TorneTix::CTorneTix::onAcceptCallMsgRecvd","Start");
		hThisCall =getThisCall(f_lCallID);
		if (null != hThisCall)
		{
			writeToLog(f_lCallID,"TorneTix::CTorneTix::onAcceptCallMsgRecvd","Accept Call.");
			// Set before the accept, so the client's Online event for this call is swallowed in
			// informCallIsAccepted even when it is raised while accepting.
			ms_eConsumeThisState	=AccSecondarySessionState.ASS_ONLINE;
			if (!hThisCall.acceptCall())
			{
				ms_eConsumeThisState	=AccSecondarySessionState.ASS_UNKNOWN;
				callActionFailed(hThisCall.getCallID());
				writeToLog("TorneTix::CTorneTix::onAcceptCallMsgRecvd","Exception: Call not accepted.");
				removeThisCall(hThisCall);
			}
			else
			{
				writeToLog("TorneTix::CTorneTix::onAcceptCallMsgRecvd","ConsumeSecSessionChangeEvent: Online.");
				callStateChanged(hThisCall.getCallID(),hThisCall.getCallState());
			}
		}
		writeToLog("TorneTix::CTorneTix::onAcceptCallMsgRecvd","End");
	}
		
	/// <summary>
	/// The adapter asked to end a call. ASS_OFFLINE is marked for consumption before endCall, so
	/// handleWhenCallStateBecomesOffline swallows the client's Offline event instead of producing a
	/// second adapter event. Removal is attempted in both branches, so the ID stops resolving
	/// afterwards.
	/// </summary>
	private void onEndCallMsgRecvd(int f_lCallID)
	{		
		CAIMSecondarySessionImpl hThisCall				=null;

		writeToLog("TorneTix::CTorneTix::onEndCallMsgRecvd","Start");

		hThisCall =getThisCall(f_lCallID);
		if (null != hThisCall)
		{
			writeToLog(f_lCallID,"TorneTix::CTorneTix::onEndCallMsgRecvd","ConsumeSecSessionChangeEvent: Offline.");
			ms_eConsumeThisState = AccSecondarySessionState.ASS_OFFLINE;
			if (hThisCall.endCall())
			{
				callStateChanged(hThisCall.getCallID(),hThisCall.getCallState());
			}
			else
			{
				writeToLog("TorneTix::CTorneTix::onEndCallMsgRecvd","Exception: Call could not be ended.");
				callActionFailed(hThisCall.getCallID());
				ms_eConsumeThisState =AccSecondarySessionState.ASS_UNKNOWN;
			}
			removeThisCall(hThisCall);
		}
		writeToLog("TorneTix::CTorneTix::onEndCallMsgRecvd","End");
	}
		
	private void onRejectCallMsgRecvd(int f_lCallID)
	{
		CAIMSecondarySessionImpl call						=null;

		writeToLog("TorneTix::CTorneTix::onRejectCallMsgRecvd","Start");
		call = getThisCall(f_lCallID);
		if (null!=call)
		{
			// Set before the reject, so an Offline event raised while rejecting is already marked
			// for consumption. A failed reject leaves no pending consume.
			ms_eConsumeThisState = AccSecondarySessionState.ASS_OFFLINE;	
			if (call.rejectCall())
			{
				writeToLog(f_lCallID,"TorneTix::CTorneTix::onRejectCallMsgRecvd","ConsumeSecSessionChangeEvent: Offline.");
				callStateChanged(call.getCallID(),call.getCallState());
			}
			else
			{
				ms_eConsumeThisState =AccSecondarySessionState.ASS_UNKNOWN;
				writeToLog("TorneTix::CTorneTix::onRejectCallMsgRecvd","Exception: Call reject action failed.");
				callActionFailed(call.getCallID());
			}
			// Removal is attempted whether or not the reject succeeded, so a later lookup by this
			// ID finds no call object.
			removeThisCall(call);
		}	
		writeToLog("TorneTix::CTorneTix::onRejectCallMsgRecvd","End");
	}
	/// <summary>
	/// Logs only; neither the identifier nor the device name is applied.
	/// </summary>
	private void onMakeAudioSettingsMsgRecvd(int f_nStringIdentifier, string f_hStrAudioDevice)	
	{
		writeToLog("TorneTix::CTorneTix::onMakeAudioSettingsMsgRecvd","Start");
		writeToLog("TorneTix::CTorneTix::onMakeAudioSettingsMsgRecvd","End");
	}
	/// <summary>
	/// Redial requests from the adapter are logged and otherwise ignored.
	/// </summary>
	private void onRedialLastInviteeMsgRecvd()	
	{
		writeToLog("TorneTix::CTorneTix::onRedialLastInviteeMsgRecvd","Start");

		writeToLog("TorneTix::CTorneTix::onRedialLastInviteeMsgRecvd","Redial functionality disabled.");

		writeToLog("TorneTix::CTorneTix::onRedialLastInviteeMsgRecvd","End");

	}
	/// <summary>
	/// Recreates the log manager, disposing any existing one first. The log folder is the
	/// assembly's directory plus \Logs, unless the directory already ends that way. For an assembly
	/// at C:\App\Plugin.dll the folder passed is C:\App\Logs\; for one at C:\App\Logs\Plugin.dll it
	/// stays C:\App\Logs\.
	/// </summary>
	private void onEnableLoggingEventRecvd()	
	{
		string hLogPath=null;
		if(null != ms_hLogManager)
		{
			ms_hLogManager.Dispose();
			ms_hLogManager=null;
		}
		
		string path = this.GetType().Assembly.Location;
		hLogPath  = System.IO.Path.GetDirectoryName(path);
		if (!hLogPath.EndsWith("\\Logs"))
		{
			hLogPath=hLogPath+"\\Logs";			
		}

		ms_hLogManager = new CLogManager(hLogPath+"\\","AIMPlugin");
	}

#region Windows Form Designer generated code
		/// <summary>
		/// Designer setup; it creates the components container that releaseResources disposes.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Size = new System.Drawing.Size(300,300);
			this.Text = "CTorneTix";
			this.Padding = new System.Windows.Forms.Padding(0);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
#endregion

		/// <summary>
		/// With disposing true, releaseResources runs first and base.Dispose(true) follows in
		/// finally, so the form is disposed even if releasing throws. With disposing false,
		/// releaseResources is skipped and only the base is disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				try {
					releaseResources();
				} finally {
					base.Dispose(true);
				}
			} else {
				base.Dispose(false);
			}
		}

	}

}
