// Type-library declarations that the HeadSetInterfaceLib interop files use but do not declare:
// the coclass interface GaldeviaHeadsetInterface and the event interface
// _IGaldeviaHeadsetInterfaceEvents_Event.
namespace HeadSetInterfaceLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The interface that clients create and use: CoClass makes `new GaldeviaHeadsetInterface()`
    /// create a GaldeviaHeadsetInterfaceClass object, whose methods and events are reached through
    /// the two base interfaces.
    /// </summary>
    [ComImport, Guid("99CA6755-3502-4CDF-ACAF-2260D144ABC9"), CoClass(typeof(GaldeviaHeadsetInterfaceClass))]
    public interface GaldeviaHeadsetInterface : IGaldeviaHeadsetInterface, _IGaldeviaHeadsetInterfaceEvents_Event
    {
    }

    /// <summary>
    /// Adding a handler to any of these events goes through the event provider, which connects to
    /// the COM object's _IGaldeviaHeadsetInterfaceEvents source interface; FHidden and
    /// ComVisible(false) keep this helper interface out of COM's view.
    /// </summary>
    [ComEventInterface(typeof(_IGaldeviaHeadsetInterfaceEvents), typeof(_IGaldeviaHeadsetInterfaceEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _IGaldeviaHeadsetInterfaceEvents_Event
    {
        event _IGaldeviaHeadsetInterfaceEvents_SessionCreatedEventEventHandler SessionCreatedEvent;
        event _IGaldeviaHeadsetInterfaceEvents_EstablishedEventEventHandler EstablishedEvent;
        event _IGaldeviaHeadsetInterfaceEvents_IncomingSessionEventEventHandler IncomingSessionEvent;
        event _IGaldeviaHeadsetInterfaceEvents_SessionEndedEventEventHandler SessionEndedEvent;
        event _IGaldeviaHeadsetInterfaceEvents_HeldEventEventHandler HeldEvent;
        event _IGaldeviaHeadsetInterfaceEvents_UnheldEventEventHandler UnheldEvent;
        event _IGaldeviaHeadsetInterfaceEvents_MuteStateEventEventHandler MuteStateEvent;
        event _IGaldeviaHeadsetInterfaceEvents_SessionUpdatedEventEventHandler SessionUpdatedEvent;
        /// <summary>
        /// The Ex events are separate members with their own delegate types, so a handler on
        /// SessionCreatedEvent or IncomingSessionEvent does not receive them.
        /// </summary>
        event _IGaldeviaHeadsetInterfaceEvents_SessionCreatedEventExEventHandler SessionCreatedEventEx;
        event _IGaldeviaHeadsetInterfaceEvents_IncomingSessionEventExEventHandler IncomingSessionEventEx;
    }
}
