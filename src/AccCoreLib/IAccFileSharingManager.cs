/*
 * CreateSession passes a user name and invitation text as BSTRs, together with integer flags, and
 * returns the IAccFileSharingSession the native side creates.
 */
namespace AccCoreLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("62F6A9D0-E923-11D7-90DB-00E081103594")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface IAccFileSharingManager {
        
        [DispId(1610743808)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        IAccFileSharingSession CreateSession([In()] [MarshalAs(UnmanagedType.BStr)] string userName, [In()] [MarshalAs(UnmanagedType.BStr)] string invitation, [In()] int flags);
    }
}
