/*
 * Describes a file-transfer session built on IAccSecondarySession. It redeclares every base member
 * with new, in the base's order, so the vtable matches, and then adds property accessors keyed by
 * AccFileXferSessionProp. It also adds ResolveCollision, which passes a chosen
 * AccFileXferSessionCollisionAction and an optional path back to the native side.
 * IAccFileXferManager.Send returns objects of this interface.
 */
namespace AccCoreLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Do not reorder these members, because each position is a vtable slot shared with the native
    /// interface.
    /// </summary>
    [Guid("8D1A492E-E923-11D7-962E-00E081103594")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface IAccFileXferSession : IAccSecondarySession {
        
        [DispId(1610743808)]
        new AccSecondarySessionServiceId ServiceId {
            [DispId(1610743808)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [IndexerName("Property")]
        [DispId(1610743809)]
        new object this[[In()] int Property] {
            [DispId(1610743809)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1610743809)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        [DispId(1610743811)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void Accept();
        
        /// <summary>
        /// A caller that omits the reason gets the default compiled into its own assembly.
        /// </summary>
        [DispId(1610743812)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void Reject([In()] int reason = -2147220880);
        
        [DispId(1610743813)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new int Invite([In()] [MarshalAs(UnmanagedType.BStr)] string invitee, [In()] [MarshalAs(UnmanagedType.BStr)] string invitation);
        
        [DispId(1610743814)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void CancelProposal([In()] [MarshalAs(UnmanagedType.BStr)] string invitee);
        
        [DispId(1610743815)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new int Eject([In()] [MarshalAs(UnmanagedType.BStr)] string userName, [In()] [MarshalAs(UnmanagedType.BStr)] string reason = "");
        
        [DispId(1610743816)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void EndSession();
        
        /// <summary>
        /// This getter and the setter below share one DispId as a get/put pair. Because they are
        /// methods rather than an indexer, callers must name them explicitly.
        /// </summary>
        [DispId(1610809344)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object get_Property_([In()] AccFileXferSessionProp Property);
        
        [DispId(1610809344)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_Property_([In()] AccFileXferSessionProp Property, [In()] [MarshalAs(UnmanagedType.Struct)] object value);
        
        /// <summary>
        /// The path defaults to an empty string, which is compiled into each call site, so a caller
        /// may pass only the action.
        /// </summary>
        [DispId(1610809346)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ResolveCollision([In()] AccFileXferSessionCollisionAction action, [In()] [MarshalAs(UnmanagedType.BStr)] string path = "");
    }
}
