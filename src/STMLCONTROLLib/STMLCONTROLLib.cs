/*
 * Bridges a COM control's outgoing EventReady notifications to .NET delegates and defines
 * enumerations for its event kinds, log levels and wave play and record results. Adding an
 * EventReady handler on the provider looks up the connection point from the container given at
 * construction, if needed. It then advises a fresh sink helper for that handler and keeps the
 * helper, with its cookie, in a list. When the source calls EventReady on a sink, the helper
 * invokes its stored delegate. Removing a handler unadvises the matching helper, and removing the
 * last one releases the connection point, so the next add looks it up again.
 */
using System;
using System.Runtime.InteropServices;


namespace STMLCONTROLLib
{
        
        [TypeLibType(TypeLibTypeFlags.FHidden)]
        [ClassInterface(ClassInterfaceType.None)]
        public sealed class _ICtlEvents_SinkHelper : _ICtlEvents
        {
               /// <summary>
               /// Set by the provider after Advise returns; while it is null, EventReady does
               /// nothing.
               /// </summary>
               public _ICtlEvents_EventReadyEventHandler m_EventReadyDelegate;
		   /// <summary>
		   /// Cookie returned by Advise, handed back to Unadvise when this handler is removed.
		   /// </summary>
		   public int m_dwCookie;
		   public void EventReady()
		   {
				if (m_EventReadyDelegate != null) {
				        m_EventReadyDelegate();
				        return;
				    }
				return;
		   }
		   
               internal  _ICtlEvents_SinkHelper()
               {
                m_dwCookie = 0;
                m_EventReadyDelegate = null;
		}
        }

		
	internal sealed partial class _ICtlEvents_EventProvider : _ICtlEvents_Event, IDisposable
	{
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
		/// <summary>
		/// Runs under the lock on the first add, or on the first add after the last handler was
		/// removed; it finds the connection point for the GUID-identified event interface and
		/// starts an empty helper list.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
			Guid tmp_guid = new Guid(new byte[16] {218, 48, 210, 51, 199, 222, 21, 77, 188, 127, 231, 177, 9, 158, 111, 164});
			m_ConnectionPointContainer.FindConnectionPoint(ref tmp_guid, out pCP);
			this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint) pCP;
			this.m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
		public event _ICtlEvents_EventReadyEventHandler EventReady
		{
		add
		{
            _ICtlEvents_EventReadyEventHandler h = value;
            bool lockTaken = false;
            try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (this.m_ConnectionPoint == null) {
				        this.Init();
				    }
				var helper = new _ICtlEvents_SinkHelper();
				int cookie = 0;
				// Each handler gets its own sink and its own Advise, so adding the same handler
				// twice yields two sinks that both fire.
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_EventReadyDelegate = h;
				this.m_aEventSinkHelpers.Add(helper);
			}
			
			finally
			{
				 if (lockTaken) {
				         System.Threading.Monitor.Exit(this);
				     }
			}
		}
		remove
		{
            _ICtlEvents_EventReadyEventHandler h = value;
            bool lockTaken = false;
            try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (this.m_aEventSinkHelpers != null) {
				    int limit = this.m_aEventSinkHelpers.Count;
				    int i = 0;
				    if (0 < limit) {
				            do {
				                var helper = (_ICtlEvents_SinkHelper) this.m_aEventSinkHelpers[i];
				                // Only the first helper whose delegate equals the removed handler
				                // is detached; removing a handler that was never added changes
				                // nothing.
				                if (helper.m_EventReadyDelegate != null && ((helper.m_EventReadyDelegate.Equals(h) ? 1 : 0) & 255) != 0) {
				                        this.m_aEventSinkHelpers.RemoveAt(i);
				                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
				                        // limit is the count before RemoveAt, so with limit 2 one
				                        // helper remains and the connection point is kept; with
				                        // limit 1 the list is now empty, and the connection point
				                        // is released and cleared so the next add calls Init
				                        // again.
				                        if (limit > 1) {
				                                break;
				                            }
				                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
				                        this.m_ConnectionPoint = null;
				                        this.m_aEventSinkHelpers = null;
				                        break;
				                    }
				                i += 1;
				            } while (i < limit);
				        }
				    }
			}
			
