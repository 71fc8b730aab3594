/*
 * Describes a secondary session that adds two calls to the IAccSecondarySession members: SendData
 * sends an IAccIm to a named user on a numbered stream, and GetStream hands back the IAccStream
 * for a stream id. The base members are redeclared with new, in the base's order, so the vtable
 * lists them first, and the int-keyed property indexer, invitations, ejection and ending the
 * session all go through those inherited slots. Every call is a runtime-generated stub, so a
 * failure surfaces as an exception.
 */
namespace AccCoreLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Interop does not merge inherited COM slots, so each base member is repeated here ahead of
    /// the new ones, and dropping or reordering one shifts every later slot.
    /// </summary>
    [Guid("A3119B1A-0F83-4496-9C2D-B280D09A0B8B")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface IAccCustomSession : IAccSecondarySession {
        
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
        /// The default reason is compiled into each caller, so a new default reaches only
        /// recompiled code.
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
        /// The IAccIm is passed as an interface pointer, and the stream id selects the target
        /// stream on the native side.
        /// </summary>
        [DispId(1610809344)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SendData([In()] [MarshalAs(UnmanagedType.BStr)] string toName, [In()] int streamId, [In()] [MarshalAs(UnmanagedType.Interface)] IAccIm im);
        
        /// <summary>
        /// The stream comes back through the out parameter, and the reserved string is passed
        /// through as a BSTR.
        /// </summary>
        [DispId(1610809345)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetStream([In()] [MarshalAs(UnmanagedType.BStr)] string reserved, [In()] int streamId, [MarshalAs(UnmanagedType.Interface)] out IAccStream pp);
    }
}
