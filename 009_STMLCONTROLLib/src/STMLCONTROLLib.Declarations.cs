// Type-library declarations that the STMLCONTROLLib interop files use but do not declare:
// the coclass interface Ctl and the event interface _ICtlEvents_Event.
namespace STMLCONTROLLib
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("89596F20-455A-419A-B8A0-A195B7949D90"), CoClass(typeof(CtlClass))]
    public interface Ctl : ICtl, _ICtlEvents_Event
    {
    }

    [ComEventInterface(typeof(_ICtlEvents), typeof(_ICtlEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _ICtlEvents_Event
    {
        event _ICtlEvents_EventReadyEventHandler EventReady;
    }
}
