/*
 * Declares the managed view of a COM component: the IFwu command interface and its CFwu/CFwuClass
 * coclass wrapper, the _IFwuEvents outgoing dispatch interface with status, progress, report and
 * message callbacks, and the enums those callbacks carry. Managed code subscribes through the .NET
 * events on CFwuClass, and the ComEventInterface attribute on _IFwuEvents_Event tells the runtime
 * to serve those events with _IFwuEvents_EventProvider, which wraps the COM object's
 * IConnectionPointContainer. The first subscription looks up the connection point. Each
 * subscription then creates its own _IFwuEvents_SinkHelper, advises it and keeps the returned
 * cookie. When the COM object calls a sink, the sink forwards the call to the single delegate it
 * holds. Removing a handler unadvises the matching sink, and removing the last sink releases the
 * connection point, so the next add starts over.
 */
#pragma warning disable 1591

namespace FwuApi
{
    /// <summary>
    /// Callback interface that the COM object calls. ComInterfaceType 2 is InterfaceIsIDispatch, so
    /// calls arrive by DispId rather than by vtable slot. Each DispId below must match the number
    /// the COM side fires.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((global::System.Runtime.InteropServices.TypeLibTypeFlags)(4096)))]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(((global::System.Runtime.InteropServices.ComInterfaceType)(2)))]
    [global::System.Runtime.InteropServices.GuidAttribute("D3E64C40-31BE-48E7-917A-74426B0BFC35")]
    public interface _IFwuEvents
    {
        /// <summary>
        /// DispId 1 carries a DeviceStatusType for the device numbered DeviceNr. MethodImplOptions
        /// 4096 is InternalCall: the runtime's COM layer supplies the body, not managed code.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(((global::System.Runtime.CompilerServices.MethodImplOptions)(4096)))]
        void Status([global::System.Runtime.InteropServices.InAttribute()] uint DeviceNr, [global::System.Runtime.InteropServices.InAttribute()] global::FwuApi.DeviceStatusType Status);

        /// <summary>
        /// DispId 2 carries a DeviceProgressType stage and a Percentage for device DeviceNr. No
        /// range is enforced on Percentage here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(((global::System.Runtime.CompilerServices.MethodImplOptions)(4096)))]
        void Progress([global::System.Runtime.InteropServices.InAttribute()] uint DeviceNr, [global::System.Runtime.InteropServices.InAttribute()] global::FwuApi.DeviceProgressType Progress, [global::System.Runtime.InteropServices.InAttribute()] uint Percentage);