			finally
			{
				if (lockTaken) {
				        System.Threading.Monitor.Exit(this);
				    }
			}
		}
		}
        /// <summary>
        /// The container must implement IConnectionPointContainer or this cast throws; no lookup
        /// happens until a handler is added.
        /// </summary>
        public _ICtlEvents_EventProvider(System.Object container)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) container);
        }
        public void Dispose()
		{
		// this.Finalize() is rejected by C# (CS0245); no Finalize is declared here, so it was object.Finalize, which does nothing.
		GC.SuppressFinalize(this);
		}
	}
	public enum ControlEvent
	{
		cevNone,
		cevLineState,
		cevPhoneHookSwitchMode,
		cevLineMWI,
		cevLineFWDDND,
		cevCallState,
		cevCallInfo,
		cevCallSTInfo,
		cevCallDigit,
		cevCallWaveRecordComplete,
		cevCallWavePlayComplete,
		cevCallGenerateComplete,
		cevRequestComplete,
		cevPhoneDevState,
		cevPhoneDigit,
		cevFault,
		// The names the ShoreTel adapter uses for these events; the six this control never sends follow cevFault.
		CE_LINE_STATE = cevLineState, CE_PHONE_STATE = cevPhoneDevState, CE_CALL_STATE = cevCallState, CE_CALL_INFO = cevCallInfo,
		CE_CALL_INFOSTRING = cevCallSTInfo, CE_REQUEST_COMPLETE = cevRequestComplete,
		/// <summary>
		/// The aliases above reuse existing values; these new ones start at cevFault + 1, so
		/// CE_LINE_ADD is 16 and CE_CALL_SERVICE_STATE_CHANGE is 21.
		/// </summary>
		CE_LINE_ADD = cevFault + 1, CE_LINE_REMOVE, CE_PHONE_ADD, CE_CALL_INACTIVE, CE_CALL_SPEED_DIAL, CE_CALL_SERVICE_STATE_CHANGE
	}
    public enum ControlLogLevel
    {
		cllNone,
		cllLow,
		cllMedium,
		cllHigh,
		/// <summary>
		/// Alias of cllHigh, value 3.
		/// </summary>
		LL_VERBOSE = cllHigh
    }
	public enum ControlWavePlayCompleteEvent
	{
		cpcNone,
		cpcClientStop,
		cpcCallDisconnect,
		cpcTimeout,
		cpcInterDigitTimeout,
		cpcExitDigit,
		cpcEscapeDigit,
		cpcMaxDigits,
		cpcFileError,
		cpcWaveError,
		cpcCallReplaced
	}
	public enum ControlWaveRecordCompleteEvent
	{
		crcNone,
		crcClientStop,
		crcCallDisconnect,
		crcTimeout,
		crcExitDigit,
		crcEscapeDigit,
		crcFileError,
		crcWaveError,
		crcSilence,
		crcCallReplaced
	}
	public enum ControlWaveResult
	{
		cwrSuccess,
		cwrNoWaveDevice,
		cwrPlaying,
		cwrPlayNotActive,
		cwrPlayPaused,
		cwrPlayNotPaused,
		cwrPlayFileOpenFailed,
		cwrPlayFileCorrupted,
		cwrPlayFileOutputError,
		cwrPlayMemoryError,
		cwrRecordCantWriteFile,
		cwrRecordFailed,
		cwrRecording,
		cwrRecordingNotActive,
		cwrRecordCantOpenFile,
		cwrRecordFileWriteFailed,
		cwrRecordFileNotFound,
		cwrRecordFileOpenFailed,
		cwrRecordFileStartFailed,
		cwrRecordFileCorrupted
	}
}
