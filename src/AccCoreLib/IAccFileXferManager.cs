/*
 * Send passes a user name, a path and invitation text as BSTRs, together with integer flags, and
 * returns an IAccFileXferSession.
 */
namespace AccCoreLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("7325124C-E923-11D7-8102-00E081103594")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface IAccFileXferManager {
        
        [DispId(1610743808)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        IAccFileXferSession Send([In()] [MarshalAs(UnmanagedType.BStr)] string userName, [In()] [MarshalAs(UnmanagedType.BStr)] string path, [In()] [MarshalAs(UnmanagedType.BStr)] string invitation, [In()] int flags);
    }
}
