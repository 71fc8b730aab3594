/*
 * Declares the managed view of a COM headset component: an events interface that the component
 * calls back on when call sessions change state, a command interface the host calls to register,
 * place, answer, hold, mute and end calls, and one delegate type per event with matching
 * parameters so handlers can be attached to those callbacks. A short connection id, handed back by
 * MakeCall, is what most commands take and what most events carry to identify a call.
 */
namespace HeadSetInterfaceLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dispatch-only, so each callback arrives through IDispatch and is matched by its DispId
    /// rather than by its position in the interface; renumbering a DispId would route the callback
    /// to the wrong handler.
    /// </summary>
    [ComImport, Guid("07088456-70F9-443E-B960-E5016F644E7B"), TypeLibType((short) 0x1000), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IGaldeviaHeadsetInterfaceEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void SessionCreatedEvent([In] short nConnectionId);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        void EstablishedEvent([In] short nConnectionId);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        void IncomingSessionEvent([In] short nConnectionId);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        void SessionEndedEvent([In] short nConnectionId);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        void HeldEvent([In] short nConnectionId);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        void UnheldEvent([In] short nConnectionId);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        void MuteStateEvent([In] ushort nMute);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        void SessionUpdatedEvent([In] short nConnectionId);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        void SessionCreatedEventEx([In] short nConnectionId, [In] bool bRemoteSession);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        void IncomingSessionEventEx([In] short nConnectionId, [In] bool bRemoteSession);
    }

    /// <summary>
    /// Without an InterfaceType attribute a ComImport interface defaults to dual, so member order
    /// here must match the component's vtable layout as well as its DispIds.
    /// </summary>
    [ComImport, Guid("99CA6755-3502-4CDF-ACAF-2260D144ABC9"), TypeLibType(0x10c0)]
    public interface IGaldeviaHeadsetInterface
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Register();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Unregister();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void MakeCall([MarshalAs(UnmanagedType.BStr)] [In] string sNumber, [Out] out short nConnectionId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void AnswerCall([In] short nConnectionId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void HangupCall([In] short nConnectionId);
        /// <summary>
        /// The denial code is passed through unchanged alongside the id of the call being ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void IgnoreCall([In] short nConnectionId, [In] ushort nDenialCode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void HoldCall([In] short nConnectionId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void UnholdCall([In] short nConnectionId);
        /// <summary>
        /// Takes separate audio and video values but no connection id, as does UnmuteCall below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void MuteCall([In] ushort nAudio, [In] ushort nVideo);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void UnmuteCall([In] ushort nAudio, [In] ushort nVideo);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void BlacklistEvent([MarshalAs(UnmanagedType.BStr)] [In] string sEventName);
    }

    /// <summary>
    /// Marked ComVisible(false) so these handler types stay managed-only; one exists for each of
    /// the ten events, each mirroring that event's parameters.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IGaldeviaHeadsetInterfaceEvents_EstablishedEventEventHandler([In] short nConnectionId);

    [ComVisible(false)]
    public delegate void _IGaldeviaHeadsetInterfaceEvents_HeldEventEventHandler([In] short nConnectionId);

    [ComVisible(false)]
    public delegate void _IGaldeviaHeadsetInterfaceEvents_IncomingSessionEventEventHandler([In] short nConnectionId);

    [ComVisible(false)]
    public delegate void _IGaldeviaHeadsetInterfaceEvents_IncomingSessionEventExEventHandler([In] short nConnectionId, [In] bool bRemoteSession);

    /// <summary>
    /// Takes an unsigned value to match the mute event at DispId 7, unlike the other handlers'
    /// connection ids.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IGaldeviaHeadsetInterfaceEvents_MuteStateEventEventHandler([In] ushort nMute);

    [ComVisible(false)]
    public delegate void _IGaldeviaHeadsetInterfaceEvents_SessionCreatedEventEventHandler([In] short nConnectionId);

    [ComVisible(false)]
    public delegate void _IGaldeviaHeadsetInterfaceEvents_SessionCreatedEventExEventHandler([In] short nConnectionId, [In] bool bRemoteSession);

    [ComVisible(false)]
    public delegate void _IGaldeviaHeadsetInterfaceEvents_SessionEndedEventEventHandler([In] short nConnectionId);

    [ComVisible(false)]
    public delegate void _IGaldeviaHeadsetInterfaceEvents_SessionUpdatedEventEventHandler([In] short nConnectionId);

    [ComVisible(false)]
    public delegate void _IGaldeviaHeadsetInterfaceEvents_UnheldEventEventHandler([In] short nConnectionId);
}
