/*
 * Represents one entry of a shared-file listing whose properties can be read and written.
 * RequestListing and RequestXfer each return an int that the native side defines. GetItemByIndex
 * returns an object of this same interface, so a returned item supports the same calls.
 */
namespace AccCoreLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("7AAA9B22-E923-11D7-9FF5-00E081103594")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface IAccFileSharingItem {
        
        [IndexerName("Property")]
        [DispId(1610743808)]
        object this[[In()] AccFileSharingItemProp Property] {
            [DispId(1610743808)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1610743808)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        /// <summary>
        /// The int result is returned unchanged, while a failed request surfaces as an exception
        /// instead.
        /// </summary>
        [DispId(1610743810)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int RequestListing();
        
        [DispId(1610743811)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        IAccFileSharingItem GetItemByIndex([In()] int index);
        
        [DispId(1610743812)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int RequestXfer();
    }
}
