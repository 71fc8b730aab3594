/*
 * Describes a file-sharing session that extends IAccSecondarySession. The inherited members are
 * redeclared with new, in the base's order, so their vtable slots come before this interface's
 * own. On top of the int-keyed base indexer, it adds get_Property_ and set_Property_, which take
 * AccFileSharingSessionProp, along with item access by index and StopRecv.
 * IAccFileSharingManager.CreateSession returns objects of this interface.
 */
namespace AccCoreLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Member order here is the vtable layout, so moving a redeclared base member or inserting one
    /// before it misroutes every later call.
    /// </summary>
    [Guid("8178BC68-E923-11D7-89BB-00E081103594")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface IAccFileSharingSession : IAccSecondarySession {
        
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
        /// The default is compiled into each caller, so a new default reaches only recompiled code.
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
        /// plain SpecialName methods rather than an indexer, callers invoke get_Property_(prop) and
        /// set_Property_(prop, value) by name.
        /// </summary>
        [DispId(1610809344)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object get_Property_([In()] AccFileSharingSessionProp Property);
        
        [DispId(1610809344)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_Property_([In()] AccFileSharingSessionProp Property, [In()] [MarshalAs(UnmanagedType.Struct)] object value);
        
        /// <summary>
        /// This has the same signature as IAccFileSharingItem.GetItemByIndex but is called on the
        /// session rather than on an item.
        /// </summary>
        [DispId(1610809346)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        IAccFileSharingItem GetItemByIndex([In()] int index);
        
        [DispId(1610809347)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StopRecv();
    }
}
