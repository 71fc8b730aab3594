// Type-library declarations that the STMLCONTROLLib interop files use but do not declare:
// the coclass interface Ctl and the event interface _ICtlEvents_Event.
namespace STMLCONTROLLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The control's own members (the log settings ICtl does not list) are reached by name through
    /// IDispatch.
    /// </summary>
    [ComImport, Guid("89596F20-455A-419A-B8A0-A195B7949D90"), CoClass(typeof(CtlClass)), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Ctl : ICtl, _ICtlEvents_Event
    {
        /// <summary>
        /// True makes the control write its own log, at LogLevel, to the file LogFileName names.
        /// </summary>
        bool LogFile { get; set; }

        ControlLogLevel LogLevel { get; set; }

        string LogFileName { get; set; }
    }

    [ComEventInterface(typeof(_ICtlEvents), typeof(_ICtlEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _ICtlEvents_Event
    {
        event _ICtlEvents_EventReadyEventHandler EventReady;
    }

    /// <summary>
    /// A line state (element 2 of a line-state event) by the names the ShoreTel adapter uses: log on and log off are
    /// the line being created and removed.
    /// </summary>
    public enum TAPILineState
    {
        LS_LOGON = ShoreTelLineState.slsCreated,
        LS_LOGOFF = ShoreTelLineState.slsRemoved,
        LS_OUTOFSERVICE = ShoreTelLineState.slsOutOfService,
        LS_INSERVICE = ShoreTelLineState.slsInService
    }
}