        /// <summary>
        /// DispId 3. UnmanagedType.Struct on an object parameter marshals it as a VARIANT, so the
        /// handler receives whatever managed type that VARIANT converts to.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(((global::System.Runtime.CompilerServices.MethodImplOptions)(4096)))]
        void TxReport([global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Report);

        /// <summary>
        /// DispId 4, marshalled as a VARIANT in the same way as TxReport. The shape of the payload
        /// is not defined in this interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(((global::System.Runtime.CompilerServices.MethodImplOptions)(4096)))]
        void TxMessage([global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Message);
    }

    /// <summary>
    /// Status values passed to the Status callback. The Guid attribute identifies this enum in the
    /// type library.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("1C85D158-73A6-4FD9-842F-4A42DF9DF606")]
    public enum DeviceStatusType
    {
        DCS_UP_TO_DATE = 0,

        DCS_NO_FILES_FOUND = 1,

        DCS_NO_FILES_MATCHING = 2,

        DCS_UPDATE_PENDING = 3,

        DCS_UPDATE_IN_PROGRESS = 4,

        DCS_NO_DEVICE = 5,

        DCS_NO_RESPONSE = 6,

        DCS_UNKNOWN = 7,

        DCS_NO_CAPABILITY = 8,

        DCS_BLOCKED = 9,

        /// <summary>
        /// Equals the count of the ten values above, 0 through 9.
        /// </summary>
        DCS_MAX = 10,
    }

    /// <summary>
    /// Command interface the managed side calls on the COM object. TypeLibTypeFlags 4160 is FDual
    /// plus FDispatchable, so it can be reached through either the vtable or IDispatch.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("90A06CB9-A31A-4AD8-BD5C-8140AA73D054")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((global::System.Runtime.InteropServices.TypeLibTypeFlags)(4160)))]
    public interface IFwu
    {
        /// <summary>
        /// DispId 1. Enable is a uint, so any value, not only 0 or 1, reaches the COM side
        /// unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(((global::System.Runtime.CompilerServices.MethodImplOptions)(4096)))]
        void SetMode([global::System.Runtime.InteropServices.InAttribute()] uint Enable);

        /// <summary>
        /// UnmanagedType.BStr passes Path to the COM side as a BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(((global::System.Runtime.CompilerServices.MethodImplOptions)(4096)))]
        void SetPath([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);

        /// <summary>
        /// DispId 3 takes a report identifier and a size as two separate uints.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(((global::System.Runtime.CompilerServices.MethodImplOptions)(4096)))]
        void SetReportInfo([global::System.Runtime.InteropServices.InAttribute()] uint ReportId, [global::System.Runtime.InteropServices.InAttribute()] uint ReportSize);

        /// <summary>
        /// Report is marshalled as a VARIANT, the same way as the TxReport callback's argument.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(((global::System.Runtime.CompilerServices.MethodImplOptions)(4096)))]
        void RxReport([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Report);

        /// <summary>
        /// DispId 5 takes no arguments.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(((global::System.Runtime.CompilerServices.MethodImplOptions)(4096)))]
        void RxAck();

        /// <summary>
        /// Message is marshalled as a VARIANT.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(((global::System.Runtime.CompilerServices.MethodImplOptions)(4096)))]
        void RxMessage([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Message);

        /// <summary>
        /// SetFile is DispId 7, a separate dispatch member from SetPath (DispId 2), though both
        /// take a BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(((global::System.Runtime.CompilerServices.MethodImplOptions)(4096)))]
        void SetFile([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);
    }

    /// <summary>
    /// Stage values passed to the Progress callback.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("2E77A68A-1DF5-43B6-BCFD-9B11E0A564F6")]
    public enum DeviceProgressType
    {
        DPS_CHECKING = 0,

        DPS_WRITING = 1,

        DPS_VERIFYING = 2,

        /// <summary>
        /// Equals the count of the three values above, 0 through 2.
        /// </summary>
        DPS_MAX = 3,
    }

    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("ED922B5B-DBDB-4482-9525-E7ED4D00B316")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(((global::System.Runtime.InteropServices.ClassInterfaceType)(0)))]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("FwuApi._IFwuEvents\0\0")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((global::System.Runtime.InteropServices.TypeLibTypeFlags)(2)))]
    public partial class CFwuClass : global::FwuApi.IFwu, global::FwuApi.CFwu, global::FwuApi._IFwuEvents_Event
    {
        /// <summary>
        /// The managed class for the coclass. ClassInterfaceType 0 is None, so the runtime exposes
        /// no extra class interface. ComSourceInterfaces names _IFwuEvents as the outgoing
        /// interface. Every extern virtual member is implemented by the runtime's COM interop
        /// layer, and the DispIds repeat those of IFwu.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(((global::System.Runtime.CompilerServices.MethodImplOptions)(4096)))]
        public virtual extern void SetMode([global::System.Runtime.InteropServices.InAttribute()] uint Enable);

        /// <summary>
        /// Forwards to the COM object's DispId 2 and passes Path as a BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(((global::System.Runtime.CompilerServices.MethodImplOptions)(4096)))]
        public virtual extern void SetPath([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);

        /// <summary>
        /// Forwards to DispId 3.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(((global::System.Runtime.CompilerServices.MethodImplOptions)(4096)))]
        public virtual extern void SetReportInfo([global::System.Runtime.InteropServices.InAttribute()] uint ReportId, [global::System.Runtime.InteropServices.InAttribute()] uint ReportSize);

        /// <summary>
        /// Forwards to DispId 4, wrapping Report in a VARIANT.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(((global::System.Runtime.CompilerServices.MethodImplOptions)(4096)))]
        public virtual extern void RxReport([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Report);

        /// <summary>
        /// Forwards to DispId 5.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(((global::System.Runtime.CompilerServices.MethodImplOptions)(4096)))]
        public virtual extern void RxAck();

        /// <summary>
        /// Forwards to DispId 6, wrapping Message in a VARIANT.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(((global::System.Runtime.CompilerServices.MethodImplOptions)(4096)))]
        public virtual extern void RxMessage([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Message);

        /// <summary>
        /// Forwards to DispId 7.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(((global::System.Runtime.CompilerServices.MethodImplOptions)(4096)))]
        public virtual extern void SetFile([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);

        /// <summary>
        /// The runtime serves adds and removes on these extern events through
        /// _IFwuEvents_EventProvider, as named by the attribute on _IFwuEvents_Event. Each add
        /// therefore costs one COM Advise call.
        /// </summary>
        public virtual extern event global::FwuApi._IFwuEvents_StatusEventHandler Status;

        /// <summary>
        /// Same routing as Status, through the provider's Progress accessors.
        /// </summary>
        public virtual extern event global::FwuApi._IFwuEvents_ProgressEventHandler Progress;

        /// <summary>
        /// Same routing, through the provider's TxReport accessors.
        /// </summary>
        public virtual extern event global::FwuApi._IFwuEvents_TxReportEventHandler TxReport;

        /// <summary>
        /// Same routing, through the provider's TxMessage accessors.
        /// </summary>
        public virtual extern event global::FwuApi._IFwuEvents_TxMessageEventHandler TxMessage;
    }

    /// <summary>
    /// Its parameters match _IFwuEvents.Status, so the sink can pass its arguments through
    /// unchanged. ComVisible false keeps the delegate out of COM exports.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IFwuEvents_StatusEventHandler([global::System.Runtime.InteropServices.InAttribute()] uint DeviceNr, [global::System.Runtime.InteropServices.InAttribute()] global::FwuApi.DeviceStatusType Status);

    /// <summary>
    /// Its parameters match _IFwuEvents.Progress, including the Percentage argument.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IFwuEvents_ProgressEventHandler([global::System.Runtime.InteropServices.InAttribute()] uint DeviceNr, [global::System.Runtime.InteropServices.InAttribute()] global::FwuApi.DeviceProgressType Progress, [global::System.Runtime.InteropServices.InAttribute()] uint Percentage);

    /// <summary>
    /// Its parameters match _IFwuEvents.TxReport. The object is the converted VARIANT.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IFwuEvents_TxReportEventHandler([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Report);

    /// <summary>
    /// Its parameters match _IFwuEvents.TxMessage.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IFwuEvents_TxMessageEventHandler([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Message);

    /// <summary>
    /// Hidden dual interface named after the coclass, which CFwuClass also implements. It lists the
    /// same seven methods as IFwu but declares no DispIds or marshalling attributes.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((global::System.Runtime.InteropServices.TypeLibTypeFlags)((global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual))))]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(((global::System.Runtime.InteropServices.ComInterfaceType)(2)))]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface CFwu
    {
        void SetMode(uint Enable);

        void SetPath(string Path);

        void SetReportInfo(uint ReportId, uint ReportSize);

        void RxReport(object Report);

        void RxAck();

        void RxMessage(object Message);

        void SetFile(string Path);
    }

    /// <summary>
    /// Managed event face of _IFwuEvents. ComEventInterface ties the source interface to the
    /// provider class that implements these events, and TypeLibTypeFlags 512 is FRestricted.
    /// </summary>
    [global::System.Runtime.InteropServices.ComEventInterfaceAttribute(typeof(global::FwuApi._IFwuEvents), typeof(global::FwuApi._IFwuEvents_EventProvider))]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((global::System.Runtime.InteropServices.TypeLibTypeFlags)(512)))]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface _IFwuEvents_Event
    {
        event global::FwuApi._IFwuEvents_StatusEventHandler Status;

        event global::FwuApi._IFwuEvents_ProgressEventHandler Progress;

        event global::FwuApi._IFwuEvents_TxReportEventHandler TxReport;

        event global::FwuApi._IFwuEvents_TxMessageEventHandler TxMessage;
    }

    /// <summary>
    /// Sink object handed to IConnectionPoint.Advise. It is advised for the whole _IFwuEvents
    /// interface, so every advised sink receives every callback. For example, if one handler is
    /// added to Status and one to Progress, there are two sinks. A Status call reaches both, but
    /// only the Status sink forwards it.
    /// </summary>
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(((global::System.Runtime.InteropServices.ClassInterfaceType)(0)))]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((global::System.Runtime.InteropServices.TypeLibTypeFlags)(16)))]
    public sealed class _IFwuEvents_SinkHelper : global::FwuApi._IFwuEvents
    {
        /// <summary>
        /// Each sink is built for one subscription, so only one of these four delegate fields is
        /// set on any instance. The other three stay null.
        /// </summary>
        public global::FwuApi._IFwuEvents_StatusEventHandler m_StatusDelegate;

        public global::FwuApi._IFwuEvents_ProgressEventHandler m_ProgressDelegate;

        public global::FwuApi._IFwuEvents_TxReportEventHandler m_TxReportDelegate;

        public global::FwuApi._IFwuEvents_TxMessageEventHandler m_TxMessageDelegate;

        /// <summary>
        /// Cookie returned by Advise. The provider passes it back to Unadvise to detach this exact
        /// sink.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Forwards only when this sink was built for Status. On any other sink the call returns
        /// without effect.
        /// </summary>
        public void Status(uint a, global::FwuApi.DeviceStatusType b)
        {
            if (this.m_StatusDelegate != null)
            {
                this.m_StatusDelegate(a, b);
                return;
            }
        }

        /// <summary>
        /// Forwards only on a sink built for Progress. Other sinks ignore the call.
        /// </summary>
        public void Progress(uint a, global::FwuApi.DeviceProgressType b, uint c)
        {
            if (this.m_ProgressDelegate != null)
            {
                this.m_ProgressDelegate(a, b, c);
                return;
            }
        }

        /// <summary>
        /// Forwards only on a sink built for TxReport. Other sinks ignore the call.
        /// </summary>
        public void TxReport(object a)
        {
            if (this.m_TxReportDelegate != null)
            {
                this.m_TxReportDelegate(a);
                return;
            }
        }

        /// <summary>
        /// Forwards only on a sink built for TxMessage. Other sinks ignore the call.
        /// </summary>
        public void TxMessage(object a)
        {
            if (this.m_TxMessageDelegate != null)
            {
                this.m_TxMessageDelegate(a);
                return;
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly, here the event provider, creates sinks. All
        /// delegates start null and the cookie starts at 0 until the provider advises the sink.
        /// </summary>
        internal _IFwuEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_StatusDelegate = null;
            this.m_ProgressDelegate = null;
            this.m_TxReportDelegate = null;
            this.m_TxMessageDelegate = null;
        }
    }

    /// <summary>
    /// Implements the four events against the COM object's connection point. All state is guarded
    /// by a lock on this instance.
    /// </summary>
    internal sealed class _IFwuEvents_EventProvider : global::FwuApi._IFwuEvents_Event, global::System.IDisposable
    {
        /// <summary>
        /// Set once in the constructor from the COM object. Used only by Init.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Sinks currently advised, across all four events. It is null before the first add and
        /// again after the last sink is removed.
        /// </summary>
        private global::System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null means not yet initialized, or already released. Every add checks it and calls Init
        /// when it is null.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Runs lazily under the lock on the first add, or on the first add after a full release.
        /// </summary>
        private void Init()
        {
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            global::System.Guid g;
            // The 16 bytes form the identifier passed to FindConnectionPoint, which selects the
            // outgoing interface whose connection point is returned.
            global::System.Byte[] bytes = new global::System.Byte[16] {0x40, 0x4C, 0xE6, 0xD3, 0xBE, 0x31, 0xE7, 0x48, 0x91, 0x7A, 0x74, 0x42, 0x6B, 0x0B, 0xFC, 0x35};
            g = new global::System.Guid(bytes);
            // Asks the container for the connection point with that identifier and receives it
            // through pCP.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            this.m_ConnectionPoint = (global::System.Runtime.InteropServices.ComTypes.IConnectionPoint)pCP;
            // A new list is created on every Init, so a provider that was fully released starts
            // over with an empty list.
            this.m_aEventSinkHelpers = new global::System.Collections.ArrayList();
        }

        /// <summary>
        /// Status subscription. The add and remove accessors below are repeated for each of the
        /// four events and differ only in which delegate field they use.
        /// </summary>
        public event global::FwuApi._IFwuEvents_StatusEventHandler Status
        {
            add
            {
                // All four events lock the same object, so adds and removes on different events
                // are also serialized against one another.
                global::System.Threading.Monitor.Enter(this);
                try
                {
                    // Connects on first use, so creating the provider does not touch the COM
                    // object.
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    // One new sink per added handler. Adding the same handler twice advises two
                    // sinks, and each remove detaches only one of them.
                    global::FwuApi._IFwuEvents_SinkHelper sinkHelper = new global::FwuApi._IFwuEvents_SinkHelper();
                    int cookie = 0;
                    // If Advise throws, the sink is never added to the list, and the finally block
                    // still releases the lock.
                    this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    // The delegate is set after Advise returns. A callback that arrives between
                    // the two steps finds a null field and is dropped by the sink.
                    sinkHelper.m_StatusDelegate = value;
                    this.m_aEventSinkHelpers.Add(sinkHelper);
                }
                finally
                {
                    global::System.Threading.Monitor.Exit(this);
                }
            }
            // Detaches the first sink whose Status delegate equals value.
            remove
            {
                global::System.Threading.Monitor.Enter(this);
                try
                {
                    // Null when nothing was ever added or everything has been released. In that
                    // case removing does nothing.
                    if (this.m_aEventSinkHelpers != null)
                    {
                        // helperNum is the list size before any removal. The break after RemoveAt
                        // ensures the loop never reads past the shrunken list.
                        int helperNum = this.m_aEventSinkHelpers.Count;
                        int helperCount = 0;
                        if (0 < helperNum)
                        {
                            for (; (helperCount < helperNum); helperCount = (helperCount + 1))
                            {
                                global::FwuApi._IFwuEvents_SinkHelper sinkHelper = ((global::FwuApi._IFwuEvents_SinkHelper)(this.m_aEventSinkHelpers[helperCount]));
                                // Delegate Equals matches on the same target and method, so a
                                // handler equal to the one that was added will match.
                                if (((sinkHelper.m_StatusDelegate != null) && ((sinkHelper.m_StatusDelegate.Equals(value) == true))))
                                {
                                    // The sink leaves the list first, then its cookie is passed to
                                    // Unadvise.
                                    this.m_aEventSinkHelpers.RemoveAt(helperCount);
                                    this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    // helperNum counts sinks for all events. For example, with one
                                    // Status sink and one Progress sink, helperNum is 2, so
                                    // removing the Status handler keeps the connection point for
                                    // the Progress sink.
                                    if ((helperNum > 1))
                                    {
                                        break;
                                    }
                                    // Reached only when the removed sink was the last one. The
                                    // runtime wrapper is released and both fields are nulled, so
                                    // the next add runs Init again.
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                    break;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    global::System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same add and remove pattern as Status, using the sink's Progress delegate field.
        /// </summary>
        public event global::FwuApi._IFwuEvents_ProgressEventHandler Progress
        {
            add
            {
                global::System.Threading.Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    global::FwuApi._IFwuEvents_SinkHelper sinkHelper = new global::FwuApi._IFwuEvents_SinkHelper();
                    int cookie = 0;
                    this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_ProgressDelegate = value;
                    this.m_aEventSinkHelpers.Add(sinkHelper);
                }
                finally
                {
                    global::System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                global::System.Threading.Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int helperNum = this.m_aEventSinkHelpers.Count;
                        int helperCount = 0;
                        if (0 < helperNum)
                        {
                            for (; (helperCount < helperNum); helperCount = (helperCount + 1))
                            {
                                global::FwuApi._IFwuEvents_SinkHelper sinkHelper = ((global::FwuApi._IFwuEvents_SinkHelper)(this.m_aEventSinkHelpers[helperCount]));
                                if (((sinkHelper.m_ProgressDelegate != null) && ((sinkHelper.m_ProgressDelegate.Equals(value) == true))))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(helperCount);
                                    this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    if ((helperNum > 1))
                                    {
                                        break;
                                    }
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                    break;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    global::System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern as Status, using the sink's TxReport delegate field.
        /// </summary>
        public event global::FwuApi._IFwuEvents_TxReportEventHandler TxReport
        {
            add
            {
                global::System.Threading.Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    global::FwuApi._IFwuEvents_SinkHelper sinkHelper = new global::FwuApi._IFwuEvents_SinkHelper();
                    int cookie = 0;
                    this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_TxReportDelegate = value;
                    this.m_aEventSinkHelpers.Add(sinkHelper);
                }
                finally
                {
                    global::System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                global::System.Threading.Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int helperNum = this.m_aEventSinkHelpers.Count;
                        int helperCount = 0;
                        if (0 < helperNum)
                        {
                            for (; (helperCount < helperNum); helperCount = (helperCount + 1))
                            {
                                global::FwuApi._IFwuEvents_SinkHelper sinkHelper = ((global::FwuApi._IFwuEvents_SinkHelper)(this.m_aEventSinkHelpers[helperCount]));
                                if (((sinkHelper.m_TxReportDelegate != null) && ((sinkHelper.m_TxReportDelegate.Equals(value) == true))))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(helperCount);
                                    this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    if ((helperNum > 1))
                                    {
                                        break;
                                    }
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                    break;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    global::System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern as Status, using the sink's TxMessage delegate field.
        /// </summary>
        public event global::FwuApi._IFwuEvents_TxMessageEventHandler TxMessage
        {
            add
            {
                global::System.Threading.Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    global::FwuApi._IFwuEvents_SinkHelper sinkHelper = new global::FwuApi._IFwuEvents_SinkHelper();
                    int cookie = 0;
                    this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_TxMessageDelegate = value;
                    this.m_aEventSinkHelpers.Add(sinkHelper);
                }
                finally
                {
                    global::System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                global::System.Threading.Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int helperNum = this.m_aEventSinkHelpers.Count;
                        int helperCount = 0;
                        if (0 < helperNum)
                        {
                            for (; (helperCount < helperNum); helperCount = (helperCount + 1))
                            {
                                global::FwuApi._IFwuEvents_SinkHelper sinkHelper = ((global::FwuApi._IFwuEvents_SinkHelper)(this.m_aEventSinkHelpers[helperCount]));
                                if (((sinkHelper.m_TxMessageDelegate != null) && ((sinkHelper.m_TxMessageDelegate.Equals(value) == true))))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(helperCount);
                                    this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    if ((helperNum > 1))
                                    {
                                        break;
                                    }
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                    break;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    global::System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// The container argument must implement IConnectionPointContainer, or the cast throws.
        /// Looking up the connection point is deferred to the first add.
        /// </summary>
        public _IFwuEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }

        /// <summary>
        /// Only suppresses finalization. Advised sinks and the connection point are released only
        /// through the remove accessors.
        /// </summary>
        public void Dispose()
        {
            global::System.GC.SuppressFinalize(this);
        }
    }
}

#pragma warning restore 1591
